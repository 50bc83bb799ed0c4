/*
 * Base result type; Error stays null when the SQS call succeeded.
 */
using System.Web;

namespace AWS_SQS
{
    public class BaseResponse
    {
        public string Error { get; set; }

    }
}
