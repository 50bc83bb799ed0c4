/*
 * Marker attribute with no data; with no AttributeUsage it can be placed on any target.
 */
namespace NorsaVex.Common.Models.Common
{
	using System;

	public class NorsaVexRequiredTypeAttribute : Attribute
	{
	}
}
