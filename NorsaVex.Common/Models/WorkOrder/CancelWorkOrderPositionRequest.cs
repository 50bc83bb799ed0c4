/*
 * Carries what is needed to cancel one work order position: the position id, the vendor employee
 * ids, and the shift dates, start time and duration. Every value is a string or a list of strings,
 * so this type itself neither parses nor checks any date, time or duration. The attributes attach
 * per-field notes and required flags, and VendorNode gives a vendor field name where one is set.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class CancelWorkOrderPositionRequest : BaseRequest
    {
        /// <summary>
        /// WoPositionId has VendorRequired "Y" with no trailing space, while the shift fields below
        /// use "Y ". An exact string comparison on this flag sees these as two different values.
        /// </summary>
        [ZalreRoComments("NO COMMA DELIMITED ")]
        [VendorComments(" ")]
        [VendorRequired("Y")]
        [VendorNode("ATS Job ID")]
        public string WoPositionId { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job ID")]
        public string VendorWoPositionId { get; set; }

        [ZalreRoComments("Comma Delimited ")]
        [VendorComments(" ")]
        [VendorRequired("Y")]
        [VendorNode("Provider ID")]
        public List<string> VendorEmployeeId { get; set; }

        /// <summary>
        /// ShiftDate is a list, but ShiftStartTime and ShiftDuration are single strings. A request
        /// therefore holds one start time and one duration for all of the listed dates.
        /// </summary>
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
