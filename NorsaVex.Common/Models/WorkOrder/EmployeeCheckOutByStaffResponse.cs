/*
 * Returns one RequestID string for a staff check-out call, beside the BaseResponse fields.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class EmployeeCheckOutByStaffResponse : BaseResponse
    {
        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string RequestID { get; set; }
    }
}
