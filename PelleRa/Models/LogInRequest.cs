/*
 * Request and response for user_login/: a username and password go out, and the response brings
 * back a token along with marketplace, enterprise and branch details.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class LogInRequest
    {
        public const string endpoint = "user_login/";
        public string username { get; set; }
        public string password { get; set; }
    }
    public class LogInResponse : BaseResponse
    {
        public string token { get; set; }
        public Market_place_info market_place_info { get; set; }
        /// <summary>
        /// The current enterprise and branch come as single objects whose key is id, while entries
        /// in enterprise_list and branch_list use enterprise_id and branch_id, so the two shapes
        /// are not interchangeable.
        /// </summary>
        public Enterprise_info enterprise_info { get; set; }
        public IList<Enterprise_list> enterprise_list { get; set; }
        public Branch_Info branch_info { get; set; }
        /// <summary>
        /// List properties stay null when the response lacks them, so check them before iterating.
        /// </summary>
        public IList<BranchList> branch_list { get; set; }


        public class Market_place_info
        {
            public int id { get; set; }
            public string name { get; set; }
            public string support_phone { get; set; }
        }

        public class Enterprise_info
        {
            public int id { get; set; }
            public string name { get; set; }
            public string support_phone { get; set; }
        }


        public class Enterprise_list
        {
            public int enterprise_id { get; set; }
            public string name { get; set; }
            public string support_phone { get; set; }
        }

        public class Branch_Info
        {
            public int id { get; set; }
            public string name { get; set; }
            public string ext_branch_id { get; set; }
        }

        public class BranchList
        {
            public int branch_id { get; set; }
            public string name { get; set; }
            public string ext_branch_id { get; set; }
        }
    }
}
