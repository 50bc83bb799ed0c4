/*
 * Shapes for user_logout/; neither the request nor the response adds any fields.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class LogOutRequest
    {
        public const string endpoint = "user_logout/";

    }
    public class LogOutResponse : BaseResponse
    {

    }
}
