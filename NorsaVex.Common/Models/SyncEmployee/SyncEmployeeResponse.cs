/*
 * Response to an employee sync that returns the vendor id and the app user name, both documented
 * as UserId#ProviderId strings and flagged 'Y ' in VendorRequired.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SyncEmployee
{
    public class SyncEmployeeResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("UserId#ProviderId ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string VendorEmployeeID { get; set; }

        [ResponseType]
        [ZalreRoComments("UserId#ProviderId ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string AppUserName { get; set; }

    }
}
