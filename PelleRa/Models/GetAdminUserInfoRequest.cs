/*
 * Request and response for get_admin_user_info/. The request names a user by cur_user_id, and the
 * response returns user_info with the username, contact details, role, a public_api flag and
 * branch_access strings.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class GetAdminUserInfoRequest
    {
        public const string endpoint = "get_admin_user_info/";
        public int cur_user_id { get; set; }
    }
    public class GetAdminUserInfoResponse : BaseResponse
    {
        public User_Info user_info { get; set; }

        public class User_Info
        {
            public string username { get; set; }
            public string phone { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string role { get; set; }
            public bool public_api { get; set; }
            public string[] branch_access { get; set; }
            public string email { get; set; }
        }
    }
}
