/*
 * Request for list_sessions/ that takes an optional enterprise id, string start and end dates, and
 * a list of system filters, each pairing an Int32 type with string options. The response lists
 * Request entries that combine ids, a nested status object, check-in, checkout and submit dates
 * and times, completion flags, and the serving user's details.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetSessions
{
    public class GetSessionsRequest
    {
        public const string endpoint = "list_sessions/";
        public Int32? enterprise_id { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public List<SystemFilter> system_filters { get; set; }

        public class SystemFilter
        {
            public Int32 type { get; set; }
            public List<string> options { get; set; }
        }
    }

    public class GetSessionsResponse : BaseResponse
    {
        public List<Request> request_list { get; set; }

        public class Request
        {
            public Int32? request_id { get; set; }
            public Int32? job_id { get; set; }
            public Int32? job_instance { get; set; }
            public Int32? job_order_id { get; set; }
            public Boolean? service_checkin { get; set; }
            /// <summary>
            /// status is a nested object with its own type and name, separate from the
            /// request-level type member below.
            /// </summary>
            public Status status { get; set; }

            public class Status
            {
                public Int32 type { get; set; }
                public string name { get; set; }
            }

            public Int32 type { get; set; }
            public Int32 cancelled_reason { get; set; }
            /// <summary>
            /// Unlike CheckInResponse.Request, these dates and times are non-nullable DateTime, so
            /// a missing value reads as DateTime.MinValue.
            /// </summary>
            public DateTime checkin_date { get; set; }
            public DateTime checkin_time { get; set; }
            public Boolean? service_complete { get; set; }
            public DateTime checkout_date { get; set; }
            public DateTime checkout_time { get; set; }
            public Boolean? requester_complete { get; set; }
            public Int32? req_requester_id { get; set; }
            public DateTime submit_date { get; set; }
            public DateTime submit_time { get; set; }
            public String serv_user_id { get; set; }
            public String serv_first_name { get; set; }
            public String serv_last_name { get; set; }
            /// <summary>
            /// Typed String here, unlike the Int32? ids at the top of this type.
            /// </summary>
            public String serv_provider_id { get; set; }
        }
    }
}
