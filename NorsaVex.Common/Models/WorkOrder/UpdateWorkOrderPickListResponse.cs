/*
 * Returns the position ids whose pick list was updated. Because the note lists only successful
 * ids, a requested position missing from WoPositionId was not updated.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class UpdateWorkOrderPickListResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("List of successful Work Order Position Ids that had pick list updated.")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<string> WoPositionId { get; set; }
    }
}
