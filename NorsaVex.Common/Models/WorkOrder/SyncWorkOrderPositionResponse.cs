/*
 * Result of syncing one work order position: the vendor position and location ids plus a list of
 * per-employee results. Each employee result gives the external employee id, the vendor provider
 * id and a vetting status.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class SyncWorkOrderPositionResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job Order Id")]
        public string VendorWoPositionId { get; set; }

        /// <summary>
        /// The property has the same name as its element type. C# allows this and resolves the bare
        /// name to the type or the property by context, so take care when renaming either one.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]        
        [VendorNode("")]
        public List<SyncWorkOrderEmployeesResponse> SyncWorkOrderEmployeesResponse { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorJobLocationId { get; set; }
    }

    public class SyncWorkOrderEmployeesResponse
    {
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

    }
}
