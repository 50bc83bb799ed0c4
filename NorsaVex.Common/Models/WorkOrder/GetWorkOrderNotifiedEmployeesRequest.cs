/*
 * Holds the work order position IDs, sent as the vendor's ext_order_id, for which notified
 * employees are requested.
 */
using System;
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderNotifiedEmployeesRequest : BaseRequest
    {
        /// <summary>
        /// Per the vendor note, when ext_order_id is sent it takes priority over job_id plus
        /// job_instance.
        /// </summary>
        [ZalreRoComments("comma delimited ")]
        [VendorComments("OPTIONAL - this is the external (customer’s internally used ID) order ID.  If this is sent it will take priority over job_id + job_instance. ")]
        [VendorRequired(" ")]
        [VendorNode("ext_order_id")]
        public List<String> WoPositionId { get; set; }
    }
}
