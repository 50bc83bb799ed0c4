/*
 * Holds an API key and a postal address, split into separate string fields. No field here carries
 * NorsaVexRequiredType or a VendorRequired "Y", so the type marks none of them as mandatory. Any
 * rule about which address parts must be present is outside this type.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;

    public class GetTimeZoneRequest : BaseRequest
    {
        /// <summary>
        /// The key is plain text on the request object, so logging or serializing a whole request
        /// includes it.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string APIKey { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string AddressLine1 { get; set; }

        [ZalreRoComments("")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string AddressLine2 { get; set; }

        [ZalreRoComments("")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string City { get; set; }

        [ZalreRoComments("")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string State { get; set; }

        [ZalreRoComments("")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string PostalCode { get; set; }

    }

}
