/*
 * Typed requester profile fields used as AddRequesterInput.profile_attributes, each tagged with an
 * AttributeType kind. Text and image values are strings, password has its own kind, and the
 * single_list vetting status is a nullable int.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class RequesterRegistrationRealm
    {
        [AttributeType("single_list")]
        public int? requester_vetting_status { get; set; }

        [AttributeType("text")]
        public string first_name { get; set; }

        [AttributeType("text")]
        public string last_name { get; set; }

        [AttributeType("text")]
        public string username { get; set; }

        [AttributeType("password")]
        public string password { get; set; }

        [AttributeType("text")]
        public string email_address { get; set; }

        [AttributeType("text")]
        public string mobile_phone { get; set; }

        [AttributeType("image")]
        public string profile_picture { get; set; }
    }
}
