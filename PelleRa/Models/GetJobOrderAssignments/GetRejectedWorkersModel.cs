/*
 * Request for get_job_order_rejected_workers/ with optional job_id, job_instance and ext_order_id.
 * The response lists RejectedWorker entries with a reject id, description, time and info text.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetJobOrderAssignments
{
    public class GetRejectedWorkersRequest
    {
        public const string endpoint = "get_job_order_rejected_workers/";
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public string ext_order_id { get; set; }
    }

    public class GetRejectedWorkersResponse : BaseResponse
    {
        public List<RejectedWorker> reject_list { get; set; }

        public class RejectedWorker
        {
            public Int32? worker_id { get; set; }
            public Int32? reject_id { get; set; }
            public string reject_desc { get; set; }
            /// <summary>
            /// Non-nullable, so an unset value is DateTime.MinValue.
            /// </summary>
            public DateTime date_time { get; set; }
            public string info { get; set; }
        }
    }
}
