/*
 * Holds the work order position IDs, sent under the vendor node ext_order_id, for which interested
 * employees are requested.
 */
using System;
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderInterestedEmployeesRequest : BaseRequest
    {
        /// <summary>
        /// The ZalreRo note calls this comma-delimited, but here the IDs are held as separate list
        /// items.
        /// </summary>
        [ZalreRoComments("comma delimited ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("ext_order_id")]
        public List<String> WoPositionId { get; set; }
    }
}
