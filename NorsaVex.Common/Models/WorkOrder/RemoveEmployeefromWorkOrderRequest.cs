/*
 * Holds a request to take one employee off a work order position, identified by position and
 * employee ids, with an optional cancellation date. The matching response returns only the
 * position id.
 */
using NorsaVex.Common.Models.Common;
using System.Linq;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class RemoveEmployeefromWorkOrderRequest : BaseRequest
    {

        [ZalreRoComments(" ")]
        [VendorComments("this is the internal ID of the job this order will be associated to. ")]
        [VendorRequired(" ")]
        [VendorNode("Job ID")]
        public string VendorWoPositionId { get; set; }



        [ZalreRoComments(" ")]
        [VendorComments("a)\u00A0\u00A0 - the unique identifier for the Worker ")]
        [VendorRequired(" ")]
        [VendorNode("Provider ID")]
        public string VendorEmployeeId { get; set; }
        /// <summary>
        /// This has an empty node label, unlike VendorEmployeeId above, so it names no partner
        /// field.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string EmployeeId { get; set; }

        /// <summary>
        /// Kept as an unparsed string; the class does not check the YYYYMMDD form or the UTC rule
        /// that its note asks for.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments("if this is supplied then all assignments from this date forward (including this date) will be cancelled.  The format should be “YYYYMMDD” and it must be in UTC. ")]
        [VendorRequired(" ")]
        [VendorNode("Cancel Date")]
        public string CancelDate { get; set; }
    }
    public class RemoveEmployeefromWorkOrderResponse : BaseResponse
    {

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorWoPositionId { get; set; }
    }
}
