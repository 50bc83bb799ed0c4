/*
 * Sends the work order position id back to the caller, on top of the fields BaseResponse supplies.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class CancelWorkOrderPositionResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string WoPositionId { get; set; }

        /// <summary>
        /// TempErrorList is the only property in this type with no attributes.
        /// </summary>
        public List<string> TempErrorList { get; set; }
    }
}
