/*
 * Vendor request body for creating a campaign. Property names keep the lower-case wire keys, and
 * the path lives in a static endpoint.
 */
using System;

namespace TormeLor.Models.ReviewTrackersAPI.Request
{
    public class CreateReviewTrackerCampaignRequest
    {
        /// <summary>
        /// Static, so serializers that write instance properties leave it out of the body.
        /// </summary>
        public static string endpoint => "/campaigns";
        public string sender_email { get; set; }
        public string sender_name { get; set; }
        public string account_id { get; set; }
        public string template_id { get; set; }
        public string location_id { get; set; }
        public string[] recipients { get; set; } 
        public string status { get; set; }
        public string[] url_ids { get; set; }
        public string business_name { get; set; }
        /// <summary>
        /// These nullable flags and drip_at stay null when unset, unlike non-nullable types that
        /// would send false or a default date.
        /// </summary>
        public bool? send_copy { get; set; }
        public bool? auto_select_sources { get; set; }
        public DateTime? drip_at { get; set; }
    }
}
