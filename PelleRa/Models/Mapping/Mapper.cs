/*
 * Turns a readable description back into an enum's int value, treating underscores in member names
 * as spaces.
 */
using System;
using System.Linq;
using PelleRa.Models.Common;

namespace PelleRa.Models.Mapping
{
	public static class Mapper
	{
		public static int? MapDescription(string desc, Type enumType)
		{
			try
			{
				// When nothing matches, FirstOrDefault gives null; casting that to int throws, and
				// the catch then returns null.
				return (int)Enum.GetValues(enumType).Cast<object>().FirstOrDefault(x => x.ToString().Replace("_", " ") == desc);
			}
			catch (Exception)
			{ }
			return null;
		}
	}
}
