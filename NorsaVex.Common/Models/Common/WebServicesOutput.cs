/*
 * Adds a list of Property trees to the response fields, matching the array in WebServicesCriteria.
 */
namespace NorsaVex.Common.Models.Common
{
	using System.Collections.Generic;

	public class WebServicesOutput : BaseResponse
	{
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public List<Property> PropertyList { get; set; }
	}
}
