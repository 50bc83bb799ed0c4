/*
 * Defines the reply to a shift-details lookup as a list of per-shift records. Each record carries
 * the position, shift and employee IDs, the status, worked and break minutes, verification
 * details, check-in and check-out times and coordinates, planned times, the originally set-up
 * duration and the breaks. Every value, including the ones the vendor text calls integers or
 * booleans, is held as a string, so readers must parse it before doing arithmetic or logic. The
 * attributes on each property hold notes for ZalreRo and the vendor plus a vendor node name. The
 * classes themselves hold no logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    /// <summary>
    /// Adds one property, RequestList, to BaseResponse. It has no initializer, so it stays null
    /// until something assigns it.
    /// </summary>
    public class GetWoEmployeeShiftDetailsResponse : BaseResponse
    {
        [ResponseType()]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<Request> RequestList { get; set; }

        /// <summary>
        /// The nested name keeps it apart from the Request class in
        /// GetWoEmployeeShiftHoursWorkedResponse. Refer to it as
        /// GetWoEmployeeShiftDetailsResponse.Request when both are in scope.
        /// </summary>
        public class Request : MultiResponse
        {
            [ResponseType()]
            [ZalreRoComments("External Work Order Position ID ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String WoPositionId { get; set; }

            /// <summary>
            /// The vendor note calls this an integer ID, but it is stored as text. Comparing two
            /// values as strings treats "007" and "7" as different.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("- Integer - this is the internal ID of the shift to retrieve. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String RequestId { get; set; }

            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String EmployeeID { get; set; }

            /// <summary>
            /// Holds one of the status codes listed in the vendor note, as text. For example, "5"
            /// means Completed and "7" means Canceled, so compare against string codes or parse to
            /// int first.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("Integer - this represents the current status of the request in the system.  The possible values are:\r\n●\t1 = Active\r\n●\t2 = Committed\r\n●\t3 = Pending\r\n●\t4 = Open\r\n●\t5 = Completed\r\n●\t6 = Denied\r\n●\t7 = Canceled\r\n●\t8 - Interest\r\n●\t9 - Waiting for Decision (Interest)\r\n  ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String Status { get; set; }

            /// <summary>
            /// Breaks are already taken out of this figure, so do not subtract TotalMinutesBreak
            /// again. For example, 480 minutes on site with a 30-minute break arrives here as
            /// "450", with "30" in TotalMinutesBreak.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("Integer - this will contain the total number of minutes worked.  If breaks were taken they will have been subtracted from this time already. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String TotalMinutesWorked { get; set; }

            [ResponseType()]
            [ZalreRoComments("This is calculated from the break in break out times for the request ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String TotalMinutesBreak { get; set; }

            /// <summary>
            /// This boolean is held as text. bool.Parse accepts only "true" or "false" in any case
            /// and throws on text such as "1", so bool.TryParse is the safer reader when the format
            /// is uncertain.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("Boolean - This indicates if the request has been verified ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String Verified { get; set; }

            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("String - This is the full name of the user that verified the request ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String VerifiedName { get; set; }
            /// <summary>
            /// The vendor sends UTC, while the ZalreRo note says it is converted to EST. Check
            /// which zone a stored value is in before comparing it with other times.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("Converted from UTC to EST ")]
            [VendorComments("String - this will be the verification date time. It will be sent in UTC and structured as “YYYY-MM-DD HH24:MI:SS” ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String VerifiedTime { get; set; }
            /// <summary>
            /// Per the vendor note, this may be absent when the worker never checked in, so handle
            /// null or empty before parsing a date.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will contain the check in date time if one exists. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckInTime { get; set; }
            /// <summary>
            /// Per the vendor note, a missing latitude arrives as "0", so a real zero coordinate
            /// cannot be told apart from a missing one.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("- this will contain the latitude of the worker at checkin (it will be 0 if no latitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckInLat { get; set; }
            /// <summary>
            /// The same "0 means not supplied" rule as CheckInLat applies here.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will contain the longitude of the worker at checkin (it will be 0 if no longitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckInLon { get; set; }
            /// <summary>
            /// Per the vendor note, this may be absent when there was no check-out.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will contain the checkout date time if one exists.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckOutTime { get; set; }
            /// <summary>
            /// The same "0 means not supplied" rule as CheckInLat applies here.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("- this will contain the latitude of the worker at checkout (it will be 0 if no latitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckOutLat { get; set; }
            /// <summary>
            /// The same "0 means not supplied" rule as CheckInLat applies here.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will contain the longitude of the worker at checkout (it will be 0 if no longitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckOutLon { get; set; }
            /// <summary>
            /// Pairs with VerifiedName and VerifiedTime. The three are expected together once the
            /// shift is verified.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("This the unique ID of the user that verified the request")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String VerifiedUserId { get; set; }
            /// <summary>
            /// Comparing this planned time with CheckInTime shows early or late arrival, once both
            /// are parsed to the same time zone.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will be the planned check in date time.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String PlannedCheckIn { get; set; }
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("- this will be the planned check out date time. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String PlannedCheckOut { get; set; }
            /// <summary>
            /// Counts the minutes originally set up for the shift. A shift set up for eight hours
            /// would read "480", which can be compared with TotalMinutesWorked.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("- this is the total number of minutes the request was originally setup for.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String EstimatedDuration { get; set; }
            /// <summary>
            /// Each entry is a plain string. The structured break fields (type, start, end,
            /// coordinates, minutes) are modelled separately in
            /// GetWoPositionBreakShiftDetailsResponse.Break.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("This will be a list of all of the breaks that were taken by the worker as well as if one was manually entered into the system during verification to override the breaks.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public List<String> BreakTimeList { get; set; }
            [ResponseType()]
            [ZalreRoComments("Expected Shift Date")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String ShiftDate { get; set; }
        }
    }
}
