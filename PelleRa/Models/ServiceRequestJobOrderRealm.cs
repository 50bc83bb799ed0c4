/*
 * Typed service attributes for a job order, held by CreateJobOrderInput and optionally by a worker
 * assignment. Each property's AttributeType tag names its kind, and the C# type follows the kind.
 * single_list and count are nullable ints, multi_list is an int array and flag is a nullable bool.
 * text is a string, date_time is a nullable DateTime, and location uses Value_Location from the
 * Common namespace.
 */
using System;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class ServiceRequestJobOrderRealm
    {
        [AttributeType("single_list")]
        public int? lf_skills { get; set; }

        [AttributeType("count")]
        public int? max_eta { get; set; }

        [AttributeType("date_time")]
        public DateTime? date_time { get; set; }

        [AttributeType("location")]
        public Value_Location location { get; set; }

        [AttributeType("text")]
        public string lf_work_order_id { get; set; }

        /// <summary>
        /// duration is a count kind, separate from the text-kind lf_job_start_time.
        /// </summary>
        [AttributeType("count")]
        public int? duration { get; set; }

        [AttributeType("flag")]
        public bool? interest_flag { get; set; }

        [AttributeType("single_list")]
        public int? proserv_list { get; set; }

        /// <summary>
        /// These arrays hold plain int ids, while the request Attrib_list types wrap each id as a
        /// choice_id object.
        /// </summary>
        [AttributeType("multi_list")]
        public int[] request_session_type { get; set; }

        [AttributeType("text")]
        public string notes_lf { get; set; }

        [AttributeType("text")]
        public string lf_job_start_time { get; set; }

        [AttributeType("text")]
        public string lf_approx_job_site { get; set; }

        [AttributeType("text")]
        public string manual_pay_hourly { get; set; }

        [AttributeType("multi_list")]
        public int[] lf_credentials { get; set; }

        [AttributeType("text")]
        public string instructions { get; set; }

        [AttributeType("single_list")]
        public int? requested_for { get; set; }

        [AttributeType("single_list")]
        public int? escalation_list { get; set; }

        [AttributeType("multi_list")]
        public int[] staff_provider_list { get; set; }

        [AttributeType("single_list")]
        public int? lf_franchise { get; set; }

        [AttributeType("text")]
        public string ext_order_id { get; set; }

        [AttributeType("flag")]
        public bool? branch_filter { get; set; }

        [AttributeType("text")]
        public string admin_phone { get; set; }

    }
}
