/*
 * Vendor reply to campaign creation, with properties named after the lower-case JSON keys so they
 * map without attributes.
 */
using TormeLor.Models.ReviewTrackers.Common;
using System;

namespace TormeLor.Models.ReviewTrackersAPI.Response
{
    public class CreateReviewTrackerCampaignResponse
    {
        public string account_id { get; set; }
        public string business_name { get; set; }
        public string content { get; set; }
        /// <summary>
        /// created_at and updated_at are non-nullable DateTime, so an absent key leaves
        /// DateTime.MinValue. deleted_at, drip_at and drip_completed_at are strings and can be null
        /// or any text.
        /// </summary>
        public DateTime created_at { get; set; }
        public string created_by_user_id { get; set; }
        public string deleted_at { get; set; }
        public string id { get; set; }
        public string layout_id { get; set; }
        public string location_id { get; set; }
        public string name { get; set; }
        public string oid { get; set; }
        public string[] recipients { get; set; }
        public string request_type_id { get; set; }
        public string resource { get; set; }
        /// <summary>
        /// A non-nullable bool, so an absent key reads as false and cannot be told apart from a
        /// real false.
        /// </summary>
        public bool send_copy { get; set; }
        public string sender_email { get; set; }
        public string sender_name { get; set; }
        public string status { get; set; }
        public string subject { get; set; }
        public string template_id { get; set; }
        public DateTime updated_at { get; set; }
        public string drip_at { get; set; }
        public string drip_completed_at { get; set; }
        public string[] url_ids { get; set; }

    }
}
