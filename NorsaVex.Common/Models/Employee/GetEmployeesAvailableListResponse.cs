/*
 * Response to the availability check: a list of nested Employee entries, each giving an employee
 * id, an availability flag and a login status, under the vendor nodes worker_list,
 * ext_employee_id, available and login_status.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Employee
{
    public class GetEmployeesAvailableListResponse : BaseResponse
    {
        [ResponseType]
        [VendorNode("worker_list")]
        [VendorRequired(" ")]
        [VendorComments(" ")]
        [ZalreRoComments(" ")]
        public List<Employee> EmployeeList { get; set; }

        #region Nested Classes

        /// <summary>
        /// Inside this class the simple name Employee resolves to this nested type, not to the
        /// enclosing NorsaVex.Common.Models.Employee namespace.
        /// </summary>
        public class Employee
        {
            [ResponseType]
            [VendorNode("ext_employee_id")]
            [VendorRequired(" ")]
            [VendorComments("This is the external systems employee ID.  ")]
            [ZalreRoComments(" ")]
            public string EmployeeId { get; set; }

            /// <summary>
            /// Available and LoginStatus are strings although the text describes a boolean and the
            /// codes -1, 0 and 1, so nothing here checks the value.
            /// </summary>
            [ResponseType]
            [VendorNode("available")]
            [VendorRequired(" ")]
            [VendorComments("Boolean - If they are currently available for offers or not.")]
            [ZalreRoComments(" ")]
            public string Available { get; set; }

            [ResponseType]
            [VendorNode("login_status")]
            [VendorRequired(" ")]
            [VendorComments("This represents the current app login status of the worker:\r\n●\t-1 - Never Logged In\r\n●\t0 - Logged Out\r\n●\t1 - Logged In\r\n ")]
            [ZalreRoComments(" ")]
            public string LoginStatus { get; set; }
        }
        #endregion
    }
}
