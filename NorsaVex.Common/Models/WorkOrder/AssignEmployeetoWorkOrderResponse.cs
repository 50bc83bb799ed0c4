/*
 * Returns the work order position id of an assignment, beside whatever BaseResponse carries.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class AssignEmployeetoWorkOrderResponse : BaseResponse
    {
        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string WoPositionId { get; set; }
    }
}
