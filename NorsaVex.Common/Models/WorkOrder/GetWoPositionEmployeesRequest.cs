/*
 * Names the filters for looking up the employees on a work order position, which can be identified
 * by either side's customer number and position id. Every filter is an optional string, null
 * unless set, and nothing here decides which pair must be given.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWoPositionEmployeesRequest : BaseRequest
    {
        [ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CustomerNo { get; set; }

        [ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string VendorCustomerNo { get; set; }

        [ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string WoPositionId { get; set; }

        [ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string VendorWoPositionId { get; set; }
    }
}
