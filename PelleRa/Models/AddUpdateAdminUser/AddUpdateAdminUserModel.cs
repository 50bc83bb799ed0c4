/*
 * Defines two request shapes that share the add_update_admin_user/ endpoint string, plus the
 * response they get back. The credentials request carries only username, password, cur_user_id and
 * admin_type. The full request adds enterprise, branch, role, name, contact and marketplace-branch
 * fields. The response extends the common BaseResponse with two optional ids.
 */
using System;
using PelleRa.Models.Common;

namespace PelleRa.Models.AddUpdateAdminUser
{
    public class AddUpdateAdminUserCredentialsRequest
    {
        public const string endpoint = "add_update_admin_user/";
        public string username { get; set; }
        public string password { get; set; }
        public Int32? cur_user_id { get; set; }
        public Int32? admin_type { get; set; }
    }

    public class AddUpdateAdminUserRequest
    {
        public const string endpoint = "add_update_admin_user/";
        public Int32? admin_type { get; set; }
        public Int32? enterprise_id { get; set; }
        public string ext_customer_id { get; set; }
        public Int32? branch_id { get; set; }
        public string ext_branch_id { get; set; }
        public Int32? role_id { get; set; }
        public string role_name { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string email_address { get; set; }
        public string phone_number { get; set; }
        /// <summary>
        /// Unlike the nullable ints beside it, public_api is a plain Boolean, so leaving it unset
        /// sends false rather than null.
        /// </summary>
        public Boolean public_api { get; set; }
        public Int32? cur_user_id { get; set; }
        public Int32[] admin_of_marketplace_branches_ids { get; set; }
    }

    public class AddUpdateAdminUserResponse : BaseResponse
    {
        public Int32? user_id { get; set; }
        public Int32? requester_id { get; set; }
    }
}
