/*
 * Request reporting the hours a staff member verified for a shift. Four fields are marked with
 * NorsaVexRequiredType and a Y required flag: the identifier list and the shift start date, start
 * time and duration. The rest are optional details. All values are strings, so dates, minutes and
 * ratings are neither parsed nor checked here.
 */
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
     public class EmployeeHoursVerifiedbyStaffRequest : BaseRequest
    {
        #region Public Properties

        /// <summary>
        /// Each list entry is a single string joining a position id and a vendor employee id, so
        /// this type does not separate the two parts.
        /// </summary>
        [ZalreRoComments("One pair of WorkOrderPositionId and VendorEmployeeId (example 12-13-123,3454#7864)  ")]
        [VendorComments("")]
        [VendorRequired("Y ")]
        [VendorNode("")]
         [NorsaVexRequiredType]
        public List<string> VendorEmployeeId { get; set; }

        [ZalreRoComments("Start Date for the shift")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
         [NorsaVexRequiredType]
        public string ShiftStartDate { get; set; }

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

        /// <summary>
        /// Kept as text, so a value outside the 0 to 5 range that the vendor describes is not
        /// rejected here.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - this should represent the star rating for the worker.  Valid values are 0-5.  If this is not supplied for an ACTIVE or COMMITTED session then no rating will be submitted for the worker. ")]
        [VendorRequired(" ")]
        [VendorNode("worker_rating")]
        public string Rating { get; set; }

        /// <summary>
        /// Nothing here converts the value to UTC or checks its layout, so a local time or a
        /// differently shaped string passes through unchanged.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - this is the Date and Time that the check in occurred at.  The format should be \"MMDDYYYY HH24MMSS\" - and MUST BE IN UTC time.  If this is NOT supplied for a COMMITTED session then the shift start date/time is used as the Date/Time of the Check In. ")]
        [VendorRequired(" ")]
        [VendorNode("checkin_datetime")]
        public string CheckInTime { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - this is the Date and Time that the check out occurred at.  The format should be \"MMDDYYYY HH24MMSS\" - and MUST BE IN UTC time.  If this is NOT supplied for a COMMITTED or ACTIVE session then the current check in date/time + requested duration of the shift is used as the Date/Time of the Check Out. ")]
        [VendorRequired(" ")]
        [VendorNode("checkout_datetime\r\n")]
        public string CheckOutTime { get; set; }

        /// <summary>
        /// Worked and break minutes are separate fields, and this class does not compute either one
        /// from the other or from the check in and check out times.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - this is the total time in minutes of the request with total break time subtracted already (i.e.  if the worker was on the job from 8AM-5PM and took 1 hr of breaks - then this should be 480 minutes to represent 8 hrs of actual paid work time).  If this is not supplied for an ACTIVE or COMMITTED session then the requested duration will be used. ")]
        [VendorRequired(" ")]
        [VendorNode("request_total_time")]
        public string TotalMinutesWorked { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - this is the total number of minutes the worker spent on break. ")]
        [VendorRequired(" ")]
        [VendorNode("break_total_time")]
        public string TotalMinutesBreak { get; set; }
        
        #endregion
    }
}
