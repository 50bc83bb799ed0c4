/*
 * Wraps login codes and criteria into one input object; both parts are separate objects that stay
 * null until set.
 */
namespace NorsaVex.Common.Models.Common
{
	public class WebServicesInput
	{
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public LoginCrendentials LoginCredentials { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public WebServicesCriteria WebServicesCriteria { get; set; }
	}
}
