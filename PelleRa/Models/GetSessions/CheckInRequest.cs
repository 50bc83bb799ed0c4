/*
 * Request for worker_checkin/ with a request id, coordinates and a string check-in time. The
 * response lists Request entries with check-in and checkout flags, dates and times, and the
 * serving user's id and names.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetSessions
{
    public class CheckInRequest
    {
        public const string endpoint = "worker_checkin/";
        public Int32? request_id { get; set; }
        public Decimal? latitude { get; set; }
        public Decimal? longitude { get; set; }
        /// <summary>
        /// Sent as a string, while the response types the check-in as DateTime? values, with the
        /// date and the time held in separate members.
        /// </summary>
        public string checkin_datetime { get; set; }
    }

    public class CheckInResponse : BaseResponse
    {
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
            /// <summary>
            /// Typed String, unlike the Int32? ids above it.
            /// </summary>
            public String serv_user_id { get; set; }
            public String serv_first_name { get; set; }
            public String serv_last_name { get; set; }
        }
    }
}
