namespace RestAPI.Models
{
    public class GetAttributeListRequest
    {
        public int[] realm_list { get; set; }

        /// <summary>
        /// The vendor's attribute realms; the other names are the same four realms as callers name them.
        /// </summary>
        public enum Realm
        {
            WORKER = 1,
            DEPARTMENT = 2,
            CONTACT = 3,
            VENDOR = 4,
            Worker = WORKER,
            worker = WORKER,
            Worker_management = WORKER,
            Requester = CONTACT,
            _REQUESTER = CONTACT,
            JobOrder = DEPARTMENT,
            JobOrders = DEPARTMENT,
            Job_Order = DEPARTMENT,
            Job_Services = DEPARTMENT,
            talent = DEPARTMENT,
            workflow_49 = VENDOR
        }
    }
}
