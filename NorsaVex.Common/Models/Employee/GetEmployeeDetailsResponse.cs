/*
 * Response that adds a single EmployeeDetails property to BaseResponse; the property stays null
 * until assigned.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Employee
{
    public class GetEmployeeDetailsResponse:BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public EmployeeDetails EmployeeDetails { get; set; }
    }
}
