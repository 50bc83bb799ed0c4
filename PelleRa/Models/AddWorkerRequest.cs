/*
 * Data shapes for the add_worker/ call. AddWorkerInput keeps profile values as typed
 * WorkerRegistrationRealm fields, while AddWorkerRequest carries the same identifiers with a
 * generic list of attribute entries. The response returns user and provider ids. Both carry an
 * internal id and an external id for the enterprise and also for the branch.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class AddWorkerInput
    {
        public int? enterprise_id { get; set; }
        public string ext_customer_id { get; set; }
        /// <summary>
        /// branch_id is a plain int, so an unset value serializes as 0 rather than null, unlike the
        /// nullable enterprise_id.
        /// </summary>
        public int branch_id { get; set; }
        public string ext_branch_id { get; set; }
        public WorkerRegistrationRealm profile_attributes { get; set; }
    }
    public class AddWorkerRequest
    {
        public const string endpoint = "add_worker/";
        public int? enterprise_id { get; set; }
        public string ext_customer_id { get; set; }
        public int branch_id { get; set; }
        public string ext_branch_id { get; set; }
        public IList<Profile_info> profile_info { get; set; }

        /// <summary>
        /// This has the same per-attribute layout as AddRequesterRequest.Profile_info but is a
        /// separate type, so one cannot be assigned to the other and values are copied field by
        /// field.
        /// </summary>
        public class Profile_info
        {
            public int attrib_id { get; set; }
            public string value_text { get; set; }
            public string value_image { get; set; }
            public int? value_single_list { get; set; }
            public IList<Value_multi_list> value_multi_list { get; set; }
            public bool? value_flag { get; set; }
            public int? value_count { get; set; }
            public decimal? value_decimal { get; set; }
            public Value_location value_location { get; set; }
            public Value_place value_place { get; set; }

            public class Value_multi_list
            {
                public int choice_id { get; set; }
            }

            public class Value_location
            {
                public int? location_id { get; set; }
                public decimal? latitude { get; set; }
                public decimal? longitude { get; set; }
                public string name { get; set; }
                public string address_line_1 { get; set; }
                public string address_line_2 { get; set; }
                public string city { get; set; }
                public string state { get; set; }
                public string zip_code { get; set; }
                public string country { get; set; }
            }

            public class Value_place
            {
                public int? place_id { get; set; }
                public string name { get; set; }
            }
        }
    }
    public class AddWorkerResponse : BaseResponse
    {
        public int? user_id { get; set; }
        /// <summary>
        /// provider_id takes the place of the requester_id returned by the add_requester/ call.
        /// </summary>
        public int? provider_id { get; set; }
        public IList<string> error_info { get; set; }
    }
}
