/*
 * Data shapes for the add_requester/ call. AddRequesterInput holds the enterprise and the typed
 * profile fields. AddRequesterRequest holds the same enterprise, with profile values as a list of
 * attribute-id entries. AddRequesterResponse carries the ids that come back, and nested value
 * classes give one slot per attribute kind.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class AddRequesterInput
    {
        public int enterprise_id { get; set; }
        public RequesterRegistrationRealm profile_attributes { get; set; }
    }
    public class AddRequesterRequest
    {
        /// <summary>
        /// Relative path segment that names this call.
        /// </summary>
        public const string endpoint = "add_requester/";
        public int enterprise_id { get; set; }
        public IList<Profile_info> profile_info { get; set; }

        /// <summary>
        /// One entry per profile attribute: attrib_id names the attribute, and the value goes in
        /// the field matching its kind, with the other fields left null.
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

            /// <summary>
            /// Each chosen id is wrapped in its own object, so a multi-list value serializes as an
            /// array of choice_id objects rather than plain numbers.
            /// </summary>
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
    public class AddRequesterResponse : BaseResponse
    {
        /// <summary>
        /// Both ids are nullable, so a response without them reads as null rather than 0.
        /// </summary>
        public int? user_id { get; set; }
        public int? requester_id { get; set; }
        public IList<string> error_info { get; set; }
    }
}
