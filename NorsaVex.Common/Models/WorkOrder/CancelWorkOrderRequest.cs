/*
 * Defines the request for cancelling assignments across positions, together with an interest
 * variant that inherits every field. The shift fields match CancelWorkOrderPositionRequest, but
 * this type has no position id property. By its note, position ids travel inside the
 * VendorEmployeeId entries instead.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Declares no members, so it can be told apart from CancelWorkOrderRequest only by its runtime
    /// type.
    /// </summary>
    public class CancelInterestWorkOrderRequest : CancelWorkOrderRequest
    {

    }

    public class CancelWorkOrderRequest : BaseRequest
    {

        /// <summary>
        /// In the note's example, some entries have three '#'-separated parts and others have two.
        /// Code that splits these entries must not assume a fixed number of parts.
        /// </summary>
        [ZalreRoComments("Comma deliminated list of VendorWorkOrderPositionId's and VendorEmployeeId's (example list 458#132#7365,3454#7864,3454#7865,3454#7866,458#132#7365,3454#7867,3454#7868,3454#7869)  ")]
        [VendorComments(" ")]
        [VendorRequired("")]
        [VendorNode("")]
        public List<string> VendorEmployeeId { get; set; }

        [ZalreRoComments("List of work dates")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType]
        public List<string> ShiftDate { get; set; }

        [ZalreRoComments("Start Time for the shift")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType]
        public string ShiftStartTime { get; set; }

        [ZalreRoComments("Shift Duration ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("Duration")]
        [NorsaVexRequiredType]
        public string ShiftDuration { get; set; }
    }
}
