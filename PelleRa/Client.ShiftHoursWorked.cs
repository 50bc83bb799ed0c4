/*
 * Builds a shift hours worked report for work order employees. For each requested shift date it
 * widens the shift's UTC window by an hour on each side and looks up each employee's sessions with
 * a PIN/Badge filter. It keeps the session whose job id and instance come from that employee's
 * position id, then fetches time and pay details for each matched request id. Failures at the
 * position, session or time/pay step add "F" entries, and successful time/pay lookups add "S"
 * entries, all to one shared list. Work order verification and repeat order details come from the
 * last time/pay response and go only onto the first entry.
 */
using NorsaVex.Common;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.WorkOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RestAPI;
using NorsaVex.Common.Interfaces;
using Newtonsoft.Json;

using GetJobOrderTimePayRequest = PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayRequest;
using GetJobOrderTimePayResponse = PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayResponse;
using GetJobOrderTimePayCustomData = PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayCustomData;

using RestAPI.Models;
using TimeZoneConverter;
using PelleRa.Models.GetSessions;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// The input and its ShiftDate list must be non-null. The input is dereferenced directly,
        /// and a foreach over a null list throws.
        /// </summary>
        public GetWoEmployeeShiftHoursWorkedResponse GetWoEmployeeShiftHoursWorked(GetWoEmployeeShiftHoursWorkedRequest input) => APIMethodWrapper(input, () =>
        {
            // Collects entries from every shift date, so one call can return results for several
            // dates and positions together.
            var requestList = new List<GetWoEmployeeShiftHoursWorkedResponse.Request>();
            // Starts with no DeserializedResponse. That null is later used to tell whether any
            // time/pay call or synthetic response has happened yet, across all dates.
            var sessionsResponse2 = new DeserializedWebResponse<GetJobOrderTimePayResponse>();

            // Takes a snapshot of the employee ids before GetWorkOrderEmployeeList receives the
            // list, so the request keeps the caller's values whatever that call does with it.
            var copyOfInputVendorEmployeeId = new List<string>();
            if (input.VendorEmployeeId != null &&
                input.VendorEmployeeId.Count > 0)
            {
                copyOfInputVendorEmployeeId.AddRange(input.VendorEmployeeId);
            }
            // Returns the positions together with the employees matched to each one; the loops
            // below walk this structure.
            var workOrderPositionList = GetWorkOrderEmployeeList(input?.VendorEmployeeId);
            // From here on VendorEmployeeId is the snapshot, or an empty list when the caller sent
            // none. The final SetResponse call joins this list.
            input.VendorEmployeeId = copyOfInputVendorEmployeeId;

            foreach (var dateInput in input?.ShiftDate)
            {
                // The pair's Key is the shift start and its Value is the shift end, both in UTC.
                var utcDateResponse = GetUTCStartEndDate(dateInput, input?.ShiftStartTime, input?.ShiftDuration);

                var stratTime = utcDateResponse.Key;
                var endtime = utcDateResponse.Value;

                //Extend time range in request
                stratTime = stratTime.AddHours(-1);
                // A shift of 08:00 to 16:00 UTC is searched from 07:00 to 17:00, so check-ins a
                // little early or check-outs a little late still match.
                endtime = endtime.AddHours(1);

                if (input.VendorEmployeeId != null)
                {
                    var jobRequests = new List<object>();

                    // Resets for each date. It advances once per employee across all positions, so
                    // employees are counted in the same flattened order every time.
                    var iEmployee = 0;
                    for (var i = 0; i < workOrderPositionList.Count; i++)
                    {
                        var workOrderPosition = workOrderPositionList[i];

                        // A position with no matched employees adds one "F" entry per date, with
                        // every other field blanked, and does not advance iEmployee.
                        if (workOrderPosition.VendorEmployeeList == null ||
                            workOrderPosition.VendorEmployeeList.Count == 0)
                        {
                            var requestError = new GetWoEmployeeShiftHoursWorkedResponse.Request();
                            requestError.ErrorDescription = $"Work Order Position ID '{workOrderPosition.VendorWorkOrderPositionId}' must have at least one matching employee in the request";
                            requestError.ResponseCode = "F";
                            requestError.WoPositionId = workOrderPosition.VendorWorkOrderPositionId;
                            requestError.ShiftDate = dateInput;
                            
                            requestError.RequestId = "";
                            requestError.Status = "";
                            requestError.TotalMinutesWorked = "";
                            requestError.TotalMinutesBreak = "";
                            requestError.EmployeeVerified = "";
                            requestError.VerifiedTime = "";
                            requestError.VerifiedName = "";
                            requestError.EmployeeID = "";

                            requestList.Add(requestError);

                            continue;
                        }

                        foreach (var empId in workOrderPosition.VendorEmployeeList)
                        {

                            // VendorWoPositionId must run parallel to the flattened employee
                            // lists. With positions A [e1, e2] and B [e3], indexes 0, 1 and 2 are
                            // used in turn. Too few entries throw an out-of-range exception.
                            var woPositionId = input.VendorWoPositionId[iEmployee++];


                            // Dates are sent as year, month and day, a space, then 24-hour hour
                            // and minute, without separators. The single filter looks the employee
                            // up by the value GetSecondaryID gives for the id.
                            var request = new GetSessionsRequest()
                            {
                                start_date = stratTime.ToString("yyyyMMdd HHmm"),
                                end_date = endtime.ToString("yyyyMMdd HHmm"),
                                system_filters = new List<GetSessionsRequest.SystemFilter>()
                          {
                              new GetSessionsRequest.SystemFilter()
                              {
                                  type = 1, //Set filter to PIN/Badge
                                  options = new List<string>()
                                  {
                                      // Set option
                                      GetSecondaryID(empId)
                                  }
                              }
                          }
                            };

                            // Makes one sessions call per employee per date, using the token from
                            // the shared login response.
                            var jobRequestDwr = api.GetSessions(loginResponse?.token, request);

                            // Throwing here abandons the whole method, including entries already
                            // gathered for other employees or dates.
                            if (jobRequestDwr?.DeserializedResponse == null)
                            {
                                throw new Exception("Unable to get shift id");
                            }

                            // An employee whose sessions hold no entry with this position's job id
                            // and instance gets an "F" entry naming both. Unlike the position
                            // error, the other fields are not blanked.
                            if (jobRequestDwr?.DeserializedResponse?.request_list == null ||
                                jobRequestDwr?.DeserializedResponse?.request_list?.FirstOrDefault(x =>
                                    x.job_id == GetJobID(woPositionId) &&
                                    x.job_instance == GetJobInstance(woPositionId)) == null)
                            {
                                var requestError = new GetWoEmployeeShiftHoursWorkedResponse.Request();
                                requestError.ErrorDescription = $"Unable to find specified shift for WoPositionID {workOrderPosition.VendorWorkOrderPositionId} for employee {empId}";
                                requestError.ResponseCode = "F";
                                requestError.WoPositionId = workOrderPosition.VendorWorkOrderPositionId;
                                requestError.ShiftDate = dateInput;
                                requestError.EmployeeID = empId;

                                requestList.Add(requestError);

                                continue;
                            }

                            // Repeats the same match to pick the first matching session. Because
                            // of the check above, a match exists here.
                            var shiftFromSessionList = jobRequestDwr?.DeserializedResponse?.request_list?.FirstOrDefault(x =>
                                    x.job_id == GetJobID(woPositionId) &&
                                    x.job_instance == GetJobInstance(woPositionId));

                            // A missing request_id leaves RequestID null, and ParseInt later
                            // receives that null.
                            var shiftId = shiftFromSessionList?.request_id.HasValue == true ? shiftFromSessionList?.request_id.Value.ToString() : null;

                            // The anonymous object keeps the position, the employee and the
                            // request id together until the time/pay calls, which happen after
                            // every position has been walked.
                            jobRequests.Add(new
                            {
                                VendorWorkOrderPositionId = workOrderPosition.VendorWorkOrderPositionId,
                                VendorEmployeeId = empId,
                                RequestID = shiftId
                            });
                        }

                    }

                    // When every position failed or nothing matched, and no earlier date got a
                    // time/pay response, a synthetic success response is built. SetResponse then
                    // still returns the per-position error entries instead of failing the whole call.
                    if ((jobRequests == null ||
                        jobRequests.Count == 0) && sessionsResponse2?.DeserializedResponse == null)
                    {
                        sessionsResponse2 = new DeserializedWebResponse<GetJobOrderTimePayResponse>()
                        {
                            DeserializedResponse = new GetJobOrderTimePayResponse()
                            {
                                success = true //Send response even though no shifts will be returned
                            }
                        };
                    }
                    else
                    {
                        // The list holds anonymous objects, so dynamic is used to read their
                        // properties at runtime.
                        foreach (dynamic jobRequest in jobRequests)
                        {
                            var pay = new GetJobOrderTimePayRequest();
                            pay.request_id = ParseInt(jobRequest.RequestID);

                            // sessionsResponse2 is overwritten on every call. The order_info used
                            // after the loops (verification and repeat data) comes from the last
                            // call made.
                            sessionsResponse2 = api.GetJobOrderTimePay(loginResponse?.token, pay);

                            // A non-blank error text adds an "F" entry with blank fields. The
                            // response object still replaces sessionsResponse2, so later
                            // order_info reads come from that failed call.
                            var dwrErr = GetErrorsFromWebResponse(sessionsResponse2, "GetWoEmployeeShiftHoursWorked", "");
                            if (dwrErr != null && !string.IsNullOrWhiteSpace(dwrErr))
                            {
                                var badRequest = new GetWoEmployeeShiftHoursWorkedResponse.Request()
                                {
                                    WoPositionId = jobRequest.VendorWorkOrderPositionId,

                                    RequestId = $"",
                                    Status = $"",
                                    EmployeeID = $"",
                                    TotalMinutesWorked = $"",

                                    TotalMinutesBreak = $"",
                                    EmployeeVerified = $"",
                                    VerifiedTime = $"",
                                    VerifiedName = $"",

                                    ErrorDescription = dwrErr,
                                    ShiftDate = dateInput,
                                    ResponseCode = "F"
                                };

                                requestList.Add(badRequest);
                            }
                            else if(sessionsResponse2?.DeserializedResponse?.request_list?.Count > 0)
                            {
                                // Only the first time/pay record is reported for each request id;
                                // an empty list adds nothing.
                                var request = sessionsResponse2?.DeserializedResponse?.request_list?.First();

                                // Times go through GetTimeZoneTime. Break times are sorted by
                                // start, then end, and each is adjusted against the check-in time.
                                // A missing break list gives an empty list and an empty total.
                                requestList.Add(new GetWoEmployeeShiftHoursWorkedResponse.Request()
                                {
                                    WoPositionId = $"{jobRequest.VendorWorkOrderPositionId}",

                                    RequestId = $"{request.request_id}",
                                    Status = $"{request.request_status}",
                                    EmployeeID = $"{jobRequest.VendorEmployeeId}",
                                    CheckInLat = $"{request.checkin_lat}",
                                    CheckInLon = $"{request.checkin_lon}",
                                    CheckOutLat = $"{request.checkout_lat}",
                                    CheckOutLon = $"{request.checkout_lon}",
                                    CheckInTime = $"{GetTimeZoneTime(request.checkin_datetime)}",
                                    CheckOutTime = $"{GetTimeZoneTime(request.checkout_datetime)}",
                                    TotalMinutesWorked = $"{request.request_total_time}",

                                    BreakTimeList = request?.break_list?.OrderBy(x => x.break_start_datetime).ThenBy(x => x.break_end_datetime).Select(x => GetAdjustedMealBreakTime(request.checkin_datetime, x)).ToList() ?? new List<string>(),
                                    TotalMinutesBreak = GetTotalMinutesBreak(request?.break_list) ?? "",
                                    EmployeeVerified = $"{request.verified}",
                                    VerifiedTime = $"{GetTimeZoneTime(request.verified_datetime)}",
                                    VerifiedName = $"{request.verifier_name}",
                                    VerifiedUserId = $"{request.verified_user_id}",
                                    ErrorDescription = "",
                                    ShiftDate = dateInput,
                                    ResponseCode = "S"
                                });
                            }
                        }
                    }
                }
            }

            // Post-processing only happens when at least one time/pay lookup succeeded. Otherwise
            // the list is returned as gathered.
            if (requestList.Count > 0)
            {
                if (requestList.Any(x => x.ResponseCode == "S"))
                {
                    // Reads the first entry before the reordering below. A blank value counts as
                    // false, and text other than true or false makes bool.Parse throw.
                    var actualWorkOrderVerified = !string.IsNullOrWhiteSpace(requestList[0].WorkOrderVerified)
                                               ? bool.Parse(requestList[0].WorkOrderVerified)
                                               : false;
                    // Becomes true if the first entry already said so or the last time/pay
                    // response marks the order verified.
                    actualWorkOrderVerified = actualWorkOrderVerified ||
                                              (sessionsResponse2?.DeserializedResponse?.order_info?.verified ?? false);

                    // OrderByDescending is stable, so [F, S1, F, S2] becomes [S1, S2, F, F]. The
                    // entry that receives the order-level fields is therefore a success.
                    requestList = requestList.OrderByDescending(x => x.ResponseCode == "S")?.ToList();

                    requestList[0].WorkOrderVerified = $"{actualWorkOrderVerified}";

                    // Without repeat_data, the custom_data's own comment, date, time and worker
                    // count describe the repeat order.
                    if (sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data == null)
                    {
                        requestList[0].RepeatWoComment = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.comment;
                        requestList[0].RepeatWoDate = GetRepeatWoDate(sessionsResponse2?.DeserializedResponse?.order_info?.custom_data);
                        requestList[0].RepeatWoTime = GetRepeatWoTime(sessionsResponse2?.DeserializedResponse?.order_info?.custom_data);
                        requestList[0].RepeatWoWorkersRequested = sessionsResponse2?.DeserializedResponse?.order_info?.custom_data?.worker_cnt?.ToString();
                    }
                    else
                    {
                        // Copies repeat_data into a custom data object, because GetRepeatWoDate
                        // and GetRepeatWoTime read that shape.
                        var gjotpcd = new GetJobOrderTimePayCustomData()
                        {
                            comment = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.comment,
                            date = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.date,
                            repeat_order = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.repeat_order ?? false,
                            time = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.time,
                            worker_cnt = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.worker_cnt
                        };

                        requestList[0].RepeatWoComment = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.comment;
                        requestList[0].RepeatWoDate = GetRepeatWoDate(gjotpcd);
                        requestList[0].RepeatWoTime = GetRepeatWoTime(gjotpcd);
                        requestList[0].RepeatWoWorkersRequested = sessionsResponse2.DeserializedResponse?.order_info?.custom_data?.repeat_data.worker_cnt.ToString();
                    }

                    // These two fixed values are set only on the first entry, like the other
                    // order-level fields.
                    requestList[0].EmployeeWorkInjury = "N";
                    requestList[0].EmployeeComments = "";
                }
            }

            // The last time/pay response, or the synthetic one, goes in with the list. The joined
            // ids, such as "E1,E2", are passed with the method name, and an empty string is passed
            // when no ids were sent.
            return SetResponse<GetWoEmployeeShiftHoursWorkedResponse, GetJobOrderTimePayResponse>(sessionsResponse2, () =>
            {
                return new GetWoEmployeeShiftHoursWorkedResponse()
                {
                    RequestList = requestList ?? new List<GetWoEmployeeShiftHoursWorkedResponse.Request>()
                };
            }, nameof(GetWoEmployeeShiftHoursWorked), string.Join(",", input.VendorEmployeeId));
        }, "GetWoEmployeeShiftHoursWorked");
    }
}
