/*
 * Attribute for properties only; its constructor text becomes the standard Description value,
 * which DescriptionAttribute.Description returns.
 */
using System;
using System.ComponentModel;
using System.Web;

namespace AWS_SQS
{
    [AttributeUsage(AttributeTargets.Property)]
    public class VendorComments : DescriptionAttribute
    {
        public VendorComments(string description)
        {
            this.DescriptionValue = description;
        }
    }
}
