/*
 * Requests the employees assigned to work order positions, held as a list of ids that is null
 * until set.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderAssignedEmployeesRequest : BaseRequest
    {
        [ZalreRoComments("comma delimited "), VendorComments(" "), VendorRequired(" "), VendorNode("ext_order_id")]
        public List<string> WoPositionId { get; set; }
    }
}
