/*
 * Request for get_order_interested_workers/ with optional job_id, job_instance and ext_order_id.
 * The response lists Worker entries holding user and provider ids, an external employee id, names,
 * notify and interest timestamps, and a decimal score.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetInterestedWorkers
{
    public class GetInterestedWorkersRequest
    {
        public const string endpoint = "get_order_interested_workers/";
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public string ext_order_id { get; set; }
    }

    public class GetInterestedWorkersResponse : BaseResponse
    {
        public List<Worker> worker_list { get; set; }

        public class Worker
        {
            public Int32? user_id { get; set; }
            public Int32? provider_id { get; set; }
            public string ext_employee_id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            /// <summary>
            /// Both timestamps are nullable, so a worker can carry one without the other.
            /// </summary>
            public DateTime? notify_datetime { get; set; }
            public Decimal? score { get; set; }
            public DateTime? interest_datetime { get; set; }
        }
    }
}
