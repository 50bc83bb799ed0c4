using System;
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    /// <summary>
    /// Request for hours worked per shift. Every property is marked vendor-required, so all five
    /// are expected to be filled before the request is sent.
    /// </summary>
    public class GetWoEmployeeShiftHoursWorkedRequest : BaseRequest
    {

        /// <summary>
        /// Each list entry is one identifier string. The example in the attribute text shows the
        /// expected shape, so keep new values in that form.
        /// </summary>
        [ZalreRoComments("Comma deliminated list of WorkOrderPositionId's and VendorEmployeeId's (example list 12-13-123,3454#7864,3454#7865,3454#7866,12-13-124,3454#7867,3454#7868,3454#7869)  ")]
        [VendorComments("")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType()]
        public List<String> VendorEmployeeId { get; set; }

        [ZalreRoComments("VendorWoPositionId multi node  ")]
        [VendorComments("")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType()]
        public List<String> VendorWoPositionId { get; set; }

        /// <summary>
        /// Work dates travel as strings; this model does no date parsing or range checking.
        /// </summary>
        [ZalreRoComments("List of work dates")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType()]
        public List<String> ShiftDate { get; set; }

        /// <summary>
        /// Start time and duration are single values, so they apply to every date in ShiftDate.
        /// </summary>
        [ZalreRoComments("Start Time for the shift")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        [NorsaVexRequiredType()]
        public String ShiftStartTime { get; set; }

        /// <summary>
        /// The only property here with a VendorNode name, "Duration", which differs from the
        /// property name.
        /// </summary>
        [ZalreRoComments("Shift Duration ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("Duration")]
        [NorsaVexRequiredType()]
        public String ShiftDuration { get; set; }
    }
}
