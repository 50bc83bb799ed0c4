/*
 * Customer sync request that adds customer identity, name, address, contact and location fields to
 * BaseRequest. Each property whose ZalreRoComments reads NOT USED has an empty VendorNode. Each
 * used one names an upper-case node such as "NAME" or "SUPPORT EMAIL", except Email.
 * VendorRequired marks CustomerName, LocationEmail and LocationPhone with "Y ", and CustomerNo is
 * the only property tagged Identifier.
 */
namespace NorsaVex.Common.Models.Customer
{
    using NorsaVex.Common.Models.Common;
    using NorsaVex.Common.Models.CustomerContact;

    public class SyncCustomerRequest : BaseRequest
    {
        /// <summary>
        /// This ZalreRoComments text puts the space before NOT USED, while the other properties put
        /// it after, so the strings are not equal.
        /// </summary>
        [ZalreRoComments(" NOT USED")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string CorpLocCode { get; set; }

        /// <summary>
        /// The Identifier tag marks the caller's customer number as the key property of this
        /// request, and its node is "EXT CUSTOMER ID".
        /// </summary>
        [Identifier]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("EXT CUSTOMER ID")]
        public string CustomerNo { get; set; }

        /// <summary>
        /// Its node "ENTERPRISE ID" names the same vendor id that
        /// SyncCustomerResponse.VendorCustomerNo returns under the lower-case node "enterprise_id".
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("ENTERPRISE ID")]
        public string VendorCustomerNo { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("NAME")]
        public string CustomerName { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Address1 { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Address2 { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string City { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string StateCode { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string StateDesc { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string PostalCode { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Status { get; set; }

        /// <summary>
        /// Its node name is lower case with an underscore, unlike the upper-case, space-separated
        /// node names of the other used fields here.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("contact_email")]
        public string Email { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string PhoneNo { get; set; }

        /// <summary>
        /// LocationEmail and LocationPhone are the only contact fields here that VendorRequired
        /// marks with "Y ".
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("SUPPORT EMAIL")]
        public string LocationEmail { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("SUPPORT PHONE")]
        public string LocationPhone { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorCustomerLocationId { get; set; }

        /// <summary>
        /// Nested contact request, marked NOT USED with no node; it stays null unless a caller sets
        /// it.
        /// </summary>
        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public SyncCustomerContactRequest SyncCustomerContactRequest { get; set; }
    }
}
