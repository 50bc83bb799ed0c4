/*
 * Request for get_job_order_assignments/ with optional job_id, job_instance and ext_order_id. The
 * response lists OrderAssignment entries with ids, full name and an assigned flag.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetJobOrderAssignments
{
    public class GetJobOrderAssignmentsRequest
    {
        public const string endpoint = "get_job_order_assignments/";
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public string ext_order_id { get; set; }
    }

    public class GetJobOrderAssignmentsResponse : BaseResponse
    {
        public List<OrderAssignment> order_assignments { get; set; }

        public class OrderAssignment
        {
            public Int32? user_id { get; set; }
            public Int32? provider_id { get; set; }
            public string ext_employee_id { get; set; }
            public string full_name { get; set; }
            public Boolean? assigned { get; set; }
            /// <summary>
            /// Unlike the other members, this is non-nullable, so an unset value is
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime assignment_datetime { get; set; }
        }
    }
}
