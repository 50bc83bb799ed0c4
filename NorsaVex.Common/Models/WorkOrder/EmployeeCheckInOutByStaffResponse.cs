/*
 * Answers a combined check-in/out call with a single RequestID string, beside whatever
 * BaseResponse carries.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class EmployeeCheckInOutByStaffResponse : BaseResponse
    {
        [ResponseType, ZalreRoComments("Same Request ID sent in the Request "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
       
        public string RequestID { get; set; }
    }
}
