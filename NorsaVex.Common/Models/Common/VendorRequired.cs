/*
 * Property attribute whose text, such as "Y " or " ", is stored as its Description, keeping any
 * trailing space.
 */
namespace NorsaVex.Common.Models.Common
{
    using System;
    using System.ComponentModel;

	[AttributeUsage(AttributeTargets.Property)]
    public class VendorRequired : DescriptionAttribute
    {
        public VendorRequired(string description)
        {
            DescriptionValue = description;
        }
    }
}
