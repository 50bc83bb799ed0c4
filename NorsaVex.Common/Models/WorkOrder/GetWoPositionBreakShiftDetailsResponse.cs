/*
 * Defines the reply to a break-details lookup: a list of breaks, each with its type, start and end
 * times, start and end coordinates and its length in minutes. Unlike the shift replies, every
 * property names a snake_case vendor node, such as break_list or break_start_datetime, that it
 * corresponds to. All values are strings.
 */
using System;
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    /// <summary>
    /// Adds one property, BreakList, to BaseResponse. It is null until it is assigned.
    /// </summary>
    public class GetWoPositionBreakShiftDetailsResponse : BaseResponse
    {
        /// <summary>
        /// The vendor note says the list includes breaks the worker took and any override entered
        /// during verification, so one position can have more than one entry for the same period.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(" ")]
        [VendorComments("This will be a list of all of the breaks that were taken by the worker as well as if one was manually entered into the system during verification to override the breaks.  Each break will be a dictionary strcutured as follows: ")]
        [VendorRequired(" ")]
        [VendorNode("break_list")]
        public List<Break> BreakList { get; set; }

        /// <summary>
        /// Records one break for the position named in WoPositionId.
        /// </summary>
        public class Break : MultiResponse
        {
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("")]
            public String WoPositionId { get; set; }
            /// <summary>
            /// Holds one of the three type codes in the vendor note, as text. For example, "2"
            /// marks a verifier override, which the list carries alongside worker-entered ("1") or
            /// system-created ("3") entries.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("Integer - this represents what type of break this is -the possible values are:\n●\t1 = Worker Entered Break Entry\n●\t2 = Verifier overriding Break Entry\n●\t3 = System created Break Entry\r\n ")]
            [VendorRequired(" ")]
            [VendorNode("break_type")]
            public String BreakType { get; set; }
            /// <summary>
            /// This UTC value is shaped "YYYY-MM-DD HH24:MI:SS". It can be read with
            /// DateTime.ParseExact using "yyyy-MM-dd HH:mm:ss" and DateTimeStyles.AssumeUniversal
            /// so that it is not taken as local time.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("this will contain the break start date time.  It will be sent in UTC and structured as “YYYY-MM-DD HH24:MI:SS” ")]
            [VendorRequired(" ")]
            [VendorNode("break_start_datetime")]
            public String BreakStartTime { get; set; }
            /// <summary>
            /// A missing latitude arrives as "0".
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("this will contain the latitude of the worker at break start (it will be 0 if no latitude was supplied) ")]
            [VendorRequired(" ")]
            [VendorNode("break_start_lat")]
            public String BreakStartLatitude { get; set; }
            /// <summary>
            /// A missing longitude arrives as "0".
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("- this will contain the longitude of the worker at break start (it will be 0 if no longitude was supplied) ")]
            [VendorRequired(" ")]
            [VendorNode("break_start_lon")]
            public String BreakStartLongitude { get; set; }
            /// <summary>
            /// Uses the same UTC format as BreakStartTime.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("- this will contain the break end date time.  It will be sent in UTC and structured as “YYYY-MM-DD HH24:MI:SS”")]
            [VendorRequired(" ")]
            [VendorNode("break_end_datetime")]
            public String BreakEndTime { get; set; }
            /// <summary>
            /// A missing latitude arrives as "0".
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("this will contain the latitude of the worker at break end (it will be 0 if no latitude was supplied) ")]
            [VendorRequired(" ")]
            [VendorNode("break_end_lat")]
            public String BreakEndLatitude { get; set; }
            /// <summary>
            /// Neither note describes a missing-value rule for this field.
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments(" ")]
            [VendorRequired(" ")]
            [VendorNode("break_end_lon")]
            public String BreakEndLongitude { get; set; }
            /// <summary>
            /// Holds this single break's length as text. A break from 12:00:00 to 12:30:00 UTC
            /// would read "30".
            /// </summary>
            [ResponseType()]
            [ZalreRoComments(" ")]
            [VendorComments("this will be the total number of minutes the worker was on this break for. ")]
            [VendorRequired(" ")]
            [VendorNode("break_time")]
            public String TotalMinutesBreak { get; set; }
        }

        
    }
}
