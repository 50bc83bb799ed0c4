/*
 * Attribute for properties only, holding a payload field name as its Description value.
 */
using System;
using System.ComponentModel;
using System.Web;

namespace AWS_SQS
{
    [AttributeUsage(AttributeTargets.Property)]
    public class VendorNode : DescriptionAttribute
    {
        public VendorNode(string description)
        {
            this.DescriptionValue = description;
        }
    }
}
