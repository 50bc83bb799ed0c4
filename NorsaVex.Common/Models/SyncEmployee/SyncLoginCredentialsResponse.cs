/*
 * Response adding one VendorId, documented as UserId#ProviderId, to BaseResponse;
 * SyncLoginPasswordResponse inherits it unchanged.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SyncEmployee
{
    public class SyncLoginCredentialsResponse:BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("UserId#ProviderId ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string VendorId { get; set; }
    }
}
