/*
 * Looks up one shift's time and pay details by its request id through the job order time-pay API
 * and maps them into a single work-order response entry. The API result, or an empty response if
 * the call throws, goes through an error check. An error yields one entry with code "F"; otherwise
 * the first element of request_list becomes an entry with converted times and code "S". Only when
 * a success entry exists are order-level verification and repeat-order fields copied onto it. The
 * list is then passed to SetResponse, and the whole body runs inside APIMethodWrapper under one
 * operation name.
 */
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.WorkOrder;
using Newtonsoft.Json;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelleRa.Models.GetSessions;
using PelleRa.Models.GetJobOrderTimePay;
using Newtonsoft.Json.Linq;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// Logger for exceptions caught in this class; here it records a failed time-pay API call.
        /// </summary>
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Client));

        #region Work Order

        public GetWoEmployeeShiftDetailsbyRequestIdResponse GetWoEmployeeShiftDetailsbyRequestId(GetWoEmployeeShiftDetailsbyRequestIdRequest input) => APIMethodWrapper(input, () =>
        {
            var requestList = new List<GetWoEmployeeShiftDetailsbyRequestIdResponse.Request>();
            // Starts as an empty response so that, if the API call throws, the error check and
            // SetResponse below still receive an object instead of null.
            DeserializedWebResponse<GetJobOrderTimePayResponse> jobOrderTimePayWebResponse = new DeserializedWebResponse<GetJobOrderTimePayResponse>();

            try
            {
                GetJobOrderTimePayRequest getJobOrderTimePayRequest = new GetJobOrderTimePayRequest
                {
                    request_id = ParseInt(input.ShiftRequestId)
                };

                // With no login response the token passed is null, because of the null-conditional
                // access.
                jobOrderTimePayWebResponse = this.api.GetJobOrderTimePay(loginResponse?.token, getJobOrderTimePayRequest);
            }
            catch (Exception ex)
            {
                // The exception is only logged, and execution continues with the empty response
                // built above.
                this.log.Error(ex.ToString());
            }

            var errorMessage = GetErrorsFromWebResponse<GetJobOrderTimePayResponse>(jobOrderTimePayWebResponse, "GetWoEmployeeShiftDetailsbyRequestId", "");
            // Any non-blank error text produces a failure entry, and the success mapping below is
            // skipped.
            if (errorMessage != null && string.IsNullOrWhiteSpace(errorMessage) == false)
            {
                // The failure entry keeps the caller's request id, leaves the detail fields empty
                // and sets ResponseCode to "F".
                requestList.Add(new GetWoEmployeeShiftDetailsbyRequestIdResponse.Request()
                {
                    WoPositionId = string.Empty,
                    RequestId = input.ShiftRequestId,
                    Status = string.Empty,
                    TotalMinutesWorked = string.Empty,
                    TotalMinutesBreak = string.Empty,
                    EmployeeVerified = string.Empty,
                    VerifiedTime = string.Empty,
                    VerifiedName = string.Empty,
                    EmployeeID = string.Empty,
                    ErrorDescription = errorMessage,
                    ShiftDate = "",
                    ResponseCode = "F"
                });
            }
            else if (jobOrderTimePayWebResponse?.DeserializedResponse?.request_list != null)
            {
                // request_list will always have 1 request as we are passing request_id for the request
                var request = jobOrderTimePayWebResponse.DeserializedResponse.request_list.First();
                // The shift date is the converted planned check-in text up to its first space, so
                // a value shaped like "D T" becomes "D".
                var shiftDate = GetTimeZoneTime(request.planned_checkin, string.Empty);
                shiftDate = shiftDate.Substring(0, shiftDate.IndexOf(' '));

                // Breaks are sorted by start and then end, and each becomes "start#end#minutes"
                // with a null break_time written as 0; a 15-minute break gives "S#E#15". A null
                // break_list gives an empty list.
                requestList.Add(new GetWoEmployeeShiftDetailsbyRequestIdResponse.Request()
                {
                    WoPositionId = string.Empty,
                    RequestId = request.request_id?.ToString() ?? string.Empty,
                    Status = request.request_status?.ToString() ?? string.Empty,
                    EmployeeID = "",
                    CheckInLat = request.checkin_lat?.ToString() ?? string.Empty,
                    CheckInLon = request.checkin_lon?.ToString() ?? string.Empty,
                    CheckOutLat = request.checkout_lat?.ToString() ?? string.Empty,
                    CheckOutLon = request.checkout_lon?.ToString() ?? string.Empty,
                    CheckInTime = GetTimeZoneTime(request.checkin_datetime, string.Empty) ?? string.Empty,
                    CheckOutTime = GetTimeZoneTime(request.checkout_datetime, string.Empty) ?? string.Empty,

                    BreakTimeList = request.break_list?.OrderBy(x => x.break_start_datetime).ThenBy(x => x.break_end_datetime)?.Select(x => string.Format("{0}#{1}#{2}", GetTimeZoneTime(x.break_start_datetime, string.Empty) ?? string.Empty, GetTimeZoneTime(x.break_end_datetime, string.Empty) ?? string.Empty, x.break_time ?? 0))?.ToList() ?? new List<string>(),
                    TotalMinutesWorked = request.request_total_time?.ToString() ?? string.Empty,
                    TotalMinutesBreak = GetTotalMinutesBreak(request.break_list) ?? string.Empty,
                    EmployeeVerified = request.verified?.ToString() ?? string.Empty,
                    VerifiedTime = GetTimeZoneTime(request.verified_datetime, string.Empty) ?? string.Empty,
                    VerifiedName = request.verifier_name ?? "",
                    VerifiedUserId = request.verified_user_id?.ToString() ?? string.Empty,
                    ResponseCode = "S",
                    ErrorDescription = "",
                    ShiftDate = shiftDate ?? ""
                });
            }
            
            // Order-level fields are added only after a successful lookup; a failure entry is
            // returned without them.
            if (requestList.Count > 0 && requestList.Any(x => x.ResponseCode == "S"))
            {
                // Verified if entry 0 already holds text that parses as true, or if
                // order_info.verified is true; a missing order_info counts as false. bool.Parse
                // throws on text other than "True" or "False".
                var workOrderVerified = (!string.IsNullOrWhiteSpace(requestList[0].WorkOrderVerified) ? bool.Parse(requestList[0].WorkOrderVerified) : false) || (jobOrderTimePayWebResponse?.DeserializedResponse?.order_info?.verified ?? false);
                // Sorting descending on the boolean puts success entries before failure entries,
                // so index 0 is always the success entry that receives the fields below.
                requestList = requestList.OrderByDescending(x => x.ResponseCode == "S").ToList();
                // Stored as "True" or "False" through bool.ToString.
                requestList[0].WorkOrderVerified = workOrderVerified.ToString();

                // Without repeat_data, the repeat-order fields are read directly from custom_data.
                // Otherwise the values come from repeat_data.
                if (jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data == null)
                {
                    requestList[0].RepeatWoComment = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.comment;
                    requestList[0].RepeatWoDate = GetRepeatWoDate(jobOrderTimePayWebResponse?.DeserializedResponse?.order_info?.custom_data);
                    requestList[0].RepeatWoTime = GetRepeatWoTime(jobOrderTimePayWebResponse?.DeserializedResponse?.order_info?.custom_data);
                    requestList[0].RepeatWoWorkersRequested = jobOrderTimePayWebResponse?.DeserializedResponse?.order_info?.custom_data?.worker_cnt?.ToString();
                }
                else
                {
                    // Copies repeat_data into a custom-data object so the same GetRepeatWoDate and
                    // GetRepeatWoTime helpers can read it; a missing repeat_order becomes false.
                    var customData = new GetJobOrderTimePayCustomData
                    {
                        comment = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.comment,
                        date = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.date,
                        repeat_order = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.repeat_order ?? false,
                        time = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.time,
                        worker_cnt = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.worker_cnt
                    };

                    requestList[0].RepeatWoComment = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.comment;
                    requestList[0].RepeatWoDate = GetRepeatWoDate(customData);
                    requestList[0].RepeatWoTime = GetRepeatWoTime(customData);
                    requestList[0].RepeatWoWorkersRequested = jobOrderTimePayWebResponse.DeserializedResponse?.order_info?.custom_data?.repeat_data.worker_cnt.ToString();
                }

                // No injury data comes from this API, so the injury flag is fixed to "N" and the
                // comments are left empty.
                requestList[0].EmployeeWorkInjury = "N";
                requestList[0].EmployeeComments = "";
            }

            // SetResponse gets the raw web response and a factory for the mapped result.
            // string.Join over the single id string returns just that id.
            return SetResponse<GetWoEmployeeShiftDetailsbyRequestIdResponse, GetJobOrderTimePayResponse>
                (jobOrderTimePayWebResponse,
                () => new GetWoEmployeeShiftDetailsbyRequestIdResponse
                {
                    RequestList = requestList ?? new List<GetWoEmployeeShiftDetailsbyRequestIdResponse.Request>()
                }, "GetWoEmployeeShiftDetailsbyRequestId", string.Join(",", input.ShiftRequestId));
        }, "GetWoEmployeeShiftDetailsbyRequestId");

        #endregion
    }
}
