/*
 * Adds the converted messages; MessageList stays null whenever Error is set.
 */
using System.Collections.Generic;

namespace AWS_SQS
{
    public class GetMessagesResponse : BaseResponse
    {
        public List<SQSMessage> MessageList { get; set; }
    }
}
