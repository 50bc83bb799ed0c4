/*
 * Lists the employees assigned to a work order. Each AssignedEmployee entry holds the external
 * employee id, an assigned flag, the assignment time and the position id. AssignedEmployee is
 * nested, so code outside this class refers to it as
 * GetWorkOrderAssignedEmployeesResponse.AssignedEmployee.
 */
using System;
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderAssignedEmployeesResponse : BaseResponse
    {
        #region Properties

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("this will be a list of dictionaries of the assignments structured as follows: ")]
        [VendorRequired(" ")]
        [VendorNode("Order Assignments")]
        public List<AssignedEmployee> AssignedEmployeeList { get; set; }

        #endregion
        
        #region AssignedEmployee Class
        public class AssignedEmployee
        {
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("This is the external systems employee ID. ")]
            [VendorRequired(" ")]
            [VendorNode("Ext Employee ID")]
            public string EmployeeId { get; set; }

            /// <summary>
            /// The flag is a string, so a consumer comparing it must decide how to treat text such
            /// as true, True or empty.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("This indicates if the worker was assigned by an admin to the job order if true.  If it is false - then this indicates the worker was offered the job order and accepted it manually. ")]
            [VendorRequired(" ")]
            [VendorNode("Assigned")]
            public string AssignedFlag { get; set; }           

            /// <summary>
            /// The timestamp stays as text in the vendor layout, and nothing here parses it or
            /// converts it from UTC.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("This represents the date/time of the workers assignment creation (either through a direct assignment or the worker accepting an offer.  The format will be YYYY-MM-DD HH24:MI:SS and will always be in UTC. ")]
            [VendorRequired(" ")]
            [VendorNode("Assignment DateTime")]
            public string AssignedDateTime { get; set; }

            /// <summary>
            /// Ties each assignment back to a position, so one response can hold entries for
            /// several positions.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string WoPositionId { get; set; }
        }
        #endregion
    }
}
