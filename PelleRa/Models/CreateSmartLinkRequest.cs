/*
 * Request and response for create_welcome_smartlink/. Users are listed by user_ids, worker_ids or
 * ext_employee_ids, and the response returns error_ids plus smartlinks as pairs of id and
 * smart_link strings.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class CreateSmartLinkRequest
    {
        public const string endpoint = "create_welcome_smartlink/";

        public int[] user_ids { get; set; }
        public int[] worker_ids { get; set; }
        public string[] ext_employee_ids { get; set; }
        public string resend_link { get; set; }
    }
    public class CreateSmartLinkResponse : BaseResponse
    {
        public int[] error_ids { get; set; }
        public SmartLink[] smartlinks { get; set; }
        public int smart_link { get; set; }
    }
    public class SmartLink
    {
        public string id { get; set; }
        public string smart_link { get; set; }
    }
}
