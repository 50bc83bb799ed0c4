/*
 * Tree node: each Property holds a string value and may hold child properties, so trees can nest
 * to any depth.
 */
namespace NorsaVex.Common.Models.Common
{
	using System.Collections.Generic;

	public class Property
	{
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string Value { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public List<Property> PropertyList { get; set; }
	}
}
