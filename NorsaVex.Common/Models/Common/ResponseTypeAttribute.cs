/*
 * Marker attribute with no data, placed on response-side properties such as ResponseCode.
 */
namespace NorsaVex.Common.Models.Common
{
	using System;

	public class ResponseTypeAttribute : Attribute
	{
	}
}
