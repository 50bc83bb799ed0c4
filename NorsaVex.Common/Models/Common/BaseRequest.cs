/*
 * Carries the settings shared by the request types that derive from it: caller and endpoint, API
 * login, time zone, JSON output switches and corp and location login codes, all held as strings.
 * Every property except the two simulate fields carries the ZalreRoComments, VendorComments,
 * VendorRequired and VendorNode attributes, and only the two login codes have non-blank
 * ZalreRoComments text.
 */
namespace NorsaVex.Common.Models.Common
{
	public class BaseRequest
	{
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string CallerMethod { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string VendorEndpoint { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string APIUsername { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string APIPassword { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string LocationTimeZone { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string JSONOutput { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string JSONOutputFolder { get; set; }

		[ZalreRoComments("Corp Code")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string LoginCorpCode { get; set; }

		[ZalreRoComments("Loc Code")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string LoginLocCode { get; set; }

        /// <summary>
        /// These two carry none of the description attributes. SyncDumpRequest redeclares
        /// SimulateTestMode with new, so setting it through that type leaves this base value
        /// untouched.
        /// </summary>
        public string SimulateTestMode { get; set; }
        public string SimulateErrorEvery { get; set; }
    }
}
