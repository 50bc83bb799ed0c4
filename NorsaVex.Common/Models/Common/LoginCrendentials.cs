/*
 * Holds the corp and location login codes, the same pair BaseRequest carries, for nesting in
 * WebServicesInput.
 */
namespace NorsaVex.Common.Models.Common
{
	public class LoginCrendentials
	{
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string LoginCorpCode { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string LoginLocCode { get; set; }
	}
}
