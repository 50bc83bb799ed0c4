/*
 * Property attribute holding its constructor text as Description; most uses pass a single space,
 * and some carry notes such as "NOT USED".
 */
namespace NorsaVex.Common.Models.Common
{
    using System;
    using System.ComponentModel;

	[AttributeUsage(AttributeTargets.Property)]
    public class ZalreRoComments : DescriptionAttribute
    {
        public ZalreRoComments(string description)
        {
            DescriptionValue = description;
        }
    }
}
