/*
 * Builds shift detail rows for work order positions and their employees by calling the vendor API
 * in two stages for each requested shift date. First it looks up each employee's sessions in a UTC
 * time window and picks the session whose job ID and job instance come from the matching work
 * order position ID. Then it fetches time and pay data for each found request ID and maps the
 * first returned entry into a row marked "S". Positions without employees, sessions that cannot be
 * matched and calls that return errors each add a row marked "F" with an error description. The
 * calls rely on the shared `api` client and the token held in `loginResponse`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.WorkOrder;
using PelleRa.Models;
using RestAPI.Models;
using RestAPI;
using PelleRa.Models.GetJobOrderTimePay;
using System.Reflection.Emit;
using PelleRa.Models.GetSessions;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data;
using TimeZoneConverter;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// The body runs as a lambda passed to APIMethodWrapper along with the operation name. An
        /// exception thrown inside, such as the one raised when a session lookup returns nothing,
        /// leaves through that wrapper rather than becoming an "F" row.
        /// </summary>
        public NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsResponse GetWoEmployeeShiftDetails(NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsRequest input) => APIMethodWrapper(input, () =>
        {
            // Collects every success and failure row across all shift dates, in order of shift
            // date, then position, then employee.
            List<GetWoEmployeeShiftDetailsResponse.Request> requestList = new List<GetWoEmployeeShiftDetailsResponse.Request>();
            // Holds the result of the most recent time and pay call; it is reassigned for each
            // session detail.
            DeserializedWebResponse<PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayResponse> apiResponse = new DeserializedWebResponse<PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayResponse>();

            // Making a copy of the Vendor Employee Id list so that it can be restored after building the work order employee list
            List<string> vendorEmployeeIdList = new List<string>();
            // A null or empty input list leaves the copy empty, so after it is restored below,
            // input.VendorEmployeeId is a non-null list even if it came in as null.
            if(input.VendorEmployeeId != null && input.VendorEmployeeId.Count > 0)
            {
                vendorEmployeeIdList.AddRange(input.VendorEmployeeId);
            }            
            // Computed once, before the date loop, and reused unchanged for every shift date; each
            // entry carries a position ID and its VendorEmployeeList.
            List<WorkOrderEmployees> workOrderEmployeeList = GetWorkOrderEmployeeList(input?.VendorEmployeeId);
            input.VendorEmployeeId = vendorEmployeeIdList;

            // Every shift date repeats the full set of session lookups and time and pay calls for
            // all employees.
            foreach (string shiftDate in input?.ShiftDate)
            {
                // Key is the UTC start of the shift and Value is the UTC end, derived from the
                // date, the start time and the duration.
                KeyValuePair<DateTime, DateTime> startEndDateTime = GetUTCStartEndDate(shiftDate, input?.ShiftStartTime, input?.ShiftDuration);
                DateTime startDateTime = startEndDateTime.Key;
                DateTime endDateTime = startEndDateTime.Value;

                // Widens the search window by one hour on each side; a shift from 08:00 to 16:00
                // UTC is searched from 07:00 to 17:00.
                startDateTime = startDateTime.AddHours(-1);
                endDateTime = endDateTime.AddHours(1);

                if (input.VendorEmployeeId != null)
                {
                    // Pairs of position, employee and found request ID for this shift date only;
                    // time and pay are fetched for these after all positions are scanned.
                    List<object> sessionDetails = new List<object>();

                    // Walks input.VendorWoPositionId in step with the flattened employees of all
                    // positions, restarting at 0 for each date. Positions with no employees do not
                    // advance it. If that list has fewer entries than the total employee count,
                    // the indexing throws.
                    int i = 0;
                    foreach (WorkOrderEmployees employee in workOrderEmployeeList)
                    {
                        // A position with no employees yields one "F" row with an empty EmployeeID
                        // and is given no session lookup.
                        if (employee.VendorEmployeeList == null || employee.VendorEmployeeList.Count == 0)
                        {
                            GetWoEmployeeShiftDetailsResponse.Request newRequest = new GetWoEmployeeShiftDetailsResponse.Request()
                            {
                                ErrorDescription = "Work Order Position ID '" + employee.VendorWorkOrderPositionId + "' must have at least one matching employee in the request",
                                ResponseCode = "F",
                                WoPositionId = employee.VendorWorkOrderPositionId,
                                ShiftDate = shiftDate,
                                RequestId = "",
                                Status = "",
                                CheckInTime = "",
                                CheckOutTime = "",
                                CheckInLat = "",
                                CheckInLon = "",
                                CheckOutLat = "",
                                CheckOutLon = "",
                                TotalMinutesWorked = "",
                                TotalMinutesBreak = "",
                                Verified = "",
                                VerifiedTime = "",
                                VerifiedName = "",
                                EmployeeID = "",
                                EstimatedDuration = "",
                                PlannedCheckIn = "",
                                PlannedCheckOut = "",
                                VerifiedUserId = "",
                                BreakTimeList = new List<string>()
                            };
                            requestList.Add(newRequest);
                            continue;
                        }
                        foreach (string vendorEmployeeId in employee.VendorEmployeeList)
                        {
                            // The position ID used for job matching comes from the counter's place
                            // in the input list, not from employee.VendorWorkOrderPositionId.
                            string vendorWoPositionId = input.VendorWoPositionId[i++];
                            // Both bounds use the "yyyyMMdd HHmm" format: date digits, a space,
                            // then 24-hour hour and minute.
                            GetSessionsRequest sessionRequest = new GetSessionsRequest()
                            {
                                start_date = startDateTime.ToString("yyyyMMdd HHmm"),
                                end_date = endDateTime.ToString("yyyyMMdd HHmm"),
                                system_filters = new List<GetSessionsRequest.SystemFilter>()
                                {
                                    new GetSessionsRequest.SystemFilter()
                                    {
                                        // The single filter carries the ID that GetSecondaryID
                                        // derives from the vendor employee ID.
                                        type = 1,
                                        options = new List<string>()
                                        {
                                            GetSecondaryID(vendorEmployeeId)
                                        }
                                    }
                                }
                            };
                            // The token is read from loginResponse at call time; a null
                            // loginResponse passes a null token.
                            DeserializedWebResponse<GetSessionsResponse> response = api.GetSessions(loginResponse?.token, sessionRequest);
                            // A missing deserialized body ends the whole call with an exception,
                            // so rows already built for earlier employees or dates are not
                            // returned from here.
                            if (response?.DeserializedResponse == null)
                            {
                                throw new Exception("Unable to get shift id");
                            }
                            // A session matches only when both job_id and job_instance equal the
                            // values derived from the same position ID.
                            var request = response?.DeserializedResponse?.request_list?.FirstOrDefault(x => x.job_id == GetJobID(vendorWoPositionId) && x.job_instance == GetJobInstance(vendorWoPositionId));
                            // With no matching session, the employee gets an "F" row and no time
                            // and pay call. The counter has already advanced, so later employees
                            // stay aligned.
                            if (request == null)
                            {
                                GetWoEmployeeShiftDetailsResponse.Request newRequest = new GetWoEmployeeShiftDetailsResponse.Request()
                                {
                                    ErrorDescription = $"Unable to find specified shift for WoPositionID {employee.VendorWorkOrderPositionId} for employee {vendorEmployeeId}",
                                    ResponseCode = "F",
                                    WoPositionId = employee.VendorWorkOrderPositionId,
                                    ShiftDate = shiftDate,
                                    RequestId = "",
                                    Status = "",
                                    CheckInTime = "",
                                    CheckOutTime = "",
                                    CheckInLat = "",
                                    CheckInLon = "",
                                    CheckOutLat = "",
                                    CheckOutLon = "",
                                    TotalMinutesWorked = "",
                                    TotalMinutesBreak = "",
                                    Verified = "",
                                    VerifiedTime = "",
                                    VerifiedName = "",
                                    EmployeeID = "",
                                    EstimatedDuration = "",
                                    PlannedCheckIn = "",
                                    PlannedCheckOut = "",
                                    VerifiedUserId = "",
                                    BreakTimeList = new List<string>()
                                };
                                requestList.Add(newRequest);
                                continue;
                            }
                            // Repeats the match from above to read request_id as a string; a null
                            // request_id leaves RequestID null.
                            string requestId = response.DeserializedResponse.request_list?
                                                        .Where(x => x.job_id == GetJobID(vendorWoPositionId)
                                                                    && x.job_instance == GetJobInstance(vendorWoPositionId))
                                                        .FirstOrDefault()?.request_id?.ToString();
                            // An anonymous object, read back later through dynamic; that works
                            // because the anonymous type is declared in this same assembly.
                            sessionDetails.Add(new
                            {
                                VendorWorkOrderPositionId = employee.VendorWorkOrderPositionId,
                                VendorEmployeeId = vendorEmployeeId,
                                RequestID = requestId
                            });
                        }
                    }
                    // The list is never null here. With no session details, apiResponse is set to
                    // a bare success and no rows are added for this date.
                    if (sessionDetails == null || sessionDetails.Count == 0)
                    {
                        apiResponse = new DeserializedWebResponse<GetJobOrderTimePayResponse>()
                        {
                            DeserializedResponse = new GetJobOrderTimePayResponse()
                            {
                                success = true
                            }
                        };
                    }
                    else
                    {
                        // Each detail's properties are resolved at runtime through dynamic, so a
                        // misspelled property name fails only when the call runs.
                        foreach (dynamic sessionDetail in sessionDetails)
                        {
                            // The request ID string is converted with ParseInt before the time and
                            // pay call.
                            GetJobOrderTimePayRequest req = new GetJobOrderTimePayRequest()
                            {
                                request_id = ParseInt(sessionDetail
                                        .RequestID)
                            };
                            apiResponse = api.GetJobOrderTimePay(loginResponse?.token, req);
                            // The operation name is passed so the helper can label the errors it
                            // extracts from the response.
                            string errors = GetErrorsFromWebResponse(apiResponse, "GetWoEmployeeShiftDetails");
                            // Any non-blank error text produces an "F" row that keeps the position
                            // and employee IDs. A response with no errors and an empty
                            // request_list adds no row at all, so that employee is missing from
                            // the result.
                            if (errors != null && !string.IsNullOrWhiteSpace(errors))
                            {
                                GetWoEmployeeShiftDetailsResponse.Request newRequest = new GetWoEmployeeShiftDetailsResponse.Request()
                                {
                                    WoPositionId = sessionDetail.VendorWorkOrderPositionId,
                                    ErrorDescription = errors,
                                    ResponseCode = "F",
                                    EmployeeID = sessionDetail.VendorEmployeeId,
                                    ShiftDate = shiftDate,
                                    RequestId = "",
                                    Status = "",
                                    CheckInTime = "",
                                    CheckOutTime = "",
                                    CheckInLat = "",
                                    CheckInLon = "",
                                    CheckOutLat = "",
                                    CheckOutLon = "",
                                    TotalMinutesWorked = "",
                                    TotalMinutesBreak = "",
                                    Verified = "",
                                    VerifiedTime = "",
                                    VerifiedName = "",
                                    EstimatedDuration = "",
                                    PlannedCheckIn = "",
                                    PlannedCheckOut = "",
                                    VerifiedUserId = "",
                                    BreakTimeList = new List<string>()
                                };
                                requestList.Add(newRequest);
                            }
                            else if (apiResponse?.DeserializedResponse?.request_list?.Count > 0)
                            {
                                // Only the first entry of request_list is reported per session; an
                                // empty list adds nothing.
                                GetJobOrderTimePayResponse.Request request = apiResponse.DeserializedResponse.request_list.First();
                                // Every field falls back to "" when its source is null. Times go
                                // through GetTimeZoneTime with an empty second argument. Breaks
                                // are sorted by start and then by end, and each is formatted
                                // relative to the check-in time by GetAdjustedMealBreakTime. The
                                // break total is computed separately from the same break list.
                                GetWoEmployeeShiftDetailsResponse.Request newRequest = new GetWoEmployeeShiftDetailsResponse.Request()
                                {
                                    WoPositionId = sessionDetail.VendorWorkOrderPositionId ?? "",
                                    RequestId = request.request_id?.ToString() ?? "",
                                    Status = request.request_status?.ToString() ?? "",
                                    CheckInTime = GetTimeZoneTime(request.checkin_datetime, "") ?? "",
                                    CheckOutTime = GetTimeZoneTime(request.checkout_datetime, "") ?? "",
                                    BreakTimeList = request?.break_list?
                                                        .OrderBy(x => x.break_start_datetime)
                                                        .ThenBy(x => x.break_end_datetime)
                                                        .Select(x => GetAdjustedMealBreakTime(request.checkin_datetime, x))
                                                        .ToList() ?? new List<string>(),
                                    CheckInLat = request.checkin_lat?.ToString() ?? "",
                                    CheckInLon = request.checkin_lon?.ToString() ?? "",
                                    CheckOutLat = request.checkout_lat?.ToString() ?? "",
                                    CheckOutLon = request.checkout_lon?.ToString() ?? "",
                                    TotalMinutesWorked = request.request_total_time?.ToString() ?? "",
                                    TotalMinutesBreak = GetTotalMinutesBreak(request.break_list) ?? "",
                                    Verified = request.verified?.ToString() ?? "",
                                    VerifiedTime = GetTimeZoneTime(request.verified_datetime, "") ?? "",
                                    VerifiedName = request.verifier_name ?? "",
                                    EmployeeID = sessionDetail.VendorEmployeeId ?? "",
                                    EstimatedDuration = request.estimated_duration?.ToString() ?? "",
                                    PlannedCheckIn = GetTimeZoneTime(request.planned_checkin, "") ?? "",
                                    PlannedCheckOut = GetTimeZoneTime(request.planned_checkout, "") ?? "",
                                    VerifiedUserId = request.verified_user_id?.ToString() ?? "",
                                    ResponseCode = "S",
                                    ShiftDate = shiftDate,
                                    ErrorDescription = "",
                                };
                                // Only this branch adds an "S" row, one for each session detail
                                // that has time and pay data.
                                requestList.Add(newRequest);
                            }
                        }
                    }
                }
            }

            // requestList is never null here; with no shift dates or no rows added, RequestList is
            // an empty list.
            return new GetWoEmployeeShiftDetailsResponse()
            {
                RequestList = requestList ?? new List<GetWoEmployeeShiftDetailsResponse.Request>()
            };
        }, "GetWoEmployeeShiftDetails");
    }
}
