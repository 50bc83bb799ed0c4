/*
 * Property attribute whose constructor text becomes its Description through DescriptionAttribute's
 * DescriptionValue.
 */
namespace NorsaVex.Common.Models.Common
{
	using System;
	using System.ComponentModel;

	[AttributeUsage(AttributeTargets.Property)]
	public class VendorComments : DescriptionAttribute
	{
		public VendorComments(string description)
		{
			DescriptionValue = description;
		}
	}
}
