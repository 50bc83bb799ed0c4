/*
 * Input for changing one job assignment: optional ids that locate it, change and end dates as
 * strings, the weekdays it covers, and attributes held as one ServiceRequestJobOrderRealm object
 * rather than a list.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.ChangeJobAssignment
{
    public class ChangeJobAssignmentInput
    {
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public Int32? provider_id { get; set; }
        public string ext_assignment_id { get; set; }
        public string change_date { get; set; }
        public string end_date { get; set; }
        public IList<DayOfWeek> day_list { get; set; }
        public ServiceRequestJobOrderRealm attrib_list { get; set; }
    }
}
