/*
 * Request and empty response for assign_job_workers/. worker_assignments reuses
 * CreateJobOrderRequest's nested Worker_Assignments type, so editing that type reshapes this
 * payload too.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.AssignWorkersToJobOrder
{
    public class AssignWorkersToJobOrderRequest
    {
        public const string endpoint = "assign_job_workers/";
        public string ext_order_id { get; set; }
        public List<Int32> provider_list { get; set; }
        public IList<CreateJobOrderRequest.Worker_Assignments> worker_assignments { get; set; }
    }

    public class AssignWorkersToJobOrderResponse : BaseResponse
    {
    }
}
