/*
 * Returns CancelResponseList, with one CancelResponse per position, and each adds the vendor
 * position id to what MultiResponse holds. CancelInterestWorkOrderResponse adds nothing to its
 * base.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class CancelInterestWorkOrderResponse : CancelWorkOrderResponse
    {

    }

    public class CancelWorkOrderResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("List of cancel work order position request")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<CancelResponse> CancelResponseList { get; set; }

        /// <summary>
        /// This type is nested, so outside this class it is written
        /// CancelWorkOrderResponse.CancelResponse.
        /// </summary>
        public class CancelResponse : MultiResponse
        {
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string VendorWoPositionId { get; set; }
        }
    }
}
