/*
 * Holds the checkout input, whose profile_attributes is a WorkerReviewofRequesterRealm, and the
 * worker_checkout/ request, whose attrib_list is a list of AddWorkerRequest.Profile_info. The
 * request and response are declared in the PelleRa.Models.GetSessions namespace, not CheckOut, so
 * callers need that namespace to use them.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.CheckOut
{
    public class CheckOutInput
    {
        public Int32? request_id { get; set; }
        public Decimal? latitude { get; set; }
        public Decimal? longitude { get; set; }
        /// <summary>
        /// The checkout time is a String rather than a DateTime, so its format is whatever the code
        /// filling it writes.
        /// </summary>
        public String checkout_datetime { get; set; }
        public WorkerReviewofRequesterRealm profile_attributes { get; set; }
    }
}

namespace PelleRa.Models.GetSessions
{
    public class CheckOutRequest
    {
        public const string endpoint = "worker_checkout/";
        public Int32? request_id { get; set; }
        public Decimal? latitude { get; set; }
        public Decimal? longitude { get; set; }
        public String checkout_datetime { get; set; }
        public IList<AddWorkerRequest.Profile_info> attrib_list { get; set; }
    }

    public class CheckOutResponse : BaseResponse
    {
        /// <summary>
        /// Each Request has the same members as CheckInResponse.Request but is a separate type, so
        /// values do not convert between them.
        /// </summary>
        public List<Request> request_list { get; set; }

        public class Request
        {
            public Int32? request_id { get; set; }
            public Int32? job_id { get; set; }
            public Int32? job_instance { get; set; }
            public Int32? job_order_id { get; set; }
            public Boolean? service_checkin { get; set; }
            public DateTime? checkin_date { get; set; }
            public DateTime? checkin_time { get; set; }
            public Boolean? service_complete { get; set; }
            public DateTime? checkout_date { get; set; }
            public DateTime? checkout_time { get; set; }
            public Boolean? requester_complete { get; set; }
            public String serv_user_id { get; set; }
            public String serv_first_name { get; set; }
            public String serv_last_name { get; set; }
        }
    }
}
