/*
 * Translates work-order updates and staff check-ins or check-outs into job-order and session calls
 * on the `api` object, using the shared `loginResponse` token and, for the mapped calls,
 * `attributeListResponse`. `UpdateWorkOrder` walks the request's parallel per-position lists. It
 * turns each position into a cancel or a full job-order change and sends each change on its own
 * task. It then waits for all of them and fills three aligned response lists.
 * `EmployeeCheckInOutByStaff` first finds the employee's session that matches the vendor position
 * within the shift's UTC window, then sends a check-in or check-out for that session's request id.
 * Both run inside `APIMethodWrapper` under their endpoint name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestAPI;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models;
using System.Threading.Tasks;
using System.Globalization;
using RestAPI.Models;
using Newtonsoft.Json;
using PelleRa.Models;
using SystemFilter = PelleRa.Models.GetSessions.GetSessionsRequest.SystemFilter;
using PelleRa.Models.ChangeJobOrder;
using PelleRa.Models.GetJobOrderTimePay;
using Common = NorsaVex.Common.Models.WorkOrder;
using TimeZoneConverter;
using Newtonsoft.Json.Linq;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        #region "UpdateWorkOrder"

        /// <summary>
        /// Builds one entry per handled position in each of `WoPositionId`, `VendorWoPositionId`
        /// and `ErrorDescription`. `ResponseCode` is "F" if any position fails. `isInterest` sets
        /// `interest_flag` on full updates and picks the endpoint name used for error text.
        /// `overrideGetShiftsTimePay` makes a cancel send dates instead of a worker count looked up
        /// from time pay.
        /// </summary>
        public NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderResponse UpdateWorkOrder(NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderRequest input, bool isInterest = false, bool overrideGetShiftsTimePay = false) => APIMethodWrapper(input, () =>
        {
            //fire API calls
            var tasks = new List<Task<DeserializedWebResponseResult<ChangeJobOrderResponse>>>();

            // `ResponseCode` starts as "S" and is only ever changed to "F".
            var response = new NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderResponse
            {
                VendorWoPositionId = new List<string>(),
                WoPositionId = new List<string>(),
                ErrorDescription = new List<string>(),
                ResponseCode = "S"
            };

            // Every per-position list is read with the same index, so `WorkersRequested` and
            // `VendorWoPositionId` (when present) must be at least as long as `WoPositionId`. On
            // the update path, `JobPositionId`, `PositionPayRate` and `CredentialsList` must be
            // too.
            for (int i = 0; i < input.WoPositionId.Count; i++)
            {   
                var y = i;
                var updateTaskInstance = new ChangeJobOrderInput();
                // Dates come from request-level fields, so every position in one call shares the
                // same start, end and time-zone dates.
                var datetimes = new JobOrderDateTimes(input.StartWorkDate, input.EndWorkDate, input.StartWorkTime, input.WorkDuration);

                // The literal "NULL" in a list entry means no value and becomes an empty string
                // here and in the similar lines below.
                var woPositionId = input.WoPositionId[y] != "NULL" ? input.WoPositionId[y] : "";
                var vendorWoPositionId = input.VendorWoPositionId == null || input.VendorWoPositionId[y] == "NULL" ? "" : input.VendorWoPositionId[y];
                var workersRequested = input.WorkersRequested != null && input.WorkersRequested[y] != "NULL" ? input.WorkersRequested[y] : "";
                // A position is cancelled when the whole request is a cancel or when its own
                // requested worker count is "0".
                if (workersRequested == "0" || input.IsCancel)
                {
                    //cancel
                    updateTaskInstance.ext_order_id = woPositionId;
                    // With no vendor id, `job_id` and `job_instance` stay null, and the job order
                    // is addressed by `ext_order_id` alone.
                    updateTaskInstance.job_id = String.IsNullOrWhiteSpace(vendorWoPositionId) ? (int?)null : GetJobID(vendorWoPositionId);
                    updateTaskInstance.job_instance = String.IsNullOrWhiteSpace(vendorWoPositionId) ? (int?)null : GetJobInstance(vendorWoPositionId);

                    // Unless overridden, a cancel sends a worker count recomputed from the job's
                    // existing shifts in the UTC window, not the requested count.
                    if (!overrideGetShiftsTimePay)
                    {
                        var dates = GetUTCStartEndDate(input.StartWorkDate, input?.StartWorkTime, input?.WorkDuration);
                        var startDate = dates.Key;
                        var endDate = dates.Value;

                        var getJobOrderTimePayResponse = api.GetJobOrderTimePay(loginResponse.token, new PelleRa.Models.GetJobOrderTimePay.GetJobOrderTimePayRequest
                        {
                            job_id = String.IsNullOrWhiteSpace(vendorWoPositionId) ? (int?)null : GetJobID(vendorWoPositionId),
                            job_instance = String.IsNullOrWhiteSpace(vendorWoPositionId) ? (int?)null : GetJobInstance(vendorWoPositionId),
                            start_date = startDate.ToString("yyyyMMdd"),
                            end_date = endDate.ToString("yyyyMMdd")
                        });

                        // With no `request_list`, `worker_count` is left unset and the cancel
                        // carries only the order and job ids.
                        if (getJobOrderTimePayResponse?.DeserializedResponse?.request_list != null)
                        {
                            // `Select` is lazy, so `planned_checkin` is parsed when `Count()`
                            // first runs below. A value not in "yyyy-MM-dd HH:mm:ss" form throws
                            // there and leaves the loop.
                            var shiftDetails = getJobOrderTimePayResponse.DeserializedResponse.request_list.Select(x => new
                            {
                                shiftDate = DateTime.ParseExact(x.planned_checkin, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture),
                                status = x.request_status
                            });


                            if(shiftDetails == null || shiftDetails.Count() == 0)
                            {
                                workersRequested = "0";
                            }
                            else
                            {
                                // `GroupBy` keeps groups in the order their first item appears.
                                // `Last()` is therefore the calendar day whose first shift appears
                                // last in `request_list`.
                                var dateGrp = shiftDetails.GroupBy(x => x.shiftDate.Date);
                                if(dateGrp == null || dateGrp.Count() == 0)
                                {
                                    workersRequested = "0";
                                }
                                else
                                {
                                    var latestDateShifts = dateGrp.Last()
                                                                 .Where(x => x.status == 7);

                                    // Example: shifts on day A (status 7 and status 2) then day B
                                    // (status 7, 7, 3) give groups A, B. Day B is last and has two
                                    // shifts with status 7, so `workersRequested` becomes "2".
                                    workersRequested = latestDateShifts?.Count().ToString();

                                    
                                }
                                
                            }
                            // Here `workersRequested` holds either "0" or the text of a count, so
                            // the parse returns that count.
                            updateTaskInstance.worker_count = Int32.Parse(workersRequested);
                        }
                    }
                    else
                    {
                        // With the override, no worker count is sent; the cancel carries the start
                        // date-time and the end date instead.
                        updateTaskInstance.attrib_list = new ServiceRequestJobOrderRealm
                        {
                            date_time = datetimes.StartDate
                        };
                        updateTaskInstance.end_date = datetimes.EndDate.ToString("yyyyMMdd");
                    }

                }
                else
                {

                    // These three lists are read without a null check, so they must be present
                    // whenever a position is not cancelled.
                    var jobPositionId = input.JobPositionId[y] != "NULL" ? input.JobPositionId[y] : "";

                    var positionPayRate = input.PositionPayRate[y] != "NULL" ? input.PositionPayRate[y] : "";
                    var credentialsList = input.CredentialsList[y] != "NULL" ? input.CredentialsList[y] : "";
                    var notesLf = "";

                    try
                    {
                        // `GetJobNotes` receives the whole safety-equipment and notes lists plus
                        // this position's index.
                        notesLf = GetJobNotes(input.SafetyEquipments, input.WorkOrderNotes, y);
                    }
                    catch (Exception ex)
                    {
                        if (response.ErrorDescription == null)
                        {
                            response.ErrorDescription = new List<string>();
                        }

                        response.ErrorDescription.Add(GetNorsaVexError(ex.Message));

                        // A position whose notes cannot be built gets no task: it gets its entry in
                        // all three lists, with a "NULL" vendor id, and marks the response "F".
                        response.WoPositionId.Add(woPositionId);
                        response.VendorWoPositionId.Add("NULL");
                        response.ResponseCode = "F";
                        continue;
                    }


                    // An unparsable or empty job position ID leaves lf_skills null.
                    var jobId = ParseNullableInt(jobPositionId);


                    // This replaces the empty instance from the loop start. A position without a
                    // vendor id is sent with `ext_order_id`, at both levels; one with a vendor id
                    // is sent with `job_id` and `job_instance` instead. Credentials are
                    // "#"-separated: "4#9" splits into {"4","9"} before conversion, and an empty
                    // string gives an empty array. Employees marked `Assigned` "Y" for this
                    // position become `worker_assignments` with their pay rate. Other employees
                    // for the position go into `provider_list` by id only.
                    updateTaskInstance = new ChangeJobOrderInput()
                    {
                        attrib_list = new ServiceRequestJobOrderRealm
                        {
                            date_time = datetimes.StartDate,
                            lf_approx_job_site = input?.JobSiteMinimumAddress,
                            lf_job_start_time = input?.JobStartTime,
                            lf_work_order_id = input?.WorkOrderNo,

                            branch_filter = false,
                            duration = ParseNullableInt(input.WorkDuration),
                            proserv_list = ParseNullableInt(input.WorkerRankingId),
                            instructions = input.JobDescription,
                            location = new PelleRa.Models.Common.Value_Location
                            {
                                address_line_1 = input.JobAddress1,
                                address_line_2 = input.JobAddress2,
                                city = input.JobCity,
                                country = country,
                                name = input.JobName,
                                state = input.JobState,
                                zip_code = input.JobPostalCode,
                                latitude = null,
                                longitude = null,
                                location_id = null
                            },
                            request_session_type = new int[] { ParseInt(input.RequestSessionTypeId) },
                            requested_for = ParseNullableInt(GetSecondaryID(input.VendorCustomerContactId)),
                            interest_flag = isInterest,
                            notes_lf = notesLf,
                            lf_skills = jobId,
                            ext_order_id = (String.IsNullOrWhiteSpace(vendorWoPositionId)) ? woPositionId : null,
                            manual_pay_hourly = String.IsNullOrWhiteSpace(positionPayRate) == false ? positionPayRate : null,
                            lf_credentials = GetIntArrayFromStringList((String.IsNullOrWhiteSpace(credentialsList) == false) ? credentialsList.Split('#') : new List<string>().ToArray()),
                            lf_franchise = ParseNullableInt(input.VendorCorpCode),
                            admin_phone = input.LocationPhoneNo,
                        },

                        day_list = GetDaysOfWeek(datetimes.TimeZoneStartDate, datetimes.TimeZoneEndDate),

                        end_date = datetimes.EndDate.ToString("yyyyMMdd"), // Get the enddate details here
                        worker_count = ParseNullableInt(workersRequested),

                        worker_assignments = input.UpdateWorkOrderEmployeeRequest?.Where(x => x.Assigned == "Y" && x.WoPositionId == woPositionId)
                                                                 .Select(x => new ChangeJobOrderInput.WorkerAssignment()
                                                                 {
                                                                     provider_id = ParseInt(GetSecondaryID(x.VendorEmployeeId)),
                                                                     attrib_list = new ServiceRequestJobOrderRealm()
                                                                     {
                                                                         manual_pay_hourly = x.EmployeePayRate,
                                                                     }
                                                                 }).ToList() ?? null,

                        provider_list = input.UpdateWorkOrderEmployeeRequest?.Where(x => x.Assigned != "Y" && x.WoPositionId == woPositionId)
                                                                   .Select(x => ParseInt(GetSecondaryID(x.VendorEmployeeId))).ToArray() ?? null,
                        ext_order_id = String.IsNullOrWhiteSpace(vendorWoPositionId) ? woPositionId : null,
                        job_id = String.IsNullOrWhiteSpace(vendorWoPositionId) ? (int?)null : GetJobID(vendorWoPositionId),
                        job_instance = String.IsNullOrWhiteSpace(vendorWoPositionId) ? (int?)null : GetJobInstance(vendorWoPositionId)
                    };

                }
                // The lambda captures this iteration's own `updateTaskInstance` and
                // `woPositionId`. Tasks start at once and run concurrently, sharing the login
                // token and `attributeListResponse`.
                tasks.Add(Task.Factory.StartNew(() =>
                            {
                                var deserializedResponse = this.api.ChangeJobOrderMapped(this.loginResponse?.token, this.attributeListResponse, updateTaskInstance);
                                return new DeserializedWebResponseResult<ChangeJobOrderResponse>(woPositionId, deserializedResponse);
                            })
                           );
            }

            // Blocks until every task ends. If any task threw, `WaitAll` throws an
            // `AggregateException` and no response is built here.
            Task.WaitAll(tasks.ToArray());

            // Tasks are visited in creation order, so these entries follow input order. They come
            // after any entries already added for positions whose notes failed.
            foreach (var task in tasks)
            {
                var woPosition = task.Result?.Identifier;
                var deserializedResponse = task.Result?.DeserializedWebResponse;

                response.WoPositionId.Add(woPosition);

                // On success, the vendor position id is `job_id`, `job_instance` and
                // `job_order_id` joined by "#". For example, 12, 3 and 45 give "12#3#45". A failed
                // or missing response gives "NULL".
                var vendorWoPosId = deserializedResponse?.DeserializedResponse != null && deserializedResponse.DeserializedResponse.success ?
                                        String.Join("#", new string[] {
                                            deserializedResponse.DeserializedResponse?.job_id.ToString(),
                                            deserializedResponse.DeserializedResponse?.job_instance.ToString(),
                                            deserializedResponse.DeserializedResponse?.job_order_id.ToString()
                                        }) : "NULL";
                response.VendorWoPositionId.Add(vendorWoPosId);

                //errors
                var endpoint = isInterest ? "UpdateInterestWorkOrder" : "UpdateWorkOrder";
                // Null or blank error text becomes "NULL", which is the only value treated as no
                // error.
                var errors = this.GetErrorsFromWebResponse(deserializedResponse, endpoint, woPosition) ?? "NULL";
                errors = !String.IsNullOrWhiteSpace(errors) ? errors : "NULL";
                // Commas become spaces, so each error description holds no comma; for example, "a,
                // b" becomes "a  b".
                errors = errors.Replace(',', ' ');

                if (!String.IsNullOrWhiteSpace(errors) && errors != "NULL")
                {
                    response.ResponseCode = "F";
                }
                // "NULL" is still added for clean positions, so `ErrorDescription` stays aligned
                // with the two id lists.
                response.ErrorDescription.Add(errors);
            }
            return response;
        #endregion
        }, "UpdateWorkOrder");

        #region "EmployeeCheckInOutByStaff"
        /// <summary>
        /// Finds the session for the employee and vendor position, then records a clock-in or
        /// clock-out at `ClockDateTime` for that session's request id.
        /// </summary>
        public NorsaVex.Common.Models.WorkOrder.EmployeeCheckInOutByStaffResponse EmployeeCheckInOutByStaff(NorsaVex.Common.Models.WorkOrder.EmployeeCheckInOutByStaffRequest input) => APIMethodWrapper(input, () =>
        {
            // The UTC window runs from the expected shift start over the expected duration and
            // bounds the session search.
            var utcShiftDates = GetUTCStartEndDate(input?.ShiftExpectedStartDate, input?.ShiftExpectedStartTime, input?.ShiftExpectedDuration);

            var utcShiftExpectedStartDate = utcShiftDates.Key;
            var utcShiftExpectedEndDate = utcShiftDates.Value;

            // Sessions are requested for the window in "yyyyMMdd HHmm" form. The single system
            // filter carries the employee's secondary id.
            var getSessionsRequest = new PelleRa.Models.GetSessions.GetSessionsRequest()
            {
                start_date = utcShiftExpectedStartDate.ToString(format: "yyyyMMdd HHmm"),
                end_date = utcShiftExpectedEndDate.ToString(format: "yyyyMMdd HHmm"),
                system_filters = new List<SystemFilter>
                {
                    new SystemFilter
                    {
                        type = 1,
                        options = new List<string>
                        {
                            GetSecondaryID(input?.VendorEmployeeId)
                        }
                    }
                }
            };
            var deserializedResponse = api.GetSessions(loginResponse?.token, getSessionsRequest);

            // The null-list check runs before the success check. A failed call that returns no
            // list therefore throws rather than returning an error response.
            if (deserializedResponse?.DeserializedResponse?.request_list == null)
            {
                throw new Exception("Unable to get shift id");
            }
            else if (!deserializedResponse.DeserializedResponse.success)
            {
                // A failed session lookup returns through `SetResponse` with an empty request id,
                // before any check-in or check-out.
                return this.SetResponse<Common.EmployeeCheckInOutByStaffResponse, PelleRa.Models.GetSessions.GetSessionsResponse>(deserializedResponse, () => new Common.EmployeeCheckInOutByStaffResponse(), "EmployeeCheckInOutByStaff", "");
            }

            //filter result to find the request id that matches the job info
            var shift = deserializedResponse.DeserializedResponse.request_list
                            .FirstOrDefault(x => x.job_id == GetJobID(input.VendorWoPositionId)
                                              && x.job_instance == GetJobInstance(input.VendorWoPositionId));

            // `FirstOrDefault` takes the first session whose `job_id` and `job_instance` both
            // match. No match leaves `requestID` null, which leads to the throw below.
            var requestID = shift?.request_id?.ToString();
            if (String.IsNullOrWhiteSpace(requestID))
            {
                throw new Exception("No shifts were found for the given date");
            }

            // Both requests are built whatever `ActionInd` is. `ClockDateTime` is parsed with
            // `DateTime.Parse` and converted to UTC, so an unparsable value throws before any call
            // is made. Times are sent as "MMddyyyy HHmmss".
            var checkInRequest = new PelleRa.Models.GetSessions.CheckInRequest()
            {
                latitude = ParseNullableDecimal(input.Latitude),
                longitude = ParseNullableDecimal(input.Longitude),
                request_id = ParseNullableInt(requestID),
                checkin_datetime = ConvertTimeZonetoUTC(DateTime.Parse(input.ClockDateTime)).ToString("MMddyyyy HHmmss")
            };

            // A check-out also carries the worked duration, comments, injury flag and customer
            // rating as profile attributes.
            var checkOutRequest = new PelleRa.Models.CheckOut.CheckOutInput()
            {
                latitude = ParseNullableDecimal(input.Latitude),
                longitude = ParseNullableDecimal(input.Longitude),
                request_id = ParseNullableInt(requestID),
                checkout_datetime = ConvertTimeZonetoUTC(DateTime.Parse(input.ClockDateTime)).ToString("MMddyyyy HHmmss"),
                profile_attributes = new WorkerReviewofRequesterRealm
                {
                    service_total_time = ParseNullableInt(input.ShiftWorkedDuration),
                    service_comments = input.CustomerComments,
                    workplace_injury = ParseNullableInt(input.WorkplaceInjury),
                    requester_review = ParseNullableInt(input.CustomerRating)
                }
            };

            // `ActionInd` "I" calls `CheckIn` and "O" calls `CheckOutMapped`, so at most one of
            // the two calls is made.
            var checkInDeserializedResponse = (input.ActionInd == "I") ? this.api.CheckIn(loginResponse?.token, checkInRequest) : null;
            var checkOutDeserializedResponse = (input.ActionInd == "O") ? this.api.CheckOutMapped(loginResponse?.token, attributeListResponse, checkOutRequest) : null;

            if (checkInDeserializedResponse != null)
            {
                return this.SetResponse<Common.EmployeeCheckInOutByStaffResponse, PelleRa.Models.GetSessions.CheckInResponse>(checkInDeserializedResponse, () => new Common.EmployeeCheckInOutByStaffResponse { RequestID = $"{requestID}" }, "EmployeeCheckInOutByStaff", requestID);
            }
            else if (checkOutDeserializedResponse != null)
            {
                return this.SetResponse<Common.EmployeeCheckInOutByStaffResponse, PelleRa.Models.GetSessions.CheckOutResponse>(checkOutDeserializedResponse, () => new Common.EmployeeCheckInOutByStaffResponse { RequestID = $"{requestID}" }, "EmployeeCheckInOutByStaff", requestID);
            }
                                                                            
            // Reached when `ActionInd` is neither "I" nor "O"; `SetResponse` then receives a null
            // response.
            return this.SetResponse<Common.EmployeeCheckInOutByStaffResponse, PelleRa.Models.GetSessions.CheckInResponse>(checkInDeserializedResponse, () => new Common.EmployeeCheckInOutByStaffResponse { RequestID = $"{requestID}" }, "EmployeeCheckInOutByStaff", requestID);
        }, "EmployeeCheckInOutByStaff");
        #endregion
    }
}
