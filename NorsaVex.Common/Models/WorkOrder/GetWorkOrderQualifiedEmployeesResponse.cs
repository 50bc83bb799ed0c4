/*
 * Carries the answer to a qualified-employees query as a list with one entry per employee. Each
 * entry gives two employee ids, a vetting status and the work order position it matched. Every
 * property is marked ResponseType and carries the same annotation attributes as the request.
 */
using NorsaVex.Common.Models.Common;
using System.Collections.Generic;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderQualifiedEmployeesResponse : BaseResponse
    {

        /// <summary>
        /// No default is set, so the list stays null until it is filled; callers must treat null
        /// and an empty list as different states.
        /// </summary>
        [ResponseType]

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public List<WorkOrderQualifiedEmployeesResponse> WorkOrderQualifiedEmployeesResponse { get; set; }
    }

    public class WorkOrderQualifiedEmployeesResponse
    {

        /// <summary>
        /// EmployeeId and VendorEmployeeId both identify the returned worker, under the partner
        /// node labels ext_employee_id and provider_id respectively.
        /// </summary>
        [ResponseType]

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("ext_employee_id")]

        public string EmployeeId { get; set; }



        [ResponseType]

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("provider_id")]

        public string VendorEmployeeId { get; set; }



        [ResponseType]

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("vetting_status")]

        public string Status { get; set; }





        /// <summary>
        /// Needed once several positions are sent, to tell which position each returned worker
        /// belongs to; it comes from the request, not from a partner field.
        /// </summary>
        [ResponseType]

        [ZalreRoComments("This is a new Output we have to add it, since we plan to support Multi Work Order Position Id, \r\nthen having in the output will help employee that is returned by LF Connect is for which Work Order Position Id\r\n ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string WoPositionId { get; set; }



    }
}
