/*
 * Marker attribute for properties; since it is built without text, its Description is empty.
 */
namespace NorsaVex.Common.Models.Common
{
    using System;
    using System.ComponentModel;

	[AttributeUsage(AttributeTargets.Property)]
    public class Identifier : DescriptionAttribute
    {
    }
}
