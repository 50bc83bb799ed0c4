/*
 * Groups a vendor position id with its vendor employee ids and an assigned-worker count.
 */
using System.Collections.Generic;

namespace PelleRa
{
    public class WorkOrderEmployees
    {
        public string VendorWorkOrderPositionId { get; set; }
        public List<string> VendorEmployeeList { get; set; }

        public int AssignedWorkerCount { get; set; }
    }
}
