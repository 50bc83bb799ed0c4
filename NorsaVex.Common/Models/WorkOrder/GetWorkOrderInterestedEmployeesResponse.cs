/*
 * Returns the workers who showed interest in one or more work order positions as a flat
 * EmployeeList. Each entry carries its own WoPositionId, so entries for different positions can
 * share the list. The list and every field start null, and the timestamps and score are kept as
 * unparsed text.
 */
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderInterestedEmployeesResponse : BaseResponse
    {
        [ResponseType, ZalreRoComments(" "), VendorComments("this will be a list of dictionaries of the notifications structured as follows: "), VendorRequired(" "), VendorNode("worker_list")]
        public List<Employee> EmployeeList { get; set; }

        /// <summary>
        /// Nested, so it is named GetWorkOrderInterestedEmployeesResponse.Employee and is a
        /// different type from the notified response's Employee, although the two share four
        /// properties.
        /// </summary>
        public class Employee
        {
            [ResponseType, ZalreRoComments("Read it from loop variable "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
            public string WoPositionId { get; set; }

            [ResponseType, ZalreRoComments(" "), VendorComments("This is the external systems employee ID. "), VendorRequired(" "), VendorNode("ext_employee_id")]
            public string EmployeeId { get; set; }

            [ResponseType, ZalreRoComments("yyyy-mm-dd hh:mm:ss "), VendorComments("This represents the date of the worker notification.  The format will be YYYY-MM-DD HH24:MI:SS and will always be in UTC.  This may be in the future if the worker has yet to be notified. "), VendorRequired(" "), VendorNode("notify_datetime")]
            public string NotifiedTimeStamp { get; set; }

            [ResponseType, ZalreRoComments(" "), VendorComments("This represents the overall proserv score out of 100. "), VendorRequired(" "), VendorNode("score")]
            public string Score { get; set; }

            /// <summary>
            /// The field that sets this type apart from the notified variant, which has a Status in
            /// its place.
            /// </summary>
            [ResponseType, ZalreRoComments(" "), VendorComments("This represents the date the worker expressed interest in the order. The format will be YYYY-MM-DD HH24:MI:SS and will always be in UTC. "), VendorRequired(" "), VendorNode("interest_datetime")]
            public string InterestedTimeStamp { get; set; }
        }
    
    }
}
