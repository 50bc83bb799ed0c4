/*
 * Creates a work order by sending one job-order request per position to the vendor API in parallel
 * and folding the results into one response. Per-position data arrives as parallel lists read at
 * the same index as WoPositionId, and the literal "NULL" in any of them means an empty value. Past
 * work orders are routed to separate handlers before any request is built. Once every task
 * finishes, the response carries three aligned lists (position ids, vendor ids and error texts)
 * plus a code that starts as "S" and turns "F" on any position error.
 */
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.WorkOrder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PelleRa.Models;
using PelleRa.Models.Common;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// isInterest picks the past-order handler, sets interest_flag on every request and chooses
        /// the method name passed to the wrapper and used for error lookup.
        /// </summary>
        private CreateWorkOrderResponse CreateWorkOrderInternal(CreateWorkOrderRequest input, bool isInterest)
        {
            // The whole body runs inside APIMethodWrapper, which receives the same method name
            // that is used below for error text.
            return APIMethodWrapper(input,
                () =>
                {
                    // JobPositionId must hold at least one entry, so a null input or a null or
                    // empty list stops here before any request is sent.
                    if (input?.JobPositionId == null || input.JobPositionId.Count == 0)
                    {
                        throw new Exception("Job Position ID cannot be empty or blank");
                    }
                    // Past orders skip the per-position requests entirely and return whatever the
                    // matching handler produces.
                    if (input.PastWorkOrder == "Y")
                    {
                        if (!isInterest)
                        {
                            return CreatePastWorkOrder(input, false);
                        }
                        return CreatePastInterestWorkOrder(input);
                    }

                    List<Task<DeserializedWebResponseResult<CreateJobOrderResponse>>> tasks = new List<Task<DeserializedWebResponseResult<CreateJobOrderResponse>>>();
                    CreateWorkOrderResponse response = new CreateWorkOrderResponse()
                    {
                        VendorWoPositionId = new List<string>(),
                        WoPositionId = new List<string>(),
                        ErrorDescription = new List<string>(),
                        ResponseCode = "S"
                    };

                    // The loop runs once per WoPositionId entry, so JobPositionId,
                    // PositionPayRate, WorkersRequested and CredentialsList each need at least as
                    // many entries, and a shorter list throws when indexed.
                    for (int i = 0; i < input.WoPositionId.Count; i++)
                    {
                        int index = i;
                        // Built only from order-level dates and duration, so every position gets
                        // the same start date, end date and day list.
                        JobOrderDateTimes dateTimes = new JobOrderDateTimes(input.StartWorkDate, input.EndWorkDate, input.StartWorkTime, input.WorkDuration);
                        // A "NULL" entry becomes an empty string. For example, a pay rate of
                        // "NULL" becomes "", which later sends a null manual pay.
                        string woPositionId = input.WoPositionId[index] != "NULL" ? input.WoPositionId[index] : "";
                        string jobPositionId = input.JobPositionId[index] != "NULL" ? input.JobPositionId[index] : "";
                        string payRate = input.PositionPayRate[index] != "NULL" ? input.PositionPayRate[index] : "";
                        string workersRequested = input.WorkersRequested[index] != "NULL" ? input.WorkersRequested[index] : "";
                        string credentials = input.CredentialsList[index] != "NULL" ? input.CredentialsList[index] : "";
                        string jobNotes = "";
                        try
                        {
                            // Notes come from the order-level safety equipment and notes at this
                            // index. A failure here is recorded for the position, and the loop
                            // moves on without starting a task.
                            jobNotes = GetJobNotes(input.SafetyEquipments, input.WorkOrderNotes, index);
                        }
                        catch (Exception ex)
                        {
                            if (response.ErrorDescription == null)
                            {
                                response.ErrorDescription = new List<string>();
                            }
                            response.ErrorDescription.Add(GetNorsaVexError(ex.Message));
                            // A position whose notes cannot be built is sent no order: it gets its
                            // entry in all three lists, with a "NULL" vendor id, and marks the
                            // response "F".
                            response.WoPositionId.Add(woPositionId);
                            response.VendorWoPositionId.Add("NULL");
                            response.ResponseCode = "F";
                            continue;
                        }

                        // An unparsable or empty job position ID sends no skill.
                        int? skillId = ParseNullableInt(jobPositionId);

                        // Only notes, skill, ext_order_id, pay, credentials, worker count and the
                        // employee lists vary per position, and the rest is shared by the whole
                        // order. Credentials are split on '#', so "12#34" is passed on as
                        // ["12","34"], while a blank value gives an empty array. end_date is sent
                        // as an eight-digit year-month-day string.
                        CreateJobOrderInput createInput = new CreateJobOrderInput
                        {
                            service_attributes = new ServiceRequestJobOrderRealm
                            {
                                date_time = dateTimes.StartDate,
                                lf_approx_job_site = input.JobSiteMinimumAddress,
                                lf_job_start_time = input.JobStartTime,
                                lf_work_order_id = input.WorkOrderNo,
                                branch_filter = false,
                                duration = ParseNullableInt(input.WorkDuration),
                                proserv_list = ParseNullableInt(input.WorkerRankingId),
                                instructions = input.JobDescription,
                                location = new Value_Location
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
                                notes_lf = jobNotes,
                                lf_skills = skillId,
                                ext_order_id = woPositionId,
                                manual_pay_hourly = !string.IsNullOrWhiteSpace(payRate) ? payRate : null,
                                lf_credentials = GetIntArrayFromStringList(!string.IsNullOrWhiteSpace(credentials) ? credentials.Split('#') : new List<string>().ToArray()),
                                lf_franchise = ParseNullableInt(input.VendorCorpCode),
                                admin_phone = input.LocationPhoneNo
                            },
                            bundled = true,
                            ext_customer_id = input.CustomerNo,
                            day_list = GetDaysOfWeek(dateTimes.TimeZoneStartDate, dateTimes.TimeZoneEndDate),
                            end_date = dateTimes.EndDate.ToString("yyyyMMdd"),
                            enterprise_id = ParseNullableInt(input.VendorCustomerNo),
                            from_latitude = null,
                            from_longitude = null,
                            from_address_line_1 = input.LocationAddress1,
                            from_address_line_2 = input.LocationAddress2,
                            from_city = input.LocationCity,
                            from_country = country,
                            from_state = input.LocationState,
                            from_zip_code = input.LocationPostalCode,
                            type = (int)CreateJobOrderRequest.Type.ScheduledatSpecificlocation,
                            worker_count = ParseNullableInt(workersRequested)
                        };

                        // Employees for this position marked Assigned "Y" become direct
                        // assignments, each carrying its own pay rate. With no employee list, both
                        // this and provider_list stay null.
                        createInput.worker_assignments = input.CreateWorkOrderEmployeeRequest?
                            .Where(x => x.Assigned == "Y" && x.WoPositionId == woPositionId)
                            .Select(x => new CreateJobOrderRequest.Worker_Assignments
                            {
                                provider_id = ParseInt(GetSecondaryID(x.VendorEmployeeId)),
                                service_attributes = new ServiceRequestJobOrderRealm { manual_pay_hourly = x.EmployeePayRate }
                            })
                            .ToList();
                        // Employees for this position whose Assigned is anything other than "Y",
                        // including null, are sent only as provider ids, in list order.
                        createInput.provider_list = input.CreateWorkOrderEmployeeRequest?
                            .Where(x => x.Assigned != "Y" && x.WoPositionId == woPositionId)
                            .Select(x => ParseInt(GetSecondaryID(x.VendorEmployeeId)))
                            .ToArray();

                        // Each request runs on its own task. The lambda captures createInput and
                        // woPositionId declared inside this iteration, so each task sends its own
                        // position. The position id travels with the result as its identifier.
                        tasks.Add(Task.Factory.StartNew(() =>
                            new DeserializedWebResponseResult<CreateJobOrderResponse>(
                                woPositionId,
                                api.CreateJobOrderMapped(loginResponse?.token, attributeListResponse, createInput))));
                    }

                    // WaitAll blocks until every request finishes. If any task throws, it raises
                    // an AggregateException instead of reaching the result loop.
                    Task.WaitAll(tasks.ToArray());
                    // Results are read in the order the tasks were added, which keeps the three
                    // output lists aligned by position, after the positions whose notes failed.
                    foreach (var task in tasks)
                    {
                        string identifier = task.Result.Identifier;
                        var webResponse = task.Result.DeserializedWebResponse;
                        response.WoPositionId.Add(identifier);

                        string vendorWoPositionId;
                        // A missing body or success false gives the vendor id "NULL". Otherwise
                        // the three ids are joined with "#", so job 5, instance 2 and order 9 give
                        // "5#2#9".
                        if (webResponse?.DeserializedResponse == null || !webResponse.DeserializedResponse.success)
                        {
                            vendorWoPositionId = "NULL";
                        }
                        else
                        {
                            vendorWoPositionId = string.Join("#", new string[]
                            {
                                webResponse.DeserializedResponse.job_id.ToString(),
                                webResponse.DeserializedResponse.job_instance.ToString(),
                                webResponse.DeserializedResponse.job_order_id.ToString()
                            });
                        }
                        response.VendorWoPositionId.Add(vendorWoPositionId);

                        string methodName = isInterest ? "CreateInterestWorkOrder" : "CreateWorkOrder";
                        // A null or blank error becomes "NULL", and commas become spaces, so "a,b"
                        // is stored as "a b".
                        string error = GetErrorsFromWebResponse(webResponse, methodName, identifier) ?? "NULL";
                        error = !string.IsNullOrWhiteSpace(error) ? error : "NULL";
                        error = error.Replace(',', ' ');
                        // Only real error text sets "F". A failed call whose error lookup returns
                        // nothing still gets the vendor id "NULL", yet leaves the code as it was.
                        // Nothing in this method sets the code back to "S".
                        if (!string.IsNullOrWhiteSpace(error) && error != "NULL")
                        {
                            response.ResponseCode = "F";
                        }
                        response.ErrorDescription.Add(error);
                    }
                    // Each position that entered the loop has added exactly one entry to each of
                    // the three lists.
                    return response;
                }, isInterest ? "CreateInterestWorkOrder" : "CreateWorkOrder");
        }
    }
}
