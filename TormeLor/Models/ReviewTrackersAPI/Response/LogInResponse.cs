/*
 * Vendor reply to the /auth call: a session record with its token and expiry, the owning user and
 * account ids, a per-resource permission map, and self and user links. Property names follow the
 * lower-case wire keys so a default serializer maps them without attributes. _Links, Self and User
 * model the nested link objects, and Permission_Summary holds one string array per resource key.
 */
using System;

namespace TormeLor.Models.ReviewTrackersAPI.Response
{
    /// <summary>
    /// Reference members (strings, arrays, nested objects) read as null when their key is absent,
    /// while bools read as false and DateTimes as DateTime.MinValue. An absent active or expires_at
    /// therefore looks the same as a real false or a real minimum date.
    /// </summary>
    public class LogInResponse
    {
        public bool account_admin { get; set; }
        public string account_id { get; set; }
        public bool active { get; set; }
        public DateTime created_at { get; set; }
        /// <summary>
        /// Typed object, so it accepts null or whatever form the deserializer produces for a
        /// present value; readers must check the runtime type before using it.
        /// </summary>
        public object deleted_at { get; set; }
        public string email { get; set; }
        /// <summary>
        /// A non-nullable DateTime; comparing it with the current time depends on the DateTimeKind
        /// the deserializer assigns, which follows the offset in the text.
        /// </summary>
        public DateTime expires_at { get; set; }
        public string id { get; set; }
        public string ip_address { get; set; }
        public bool is_parent { get; set; }
        public DateTime last_used_at { get; set; }
        public Permission_Summary permission_summary { get; set; }
        public string profile_id { get; set; }
        public string resource { get; set; }
        public string status { get; set; }
        /// <summary>
        /// A plain string with no attribute excluding it, so serializing this object again writes
        /// it out with the other fields.
        /// </summary>
        public string token { get; set; }
        public DateTime updated_at { get; set; }
        public string user_agent { get; set; }
        public string user_id { get; set; }
        public string user_type_id { get; set; }
        /// <summary>
        /// Maps the nested links object; its self and user members each hold a single href string.
        /// </summary>
        public _Links _links { get; set; }
    }

    public class _Links
    {
        public Self self { get; set; }
        public User user { get; set; }
    }

    /// <summary>
    /// Self and User have the same shape, one href string each, and differ only in type name.
    /// </summary>
    public class Self
    {
        public string href { get; set; }
    }

    public class User
    {
        public string href { get; set; }
    }

    /// <summary>
    /// Each property is the string array for one resource key. A resource absent from the reply
    /// reads as null rather than an empty array, and a key not declared here has no member to land
    /// in. For a reply with "campaign": ["x", "y"] and no "template" key, campaign.Length is 2 and
    /// template is null.
    /// </summary>
    public class Permission_Summary
    {
        public string[] account { get; set; }
        public string[] account_children { get; set; }
        public string[] account_experiments { get; set; }
        public string[] account_report { get; set; }
        public string[] account_request_page { get; set; }
        public string[] account_setting { get; set; }
        public string[] account_vertical { get; set; }
        public string[] alert { get; set; }
        public string[] alert_category { get; set; }
        public string[] alert_frequency { get; set; }
        public string[] alert_type { get; set; }
        public string[] amplify { get; set; }
        public string[] ask_preview { get; set; }
        public string[] ask_settings { get; set; }
        public string[] authentication_token { get; set; }
        public string[] automation_campaign { get; set; }
        public string[] benchmark { get; set; }
        public string[] billing { get; set; }
        public string[] billing_account { get; set; }
        public string[] billing_preview { get; set; }
        public string[] billing_setting { get; set; }
        public string[] billing_update { get; set; }
        /// <summary>
        /// campaign, template and location share their names with the resource paths used by the
        /// request models here (/campaigns, /templates, /locations).
        /// </summary>
        public string[] campaign { get; set; }
        public string[] category { get; set; }
        public string[] choice_answer_reporting { get; set; }
        public string[] competitor { get; set; }
        public string[] competitor_brands { get; set; }
        public string[] confirm { get; set; }
        public string[] confirmation_settings { get; set; }
        public string[] contact { get; set; }
        public string[] custom_attribute { get; set; }
        public string[] custom_attribute_value { get; set; }
        public string[] custom_default_alert { get; set; }
        public string[] dispute_review { get; set; }
        public string[] do_not_contact { get; set; }
        public string[] do_not_contact_email { get; set; }
        public string[] export_file { get; set; }
        public string[] failed_upload_recipients { get; set; }
        public string[] ghostwriter_gpt_response { get; set; }
        public string[] global_integration_account { get; set; }
        public string[] group { get; set; }
        public string[] import_location { get; set; }
        public string[] insights { get; set; }
        public string[] integration { get; set; }
        public string[] integration_action_type { get; set; }
        public string[] integration_source_category { get; set; }
        public string[] item { get; set; }
        public string[] joined_microsurvey { get; set; }
        public string[] kiosk_page { get; set; }
        public string[] layout { get; set; }
        public string[] linked_integration { get; set; }
        public string[] list_trigger_setting { get; set; }
        public string[] local_listing { get; set; }
        public string[] location { get; set; }
        public string[] location_score { get; set; }
        public string[] location_scorecsv { get; set; }
        public string[] location_topic { get; set; }
        public string[] media { get; set; }
        public string[] media_categories { get; set; }
        public string[] metric_target { get; set; }
        public string[] metrics { get; set; }
        public string[] microsurvey { get; set; }
        public string[] microsurvey_answer { get; set; }
        public string[] microsurvey_confirmation_setting { get; set; }
        public string[] microsurvey_question { get; set; }
        public string[] microsurvey_question_association { get; set; }
        public string[] microsurvey_question_association_expanded { get; set; }
        public string[] microsurvey_question_type { get; set; }
        public string[] microsurvey_response { get; set; }
        public string[] microsurvey_responses_csv { get; set; }
        public string[] microsurvey_review { get; set; }
        public string[] microsurvey_session { get; set; }
        public string[] mobile_subscription { get; set; }
        public string[] multi_campaign { get; set; }
        public string[] note { get; set; }
        public string[] oauth_inbound_client { get; set; }
        public string[] oauth_inbound_token { get; set; }
        public string[] oauth_token { get; set; }
        public string[] partner_integrations_access_token { get; set; }
        public string[] partner_scorecards_landing_page { get; set; }
        public string[] permission { get; set; }
        public string[] plan { get; set; }
        public string[] plan_change { get; set; }
        public string[] prepared_prescriptions { get; set; }
        public string[] prescriptive_actions { get; set; }
        public string[] prescriptive_insights_tags { get; set; }
        public string[] prescriptive_user_status { get; set; }
        public string[] profile { get; set; }
        public string[] qr_code { get; set; }
        public string[] recipient_csv_template { get; set; }
        public string[] reports { get; set; }
        public string[] request { get; set; }
        public string[] request_message { get; set; }
        public string[] request_page { get; set; }
        public string[] request_page_setting { get; set; }
        public string[] request_type { get; set; }
        public string[] response { get; set; }
        public string[] response_tag { get; set; }
        public string[] response_template { get; set; }
        public string[] review { get; set; }
        public string[] review_image { get; set; }
        public string[] review_status_label { get; set; }
        public string[] review_tag { get; set; }
        public string[] review_version { get; set; }
        public string[] scheduled_export { get; set; }
        public string[] scrapbook { get; set; }
        public string[] setting_usage { get; set; }
        public string[] single_sign_on { get; set; }
        public string[] source { get; set; }
        public string[] special_hour { get; set; }
        public string[] template { get; set; }
        public string[] template_tag { get; set; }
        public string[] theme { get; set; }
        public string[] upload { get; set; }
        public string[] url { get; set; }
        public string[] urls_check { get; set; }
        public string[] user { get; set; }
        public string[] user_activity_stat { get; set; }
        public string[] user_preference { get; set; }
        public string[] user_type { get; set; }
        public string[] visual_report { get; set; }
        public string[] visual_report_public { get; set; }
        public string[] whitelabel { get; set; }
    }

}
