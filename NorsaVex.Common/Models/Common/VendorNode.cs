/*
 * Property attribute storing a node name as its Description; many properties pass an empty string.
 */
namespace NorsaVex.Common.Models.Common
{
	using System;
	using System.ComponentModel;

	[AttributeUsage(AttributeTargets.Property)]
	public class VendorNode : DescriptionAttribute
	{
		public VendorNode(string description)
		{
			DescriptionValue = description;
		}
	}
}
