/*
 * Splits a delimited string into a list of strings, as a string extension method.
 */
namespace NorsaVex.Common.Models.Common
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public static class CommonFunctions
	{
		public static List<string> GetListFromCommaDeliminatedValue(this string commaDeliminatedValue, string delimiter)
		{
			List<string> response = new List<string>();
			
			// Null, empty or whitespace-only input yields an empty list, never null. Empty entries
			// are kept and not trimmed: "a,,b" with "," gives a, an empty entry, then b.
			if (!string.IsNullOrWhiteSpace(commaDeliminatedValue))
			{
				response = commaDeliminatedValue.Split(new string[] { delimiter }, StringSplitOptions.None)?.ToList();
			}

			return response;
		}
	}
}
