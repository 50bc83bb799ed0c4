/*
 * Internal request model for creating a review campaign. It inherits BaseRequest's connection and
 * login fields and adds campaign, template and location values plus a recipient list. Status and
 * SendCopy are strings here, while the vendor request uses its own types.
 */
using TormeLor.Models.ReviewTrackers.Common;
using System.Collections.Generic;

namespace TormeLor.Models.ReviewTrackers.Request
{
    public class CreateReviewTrackerCampaignRequest : BaseRequest
    {
        public string APIUrl { get; set; }
        public string APIUserName { get; set; }
        public string APIUserPassword { get; set; }
        public string LocationEmail { get; set; }
        public string StaffName { get; set; }
        public string AccountId { get; set; }
        public string SMSCampaignTemplateId { get; set; }
        public string EmailCampaignTemplateId { get; set; }
        public string LocationId { get; set; }
        public List<string> Recipients { get; set; }
        public string Status { get; set; }
        public string SendCopy { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// The new modifier hides BaseRequest.SimulateTestMode, so a value set through a
        /// BaseRequest reference is stored apart from one set through this type.
        /// </summary>
        public new string SimulateTestMode { get; set; }
    }
}
