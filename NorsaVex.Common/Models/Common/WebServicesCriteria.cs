/*
 * Request settings from BaseRequest plus an array of Property trees.
 */
namespace NorsaVex.Common.Models.Common
{
	public class WebServicesCriteria : BaseRequest
	{
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public Property[] PropertyList { get; set; }
	}
}
