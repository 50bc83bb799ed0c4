/*
 * Vendor request body for creating a template, with the /templates path held statically.
 */
namespace TormeLor.Models.ReviewTrackersAPI.Request
{
    public class CreateTemplateRequest
    {
        public static string endpoint => "/templates";
        public string name { get; set; }
        public string content { get; set; }
        /// <summary>
        /// A non-nullable bool, so it goes out as false when not set.
        /// </summary>
        public bool default_template { get; set; }
        public string account_id { get; set; }
        public string resource_type { get; set; }
        public string resource_id { get; set; }
        public string layout_id { get; set; }
        public string request_type_id { get; set; }
        public string subject { get; set; }
        public string footer { get; set; }
    }


}
