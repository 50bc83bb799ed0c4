/*
 * Returns two separate string lists, EmployeeIDs and SmartLinkList. Nothing in the type pairs an
 * id with a link, so matching them by index depends on both lists being filled in the same order
 * and at the same length.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class GetSmartLinkResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("List of EmployeeIds")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job Order Id")]
        public List<string> EmployeeIDs { get; set; }

        [ResponseType]
        [ZalreRoComments("List of Smart Links")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job Order Id")]
        public List<string> SmartLinkList { get; set; }
    }
}
