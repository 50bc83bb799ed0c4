namespace NorsaVex.Common.Models.WorkOrder
{
    using System.Collections.Generic;
    using NorsaVex.Common.Models.Common;

    /// <summary>
    /// Request for employee links. EmployeeIDs and IsResendLink both carry NorsaVexRequiredType and
    /// VendorRequired "Y".
    /// </summary>
    public class GetSmartLinkRequest : BaseRequest
    {
        [ZalreRoComments("List of ZalreRo employee IDs ")]
        [VendorComments("")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType]
        public List<string> EmployeeIDs { get; set; }

        /// <summary>
        /// IsResendLink is a string, not a bool, so the flag travels as whatever text the caller
        /// sends. Its ZalreRo note is copied from EmployeeIDs above.
        /// </summary>
        [ZalreRoComments("List of ZalreRo employee IDs ")]
        [VendorComments("")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType]
        public string IsResendLink { get; set; }

    }
}
