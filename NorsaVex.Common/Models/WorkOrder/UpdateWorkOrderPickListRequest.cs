/*
 * Sends one list of strings that, per its note, mixes work order position ids with vendor employee
 * ids. In the note's example, dashed ids such as 12-13-123 stand next to '#'-joined entries, so
 * the two kinds are told apart by their text rather than by separate fields.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class UpdateWorkOrderPickListRequest : BaseRequest
    {
        [ZalreRoComments("Comma deliminated list of WorkOrderPositionId's and VendorEmployeeId's (example list 12-13-123,3454#7864,3454#7865,3454#7866,12-13-124,3454#7867,3454#7868,3454#7869) ")]
        [VendorComments("")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<string> VendorEmployeeId { get; set; }
    }
}
