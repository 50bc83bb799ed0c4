/*
 * Internal result for a campaign call: the base status fields followed by a list of per-campaign
 * details, each detail member flagged with ResponseType.
 */
using TormeLor.Models.ReviewTrackers.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TormeLor.Models.ReviewTrackers.Response
{
    public class CreateReviewTrackerCampaignResponse : BaseResponse
    {
        /// <summary>
        /// Order 1 places this list after the base fields, which use -3, -2 and the default of -1.
        /// </summary>
        [ResponseType]
        [JsonProperty(Order = 1)]
        public List<CampaignDetail> ResponseObjectList { get; set; }
    }
    public class CampaignDetail
    {
        [ResponseType]
        public string ReturnIds { get; set; }
        [ResponseType]
        public List<string> Recipients { get; set; }
        [ResponseType]
        public string Status { get; set; }
        [ResponseType]
        public string ReturnInd { get; set; }
    }
}
