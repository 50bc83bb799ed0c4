/*
 * Holds one staff-submitted attendance event for a vendor employee on a work order position. It
 * records the shift the event belongs to, optional GPS coordinates and clock time, and feedback on
 * the shift. All fields are unvalidated strings that default to null, so dates, durations, ratings
 * and the action flag pass through here as raw text.
 */
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class EmployeeCheckInOutByStaffRequest : BaseRequest
    {
        [ZalreRoComments("User_Id#Provider_Id "), VendorComments(" "), VendorRequired("Y "), VendorNode("")]
        public string VendorEmployeeId { get; set; }

       /// <summary>
       /// The only property in this class that also carries NorsaVexRequiredType, on top of the
       /// same "Y " required marker as the shift fields.
       /// </summary>
       [ZalreRoComments("VendorWoPositionId multi node  "), VendorComments(""), VendorRequired("Y "), VendorNode(""), NorsaVexRequiredType]
        public string VendorWoPositionId { get; set; }
        
       [ZalreRoComments("Start Date for the shift"), VendorComments(" "), VendorRequired("Y "), VendorNode("")]
        public string ShiftExpectedStartDate { get; set; }

        [ZalreRoComments("Start Time for the shift"), VendorComments(" "), VendorRequired("Y "), VendorNode("")]
        public string ShiftExpectedStartTime { get; set; }

        [ZalreRoComments("Shift Duration "), VendorComments(" "), VendorRequired("Y "), VendorNode("Duration")]
        public string ShiftExpectedDuration { get; set; }


        [ZalreRoComments(" "), VendorComments("GPS latitude of Worker at Check-In "), VendorRequired(" "), VendorNode("latitude")]
        public string Latitude { get; set; }

        [ZalreRoComments(" "), VendorComments("GPS longitude of Worker at Check-In "), VendorRequired(" "), VendorNode("longitude")]
        public string Longitude { get; set; }

        [ZalreRoComments(" "), VendorComments(" a)\u00A0\u00A0 this is the Date and Time that the check in is occurring at.  The format should be \"MMDDYYYY HH24MMSS\" - and MUST BE IN UTC time.  If this is NOT supplied then the current system time is used as the Date/Time of the Check In. "), VendorRequired(" "), VendorNode("checkin_datetime")]
        public string ClockDateTime { get; set; }

		/// <summary>
		/// One class serves both directions, so this flag, not the type, tells a check-in from a
		/// check-out, and any other text is stored as given.
		/// </summary>
		[ZalreRoComments("ActionInd  = I (CheckIn) / O (Checkout) "), VendorComments(""), VendorRequired(" "), VendorNode("")]
        public string ActionInd { get; set; }

        [ZalreRoComments("The total time for the shift worked"), VendorComments(""), VendorRequired(" "), VendorNode("")]
        public string ShiftWorkedDuration { get; set; }

        [ZalreRoComments("Whether there was a workplace injury"), VendorComments(""), VendorRequired(" "), VendorNode("")]
        public string WorkplaceInjury { get; set; }

        /// <summary>
        /// Kept as text, so a rating such as 4 arrives as "4", and nothing here holds it to the 0
        /// to 5 range.
        /// </summary>
        [ZalreRoComments("Worker's rating for the employer, from 0 to 5"), VendorComments(""), VendorRequired(" "), VendorNode("")]
        public string CustomerRating { get; set; }

        [ZalreRoComments("Workers comments regarding the shift"), VendorComments(""), VendorRequired(" "), VendorNode("")]
        public string CustomerComments { get; set; }
    }
}
