/*
 * Attribute for properties only; stores its constructor text as the DescriptionAttribute
 * description.
 */
using System;
using System.ComponentModel;
using System.Web;

namespace AWS_SQS
{
    [AttributeUsage(AttributeTargets.Property)]
    public class VendorRequired : DescriptionAttribute
    {
        public VendorRequired(string description)
        {
            this.DescriptionValue = description;
        }
    }
}
