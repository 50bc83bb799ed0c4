/*
 * Vendor reply to template creation, with properties named after the lower-case JSON keys.
 */
using System;

namespace TormeLor.Models.ReviewTrackersAPI.Response
{
    public class CreateTemplateResponse
    {
        public string account_id { get; set; }
        public string content { get; set; }
        /// <summary>
        /// created_at and updated_at fall back to DateTime.MinValue when absent, while deleted_at
        /// is a string and can be null.
        /// </summary>
        public DateTime created_at { get; set; }
        public string created_by_user_id { get; set; }
        public bool default_template { get; set; }
        public string deleted_at { get; set; }
        public string footer { get; set; }
        public string id { get; set; }
        public string layout_id { get; set; }
        public Metadata metadata { get; set; }
        public string name { get; set; }
        public string oid { get; set; }
        public string request_type_id { get; set; }
        public string request_type_symbol { get; set; }
        public string resource { get; set; }
        public string resource_id { get; set; }
        public string resource_type { get; set; }
        public string subject { get; set; }
        public string summary { get; set; }
        public DateTime updated_at { get; set; }
    }

    /// <summary>
    /// Has no members, so any keys inside the reply's metadata object have nothing to map to and
    /// are not kept.
    /// </summary>
    public class Metadata
    {
    }

}
