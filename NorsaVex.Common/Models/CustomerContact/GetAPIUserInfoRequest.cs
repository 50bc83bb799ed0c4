/*
 * Request for an API user's details, adding two user id fields to BaseRequest.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
    using NorsaVex.Common.Models.Common;

    public class GetAPIUserInfoRequest : BaseRequest
    {

        /// <summary>
        /// VendorAPIUserID and CustomerContactId carry the same node, "cur_user_id", and the same
        /// VendorComments text, so the attributes alone do not tell the two apart.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - This is the user_id of the admin user you want for the  GetAdminUserInfo call. ")]
        [VendorRequired(" ")]
        [VendorNode("cur_user_id")]
        public string VendorAPIUserID { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - This is the user_id of the admin user you want for the  GetAdminUserInfo call. ")]
        [VendorRequired(" ")]
        [VendorNode("cur_user_id")]
        public string CustomerContactId { get; set; }
    }
}
