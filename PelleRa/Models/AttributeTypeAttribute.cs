/*
 * Custom attribute that tags a property with an attribute-kind string, as placed on each realm
 * class property.
 */
using System;

namespace PelleRa.Models
{
    public class AttributeTypeAttribute : Attribute
    {
        public AttributeTypeAttribute(string attributeType)
        {
            AttributeType = attributeType;
        }

        public string AttributeType { get; set; }
    }
}
