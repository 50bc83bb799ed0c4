/*
 * Customer sync result that adds the vendor's customer number, tagged ResponseType, to the shared
 * response fields. The contact and location ids are marked NOT USED and have no node.
 */
namespace NorsaVex.Common.Models.Customer
{
    using NorsaVex.Common.Models.Common;

    public class SyncCustomerResponse : BaseResponse
    {
        /// <summary>
        /// The node "enterprise_id" matches the request's "ENTERPRISE ID" field apart from case and
        /// spacing.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("enterprise_id")]
        public string VendorCustomerNo { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorCustomerContactId { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorCustomerLocationId { get; set; }
    }
}
