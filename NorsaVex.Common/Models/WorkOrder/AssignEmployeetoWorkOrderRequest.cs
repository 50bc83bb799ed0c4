/*
 * Carries the input for placing a vendor employee on a work order position, beside whatever
 * BaseRequest holds. All three values are plain strings with no checks, so a missing one stays
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class AssignEmployeetoWorkOrderRequest : BaseRequest
    {
        [ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("Ext Job Id")]
        public string WoPositionId { get; set; }

        [ZalreRoComments("Vendor Employee ID"), VendorComments(" "), VendorRequired(" "), VendorNode("Provider List")]
        public string VendorEmployeeId { get; set; }

        [ZalreRoComments("Payrate that is different from Work Order"), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string EmployeePayRate { get; set; }
    }
}
