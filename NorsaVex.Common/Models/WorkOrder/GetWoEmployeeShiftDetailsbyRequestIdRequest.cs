/*
 * Asks for the employee shift details of one shift request, identified by ShiftRequestId. That
 * field is marked required and is passed as a string.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;

    public class GetWoEmployeeShiftDetailsbyRequestIdRequest : BaseRequest
    {
        [ZalreRoComments("Specific Shift Request Id to retrieve the details for")]
        [VendorComments("")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType]
        public string ShiftRequestId { get; set; }
    }
}
