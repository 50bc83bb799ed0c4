/*
 * Defines the reply to an hours-worked lookup. Its record list overlaps the shift-details reply
 * but adds work-order verification, repeat-order details, injury and comment fields, and drops the
 * planned times and estimated duration. Per the ZalreRo notes, the repeat-order, injury and
 * comment fields have a value only on the first record in the list, so readers must take them from
 * RequestList[0]. All values are strings, and the attributes give each field's ZalreRo and vendor
 * notes and vendor node name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    /// <summary>
    /// Adds one property, RequestList, to BaseResponse. It is null until it is assigned.
    /// </summary>
    public class GetWoEmployeeShiftHoursWorkedResponse : BaseResponse
    {
        [ResponseType()]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<Request> RequestList { get; set; }

        /// <summary>
        /// Shares its short name with GetWoEmployeeShiftDetailsResponse.Request, so qualify it when
        /// both namespaces' types meet.
        /// </summary>
        public class Request : MultiResponse
        {
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String WoPositionId { get; set; }

            /// <summary>
            /// The vendor calls this an integer shift ID, but it is kept as text.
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
            /// Uses the same text status codes as the shift-details reply. For example, "2" is
            /// Committed and "3" is Pending.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("Integer - this represents the current status of the request in the system.  The possible values are:\r\n●\t1 = Active\r\n●\t2 = Committed\r\n●\t3 = Pending\r\n●\t4 = Open\r\n●\t5 = Completed\r\n●\t6 = Denied\r\n●\t7 = Canceled\r\n●\t8 - Interest\r\n●\t9 - Waiting for Decision (Interest)\r\n  ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String Status { get; set; }

            /// <summary>
            /// Break minutes are already subtracted here. For example, "450" worked with "30" in
            /// TotalMinutesBreak means 480 minutes between check-in and check-out when there were
            /// no other gaps.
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
            /// Marks whether the employee's shift was verified, as boolean text. It is kept apart
            /// from WorkOrderVerified, which is a separate flag.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("Boolean - This indicates if the request has been verified ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String EmployeeVerified { get; set; }

            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("String - This is the full name of the user that verified the request ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String VerifiedName { get; set; }
            /// <summary>
            /// The vendor sends UTC, while the ZalreRo note says it is converted to EST.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("Converted from UTC to EST ")]
            [VendorComments("String - this will be the verification date time. It will be sent in UTC and structured as “YYYY-MM-DD HH24:MI:SS” ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String VerifiedTime { get; set; }
            /// <summary>
            /// Lets a caller match each record back to one of the dates sent in
            /// GetWoEmployeeShiftHoursWorkedRequest.ShiftDate.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("Expected Shift Date")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String ShiftDate { get; set; }
            /// <summary>
            /// Neither note describes this flag's format. Treat it as text and check what the
            /// vendor sends before parsing it.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String WorkOrderVerified { get; set; }
            /// <summary>
            /// Per the ZalreRo note, this has a value only on the first record. With three records
            /// returned, index 1 and index 2 leave it empty, and this holds for every Repeat and
            /// Employee field below. Its vendor node is "comment", unlike the empty node names
            /// around it.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("String - OPTIONAL - Any comments entered by the user")]
            [VendorRequired(" ")]
            [VendorNode("comment")]
            public String RepeatWoComment { get; set; }
            /// <summary>
            /// Per the vendor note, this is a UTC date shaped YYYY-MM-DD. Join it with RepeatWoTime
            /// to get the repeat order's UTC start, and convert the result only after joining.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("String - OPTIONAL - If the order is to be repeated this is the date of the order in UTC in the format of YYYY-MM-DD")]
            [VendorRequired(" ")]
            [VendorNode("date")]
            public String RepeatWoDate { get; set; }
            /// <summary>
            /// Per the vendor note, this is a UTC time shaped hours and minutes on a 24-hour clock.
            /// It is read together with RepeatWoDate.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" This will only have a value for the first returned request in the list")]
            [VendorComments("String - OPTIONAL - If the order is to be repeated this is the time of the order in UTC in the format of HH24:MM")]
            [VendorRequired(" ")]
            [VendorNode("time")]
            public String RepeatWoTime { get; set; }
            /// <summary>
            /// Holds a worker count as text, for example "3". Parse it to int before any
            /// arithmetic.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("Integer - OPTIONAL - If the order is to be repeated this is the number of workers requested")]
            [VendorRequired(" ")]
            [VendorNode("worker_cnt")]
            public String RepeatWoWorkersRequested { get; set; }
            /// <summary>
            /// Set only on the first record, like the repeat-order fields. Neither note gives its
            /// format.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String EmployeeWorkInjury { get; set; }
            /// <summary>
            /// Set only on the first record. It is kept apart from RepeatWoComment, which is the
            /// vendor's "comment" node.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String EmployeeComments { get; set; }
            /// <summary>
            /// May be absent when no check-in exists.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will contain the check in date time if one exists. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckInTime { get; set; }
            /// <summary>
            /// May be absent when no check-out exists.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("this will contain the checkout date time if one exists.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String CheckOutTime { get; set; }
            /// <summary>
            /// A missing value arrives as "0", so a genuine zero latitude cannot be told apart from
            /// one that was not supplied.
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
            /// Identifies the verifier whose full name is in VerifiedName.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("This the unique ID of the user that verified the request")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String VerifiedUserId { get; set; }
            /// <summary>
            /// Holds breaks as plain strings. Structured break data lives in
            /// GetWoPositionBreakShiftDetailsResponse.Break.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments("")]
            [VendorComments("This will be a list of all of the breaks that were taken by the worker as well as if one was manually entered into the system during verification to override the breaks.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public List<String> BreakTimeList { get; set; }
        }

        
    }
}
