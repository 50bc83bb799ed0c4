/*
 * Request asking which employees are available, naming them by a list of employee id strings under
 * the vendor node ext_employee_list.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Employee
{
    public class GetEmployeesAvailableListRequest : BaseRequest
    {
        [VendorNode("ext_employee_list")]
        [VendorRequired(" ")]
        [VendorComments("this is a list of ext_employee_ids (Strings) that the requester would like to check the availability for. If this is provided it will take precedence over the worker_list. ")]
        [ZalreRoComments("comma delimited ")]
        public List<string> EmployeeIDList { get; set; }



    }
}
