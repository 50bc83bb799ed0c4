/*
 * Returns shift request details as RequestList, with one Request per entry, each built on
 * MultiResponse. Every field is a string or a string list, including those the vendor notes call
 * integers or booleans. Numbers, flags and timestamps therefore arrive as text, and the consumer
 * must parse them. Several fields are noted as filled only on the first request in the list, so
 * later entries should be expected to leave them empty.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class GetWoEmployeeShiftDetailsbyRequestIdResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<Request> RequestList { get; set; }

        /// <summary>
        /// This type is nested, so outside this class it is written
        /// GetWoEmployeeShiftDetailsbyRequestIdResponse.Request.
        /// </summary>
        public class Request : MultiResponse
        {
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string WoPositionId { get; set; }

            /// <summary>
            /// The vendor describes RequestId as an integer, but it is held as a string. A value
            /// such as "42" must be parsed before numeric comparison, and stray spaces or leading
            /// zeros would survive as text.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("- Integer - this is the internal ID of the shift to retrieve. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string RequestId { get; set; }

            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string EmployeeID { get; set; }

            /// <summary>
            /// Status holds one of the vendor's listed codes as text, for example "7" for Canceled.
            /// Compare it after converting to an integer, because as strings "07" and "7" would not
            /// match.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("Integer - this represents the current status of the request in the system.  The possible values are:\r\n●\t1 = Active\r\n●\t2 = Committed\r\n●\t3 = Pending\r\n●\t4 = Open\r\n●\t5 = Completed\r\n●\t6 = Denied\r\n●\t7 = Canceled\r\n●\t8 - Interest\r\n●\t9 - Waiting for Decision (Interest)\r\n  ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string Status { get; set; }

            /// <summary>
            /// Per the vendor note, break minutes are already subtracted here. With 480 minutes on
            /// site and a 30-minute break, this reads 450, so subtracting TotalMinutesBreak again
            /// would count the break twice.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("Integer - this will contain the total number of minutes worked.  If breaks were taken they will have been subtracted from this time already. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string TotalMinutesWorked { get; set; }

            /// <summary>
            /// BreakTimeList below lists the individual breaks, including a manually entered
            /// override when one was added during verification.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("This is calculated from the break in break out times for the request ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string TotalMinutesBreak { get; set; }

            /// <summary>
            /// The vendor calls EmployeeVerified a boolean, but here it is a string, so it has to
            /// be parsed or compared as text. A non-empty value such as "false" still counts as a
            /// value.
            /// </summary>
            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("Boolean - This indicates if the request has been verified ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string EmployeeVerified { get; set; }

            [ResponseType]
            [ZalreRoComments(" ")]
            [VendorComments("String - This is the full name of the user that verified the request ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string VerifiedName { get; set; }

            /// <summary>
            /// Per the vendor it arrives in UTC as "YYYY-MM-DD HH24:MI:SS", while the ZalreRo note
            /// says it is converted to EST. Always check which form a value holds before shifting
            /// it again.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("Converted from UTC to EST ")]
            [VendorComments("String - this will be the verification date time. It will be sent in UTC and structured as “YYYY-MM-DD HH24:MI:SS” ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string VerifiedTime { get; set; }

            /// <summary>
            /// ShiftDate is the expected date of the shift, unlike CheckInTime and CheckOutTime,
            /// which record actual events.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("Expected Shift Date")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string ShiftDate { get; set; }

            /// <summary>
            /// WorkOrderVerified has empty notes on both sides, so nothing here describes its
            /// format.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string WorkOrderVerified { get; set; }

            /// <summary>
            /// RepeatWoComment, the three Repeat fields after it, EmployeeWorkInjury and
            /// EmployeeComments are all noted as filled only for the first request in the list.
            /// Reading them from later entries should be expected to give nothing.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("String - OPTIONAL - Any comments entered by the user")]
            [VendorRequired(" ")]
            [VendorNode("comment")]
            public string RepeatWoComment { get; set; }

            /// <summary>
            /// Date and time come as separate strings, both in UTC, as YYYY-MM-DD and HH24:MM.
            /// Shift them together when converting zones, because 23:30 UTC is 01:30 on the
            /// following day at UTC+2.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("String - OPTIONAL - If the order is to be repeated this is the date of the order in UTC in the format of YYYY-MM-DD")]
            [VendorRequired(" ")]
            [VendorNode("date")]
            public string RepeatWoDate { get; set; }

            [ResponseType]
            [ZalreRoComments(" This will only have a value for the first returned request in the list")]
            [VendorComments("String - OPTIONAL - If the order is to be repeated this is the time of the order in UTC in the format of HH24:MM")]
            [VendorRequired(" ")]
            [VendorNode("time")]
            public string RepeatWoTime { get; set; }

            /// <summary>
            /// The vendor calls this count an integer, but it is stored as text, and the count is
            /// optional.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("Integer - OPTIONAL - If the order is to be repeated this is the number of workers requested")]
            [VendorRequired(" ")]
            [VendorNode("worker_cnt")]
            public string RepeatWoWorkersRequested { get; set; }

            [ResponseType]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string EmployeeWorkInjury { get; set; }

            [ResponseType]
            [ZalreRoComments("This will only have a value for the first returned request in the list ")]
            [VendorComments("")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string EmployeeComments { get; set; }

            /// <summary>
            /// CheckInTime and CheckOutTime have a value only when the event happened, so an empty
            /// value means no check-in or check-out was recorded.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("this will contain the check in date time if one exists. ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string CheckInTime { get; set; }

            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("this will contain the checkout date time if one exists.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string CheckOutTime { get; set; }

            /// <summary>
            /// Per the vendor notes, a coordinate of 0 means none was supplied. A real position at
            /// latitude or longitude 0 can't be told apart from a missing one, so treat a 0 pair as
            /// no location.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("- this will contain the latitude of the worker at checkin (it will be 0 if no latitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string CheckInLat { get; set; }

            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("this will contain the longitude of the worker at checkin (it will be 0 if no longitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string CheckInLon { get; set; }

            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("- this will contain the latitude of the worker at checkout (it will be 0 if no latitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string CheckOutLat { get; set; }

            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("this will contain the longitude of the worker at checkout (it will be 0 if no longitude was supplied)")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string CheckOutLon { get; set; }

            /// <summary>
            /// VerifiedUserId is described as a unique id, whereas VerifiedName is a free-text full
            /// name. Use VerifiedUserId when matching the verifying user.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("This the unique ID of the user that verified the request")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public string VerifiedUserId { get; set; }

            /// <summary>
            /// Each break is a plain string, and this type does not fix the format of those
            /// strings.
            /// </summary>
            [ResponseType]
            [ZalreRoComments("")]
            [VendorComments("This will be a list of all of the breaks that were taken by the worker as well as if one was manually entered into the system during verification to override the breaks.")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public List<string> BreakTimeList { get; set; }

        }
    }
}
