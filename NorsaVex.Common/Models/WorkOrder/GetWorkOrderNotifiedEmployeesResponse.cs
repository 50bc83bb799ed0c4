/*
 * Lists the workers notified about work order positions, in the same flat layout as the
 * interested-workers response. It holds one EmployeeList, and each entry is tagged with its
 * WoPositionId, notification time, score and answer status. Nothing is initialised or parsed, so
 * the list may be null and every field is raw text.
 */
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderNotifiedEmployeesResponse : BaseResponse
    {
        [ResponseType, ZalreRoComments(" "), VendorComments("this will be a list of dictionaries of the notifications structured as follows: "), VendorRequired(" "), VendorNode("worker_list")]
        public List<Employee> EmployeeList { get; set; }

        /// <summary>
        /// Differs from the interested response's Employee only by having Status in place of
        /// InterestedTimeStamp.
        /// </summary>
        public class Employee
        {
            [ResponseType, ZalreRoComments("Read it from loop variable "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
            public string WoPositionId { get; set; }

            [ResponseType, ZalreRoComments(" "), VendorComments("This is the external systems employee ID. "), VendorRequired(" "), VendorNode("ext_employee_id")]
            public string EmployeeId { get; set; }

            [ResponseType, ZalreRoComments(" "), VendorComments("This represents the date of the worker notification.  The format will be YYYY-MM-DD HH24:MI:SS and will always be in UTC.  This may be in the future if the worker has yet to be notified. "), VendorRequired(" "), VendorNode("notify_datetime")]
            public string NotifiedTimeStamp { get; set; }

            [ResponseType, ZalreRoComments(" "), VendorComments("This represents the overall proserv score out of 100. "), VendorRequired(" "), VendorNode("score")]
            public string Score { get; set; }

            /// <summary>
            /// The answer code is stored as a string, so status 2 arrives as "2", and no check here
            /// limits it to the four listed codes.
            /// </summary>
            [ResponseType, ZalreRoComments("This represents the status of the notifications / answer - possible values are:\r\n●\t1 - Accepted - Worker got notification and accepted the job\r\n●\t2 - Declined - Worker got notification and declined the job\r\n●\t3 - No Answer - Worker got notification but has not responded\r\n●\t4 - Not Notified - Worker has not been notified yet\r\n "), VendorComments(" "), VendorRequired(" "), VendorNode("status")]
            public string Status { get; set; }
           
        }
    }
}
