/*
 * Empty marker attribute with no data; only its presence on a member matters.
 */
using System;
using System.Web;

namespace AWS_SQS
{
    public class ResponseTypeAttribute : Attribute
    {
        public ResponseTypeAttribute() { }
    }
}
