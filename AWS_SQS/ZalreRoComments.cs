/*
 * Attribute for properties only whose constructor text is kept as the DescriptionAttribute
 * description.
 */
using System;
using System.ComponentModel;
using System.Web;

namespace AWS_SQS
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ZalreRoComments : DescriptionAttribute
    {
        public ZalreRoComments(string description)
        {
            this.DescriptionValue = description;
        }
    }
}
