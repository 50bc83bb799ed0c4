/*
 * Request and response for change_job_assignment/. A job is named by job_id and job_instance, the
 * request also carries provider_id and ext_assignment_id, dates travel as strings, and attribute
 * changes use CreateJobOrderRequest's top-level Attrib_list type.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
   public class ChangeJobAssignmentRequest
    {
        public const string endpoint = "change_job_assignment/";
        public int? job_id { get; set; }
        public int? job_instance { get; set; }
        public int? provider_id { get; set; }
        public string ext_assignment_id { get; set; }
        public string change_date { get; set; }
        public string end_date { get; set; }
        public IList<DayOfWeek> day_list { get; set; }
        public IList<CreateJobOrderRequest.Attrib_list> attrib_list { get; set; }
    }

    public class ChangeJobAssignmentResponse : BaseResponse
    {
        public int job_id { get; set; }
        public int job_instance { get; set; }
        public int job_order_id { get; set; }

    }
}
