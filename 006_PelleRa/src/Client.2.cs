using NorsaVex.Common.Models.WorkOrder;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using PelleRa.Models.CancelJobOrder;
using PelleRa.Models.CreateJobOrder;
using PelleRa.Models.GetJobOrderAssignments;
using PelleRa.Models.GetJobOrderStatus;
using PelleRa.Models.GetJobOrderTemplates;
using PelleRa.Models.UpdateJobOrder;
using PelleRa.Models.UpdateJobOrderPickList;
using TZConvert = TimeZoneConverter.TZConvert;

namespace PelleRa
{
    public partial class Client : NorsaVex.Common.Interfaces.INorsaVexServices
    {
        public GetWorkOrderQualifiedEmployeesResponse GetWorkOrderQualifiedEmployees(GetWorkOrderQualifiedEmployeesRequest input)
        {
            var qualifiedWorkers = GetQualifiedWorkers(input, "GetWorkOrderQualifiedEmployees");

            return new GetWorkOrderQualifiedEmployeesResponse
            {
                ConfigSettings = qualifiedWorkers?.ConfigSettings ?? "",
                ErrorDescription = qualifiedWorkers?.ErrorDescription ?? "",
                ResponseCode = qualifiedWorkers?.ResponseCode ?? "",
                WorkOrderQualifiedEmployeesResponse = qualifiedWorkers?.WorkOrderQualifiedEmployeesResponse ?? new List<WorkOrderQualifiedEmployeesResponse>(),
                Vendor = qualifiedWorkers?.Vendor ?? "",
            };
        }

        /// <summary>
        /// Creates WorkOrder.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public CreateWorkOrderResponse CreateWorkOrder(CreateWorkOrderRequest input, bool isInterest = false)
        {
            return APIMethodWrapper(input, () =>
            {
                // Maps each position to the job type of its first assigned employee row. Positions
                // with no assigned row are left out, so the lookup of the first position below
                // throws if that position has no assigned row.
                var jobPositions = new Dictionary<string, string>();

                if (input.CreateWorkOrderEmployeeRequest != null && input.CreateWorkOrderEmployeeRequest.Count > 0)
                {
                    foreach (var pid in input.WorkOrderPosition)
                    {
                        var jobPosition = input.CreateWorkOrderEmployeeRequest.FirstOrDefault(x => x.WoPositionId == pid && x.Assigned == "Y");

                        if (jobPosition != null)
                        {

                            jobPositions.Add(pid, jobPosition.JobTypeID);
                        }
                    }
                }

                if (input.CreateWorkOrderEmployeeRequest == null)
                {
                    // With no employee rows at all, one default assigned row is added so the shift
                    // start below can be read. jobPositions was filled before this point, so it
                    // stays empty in that case.
                    input.CreateWorkOrderEmployeeRequest = new List<CreateWorkOrderEmployeeRequest> { new CreateWorkOrderEmployeeRequest { JobTypeID = "9", WoPositionId = input.WorkOrderPosition[0], JobRate = "15.0", Assigned = "Y", EmployeePayRate = "0", ShiftID = "1", ShiftName = "SH1", ShiftStart = "08:00", ShiftEnd = "17:00" } };
                }

                var userInputs = new Job()
                {
                    job_name = input.JobName,
                    job_description = input.JobName,
                    job_code = Convert.ToInt32(jobPositions[input.WorkOrderPosition[0]]),
                    job_address =
                        $"{input.JobAddress1} {input.JobAddress2} {input.JobCity} {input.JobState} {input.JobPostalCode}",
                    job_zip = Convert.ToInt32(input.JobPostalCode),
                    job_start_date = ConvertTimeZonetoUTC(input.StartWorkDate + " " + input.CreateWorkOrderEmployeeRequest[0].ShiftStart),
                    job_instances = new List<Instance>()
                };

                DeserializedWebResponse<CreateJobOrderResponse> apiResponse = api.CreateJobOrder(loginResponse?.token, userInputs);

                var errorResponse = GetErrorsFromWebResponse(apiResponse, "CreateWorkOrder");

                // On any error text the caller gets an empty response; the error itself is kept
                // only by GetErrorsFromWebResponse.
                if (errorResponse != null && !string.IsNullOrWhiteSpace(errorResponse))
                {
                    return new CreateWorkOrderResponse
                    {
                    };
                }

                var response = APIResponse(input, apiResponse);
                
                return response;
            }, "CreateWorkOrder");
        }

        private static string GetJobNotes(List<string> safetyEquipments, string workOrderNotes, int index)
        {
            var jobNotes = workOrderNotes;

            try
            {
                if (jobNotes.Contains("@NewLine"))
                {
                    jobNotes = jobNotes.Replace("@NewLine", Environment.NewLine);
                }

                if (safetyEquipments != null && safetyEquipments.Count > 0 && jobNotes.Contains("@SafetyEquipments"))
                {
                    jobNotes = jobNotes.Replace("@SafetyEquipments", safetyEquipments[index]);
                }
            }
            catch (Exception)
            {

            }

            return jobNotes;
        }

        public CreateWorkOrderResponse CreateInterestWorkOrder(CreateWorkOrderRequest input)
        {
            return this.CreateWorkOrder(input, true);
        }

        /// <summary>
        /// Creates WorkOrder.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public CreateWorkOrderResponse CreatePastWorkOrder(CreateWorkOrderRequest input, bool isInterest = false)
        {
            return APIMethodWrapper(input, () =>
            {
                var workersRequested = input.WorkersRequested;

                if (input.CreateWorkOrderEmployeeRequest != null && input.CreateWorkOrderEmployeeRequest.Count > 0)
                {
                    // When employee rows exist, the requested worker count per position is
                    // recomputed as the number of rows marked "Y" for that position, one string
                    // per entry in WoPositionId.
                    workersRequested = new List<string>();
                    foreach (var woPositionId in input.WoPositionId)
                    {
                        workersRequested.Add(input.CreateWorkOrderEmployeeRequest.Where(x => x.WoPositionId == woPositionId && x.Assigned == "Y").Count().ToString());
                    }
                }

                // The original dates are kept before input is overwritten below, because the
                // follow-up employee update must carry the requested past dates, not the shifted
                // ones.
                var startDate = input.StartWorkDate;
                var endDate = input.EndWorkDate;

                DateTime.TryParse(input.StartWorkDate, out DateTime s1);
                DateTime.TryParse(input.EndWorkDate, out DateTime e1);


                var now = DateTime.UtcNow;
                // The start date is set four days ahead of the current UTC time and then read in
                // the location's time zone, so the date used is the local calendar date at that
                // point, not the server's.
                now = TimeZoneInfo.ConvertTimeFromUtc(now.AddDays(4), TZConvert.GetTimeZoneInfo(input.LocationTimeZone));

                var date = now.Date;

                input.StartWorkDate = date.ToString("yyyy-MM-dd");
                // The end date is moved by the same number of days as the start, so the order
                // keeps its length: start 2024-01-10, end 2024-01-12, new start 2024-03-05 gives
                // end 2024-03-07. If either date fails to parse, its value is DateTime.MinValue
                // and the shift is computed from that.
                input.EndWorkDate = e1.AddDays((date - s1.Date).TotalDays).ToString("yyyy-MM-dd");

                input.CreateWorkOrderEmployeeRequest = input.CreateWorkOrderEmployeeRequest ?? new List<CreateWorkOrderEmployeeRequest>();

                var id = input.CreateWorkOrderEmployeeRequest.Where(x => x.Assigned == "Y").Select(x => x.EmployeePayRate).ToList();

                // Setting PastWorkOrder to "N" makes the order go through CreateWorkOrder as a
                // normal order; the past dates are applied only afterwards through
                // UpdateWorkOrderEmployees.
                input.PastWorkOrder = "N";
                input.WorkersRequested = workersRequested;

                var createWorkOrderResponse = CreateWorkOrder(input, isInterest);

                // A short pause between creating the order and assigning workers to it; the update
                // is sent only after this delay.
                System.Threading.Thread.Sleep(500);

                // This list interleaves IDs: each vendor position ID is followed by the vendor
                // employee IDs assigned to that position, in the order of the response's
                // positions.
                var vendorWoPositionId = new List<string>();

                for (int i = 0; i < createWorkOrderResponse.WoPositionId.Count; i++)
                {
                    // Assumes VendorWoPositionId has at least as many entries as WoPositionId; a
                    // shorter list throws here.
                    vendorWoPositionId.Add(createWorkOrderResponse.VendorWoPositionId[i]);
                    vendorWoPositionId.AddRange(input.CreateWorkOrderEmployeeRequest.Where(x => x.WoPositionId == createWorkOrderResponse.WoPositionId[i] && x.Assigned == "Y").Select(x=>x.VendorEmployeeId)); 
                }


                var workOrderRequest = new UpdateWorkOrderEmployeesRequest()
                {
                    APIPassword = input.APIPassword,
                    APIUsername = input.APIUsername,
                    EndWorkDate = endDate,
                    JobAddress1 = input.JobAddress1,
                    JobAddress2 = input.JobAddress2,
                    JobCity = input.JobCity,
                    JobDescription = input.JobDescription,
                    JobName = input.JobName,
                    JobPostalCode = input.JobPostalCode,
                    JobState = input.JobState,
                    JSONOutput = input.JSONOutput,
                    JSONOutputFolder = input.JSONOutputFolder,
                    LocationTimeZone = input.LocationTimeZone,
                    LoginCorpCode = input.LoginCorpCode,
                    LoginLocCode = input.LoginLocCode,
                    SafetyEquipments = input.SafetyEquipments,
                    SimulateErrorEvery = input.SimulateErrorEvery,
                    SimulateTestMode = input.SimulateTestMode,
                    StartWorkDate = startDate,
                    StartWorkTime = input.StartWorkTime,
                    VendorCustomerContactId = input.VendorCustomerContactId,
                    VendorEndpoint = input.VendorEndpoint,
                    WorkDuration = input.WorkDuration,
                    WorkOrderNotes = input.WorkOrderNotes,
                    EmployeePayRate = id,
                    VendorEmployeeId = vendorWoPositionId,
                };
                int tries = 0;

                UpdateWorkOrderEmployeesResponse response = this.UpdateWorkOrderEmployees(workOrderRequest);

                // Retries the employee update up to five more times, 500 ms apart, until the
                // response code is "S". The result of the last try is not returned; the create
                // response is returned whatever happens.
                while ((response == null || response.ResponseCode != "S") && tries < 5)
                {
                    tries++;
                    System.Threading.Thread.Sleep(500);
                    response = this.UpdateWorkOrderEmployees(workOrderRequest);
                }

                return createWorkOrderResponse;
            }, "CreatePastWorkOrder");
        }

        public CreateWorkOrderResponse CreatePastInterestWorkOrder(CreateWorkOrderRequest input)
        {
            return this.CreatePastWorkOrder(input, true);
        }

        /// <summary>
        /// Update WorkOrder.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public UpdateWorkOrderResponse UpdateWorkOrder(UpdateWorkOrderRequest input, bool isInterest = false, bool overrideGetShiftsTimePay = false)
        {
            return APIMethodWrapper(input, () =>
            {
                // The position ID can carry a "#" suffix; only the part before the first "#" is
                // used as the job ID.
                var olderValues = OlderValues(input.VendorWoPositionId.Split(new char[] { '#' })[0]);
                DeserializedWebResponse<UpdateJobOrderResponse> apiResponse;

                var primaryID = GetPrimaryID(input.VendorWoPositionId).Split(new char[] { '#' })[0];
                var vendorWoPositionId = ParseInt(primaryID);
                var vendorEmployeeId = ParseInt(GetSecondaryID(input.VendorEmployeeId));
                var workerIsAirtinerant = IsWorkerAirtinerant(vendorEmployeeId);

                using (var dbContext = new OrderEmployeeViewDataContext())
                {
                    var dbItem = dbContext.OrderEmployeeViews.AsNoTracking().FirstOrDefault(item => item.vendorWoPositionId == vendorWoPositionId);
                    // A position whose stored order status is "Cancel" is refused before any call
                    // is made to the service.
                    if (dbItem != null)
                    {
                        if (dbItem.orderstatus == "Cancel")
                        {
                            var response1 = new UpdateWorkOrderResponse();
                            response1.ErrorDescription = "The job you are requesting is cancelled. Please, create a new job to request an employee and try again.";
                            response1.ResponseCode = "F";
                            return response1;
                        }
                    }
                }
                // An ID that did not parse gives 0, and no call is made for it.
                if (vendorWoPositionId == 0)
                {
                    var response2 = new UpdateWorkOrderResponse();
                    response2.ErrorDescription = "Request does not match any Ordewrs";
                    response2.ResponseCode = "F";
                    return response2;
                }

                // Order status "3", employee status "11" or "17", or a worker already cancelled
                // all lead to cancelling the job order instead of updating it.
                if (input.WorkOrderStatus == "3" || input.EmployeeStatus == "11" || input.EmployeeStatus == "17" || IsWorkerCancelled(vendorEmployeeId, vendorWoPositionId))
                {
                    //cancel shifts
                    DeserializedWebResponse<CancelJobOrderResponse> cancelResponse;

                    cancelResponse = api.CancelJobOrder(loginResponse?.token, new CancelJobOrderRequest
                    {
                        job_id = vendorWoPositionId,
                        cancel_date = !string.IsNullOrWhiteSpace(input.CancelDate) ? ConvertTimeZonetoUTC(Convert.ToDateTime(input.CancelDate)) : null,
                    });

                    var resp = SetResponse(cancelResponse, () => new UpdateWorkOrderResponse
                    {
                        ScheduleId = (cancelResponse.DeserializedResponse.jobs ?? new List<CancelJobOrderResponse.Job>()).Select(x => x.job_id.ToString() + "#" + ((cancelResponse.DeserializedResponse.job_instances ?? new List<CancelJobOrderResponse.JobInstance>()).FirstOrDefault(j => j.job_id == x.job_id)?.job_instance.ToString() ?? "0")).ToList(),
                    }, "UpdateWorkOrder", input.EmployeeStatus, input.VendorWoPositionId);
                    return resp;
                }

                // Each equipment entry is read as an optional leading quantity followed by a name,
                // e.g. "2 Hard hat" gives the name "Hard hat". Only the name is sent; the quantity
                // is parsed and then dropped.
                var requestedEquipments = (olderValues.requestedEquipments ?? new List<string>()).Select(x =>
                {
                    try
                    {
                        string name, qty;

                        if (x.Contains(" "))
                        {
                            var xSplitted = x.Split(' ');
                            qty = xSplitted[0];
                            name = x.Substring(qty.Length).Trim();
                        }
                        else
                        {
                            qty = "1";
                            name = x;
                        }

                        return new UpdateJobEquipments() { equipment_name = name };
                    }
                    catch (Exception)
                    {

                    }

                    return new UpdateJobEquipments();
                }).ToList();
                requestedEquipments.RemoveAll(x => x == null);
                apiResponse = api.UpdateJobOrder(loginResponse?.token, new UpdateJobOrderRequest
                {
                    job_id = vendorWoPositionId,
                    worker_id = isInterest ? null : (int?)vendorEmployeeId,
                    job_description = input.JobDescription,
                    job_equipment = requestedEquipments,
                    job_workers = (input.EmployeeCount == "0" || input.EmployeeCount == null ? 1 : Convert.ToInt32(input.EmployeeCount)),
                });

                var errorResponse = GetErrorsFromWebResponse(apiResponse, "UpdateWorkOrder", input.EmployeeStatus);

                if (errorResponse != null && !string.IsNullOrWhiteSpace(errorResponse))
                {
                    return new UpdateWorkOrderResponse
                    {
                        ScheduleId = new List<string>(),
                    };
                }

                var updateWorkOrderResponse = SetResponse(apiResponse, () =>
                {
                    var shifts = api.GetShifts(new GetShiftsRequest
                    {
                        job_id = vendorWoPositionId,
                        worker_id = isInterest ? null : (int?)vendorEmployeeId,
                        start_date = DateTime.Now.AddYears(-1),
                        end_date = DateTime.Now.AddMonths(2),
                        pageno = 1,
                    });

                    if (shifts.DeserializedResponse != null)
                    {
                        return new UpdateWorkOrderResponse
                        {
                            ScheduleId = (from shift in shifts.DeserializedResponse.shifts
                                          where shift.worker_id == vendorEmployeeId || shift.worker_id == null || apiResponse.DeserializedResponse.job_equipment == null || apiResponse.DeserializedResponse.job_equipment.Count == 0
                                          select shift.job_id.ToString() + "#" + shift.job_instance.ToString()).ToList(),
                        };
                    }
                    return new UpdateWorkOrderResponse();


                }, "UpdateWorkOrder", input.EmployeeStatus, input.VendorWoPositionId);

                int tries = 0;
                // An empty schedule result calls the whole update again, up to two times. Each
                // call can itself retry, so a lasting failure makes several nested calls. The
                // overrideGetShiftsTimePay flag is not passed on.
                while ((updateWorkOrderResponse?.ScheduleId == null || updateWorkOrderResponse.ScheduleId.Count == 0) && tries < 2)
                {
                    tries++;
                    updateWorkOrderResponse = this.UpdateWorkOrder(input, isInterest);
                }

                return updateWorkOrderResponse;
            }, "UpdateWorkOrder");
        }

        public UpdateWorkOrderResponse UpdateInterestWorkOrder(UpdateWorkOrderRequest input)
        {
            return this.UpdateWorkOrder(input, true);
        }

        public UpdateWorkOrderPickListResponse UpdateWorkOrderPickList(UpdateWorkOrderPickListRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var response = new UpdateWorkOrderPickListResponse();
                response.WoPositionId = new List<string>();

                var workerList = GetWorkOrderEmployeeList(input?.VendorEmployeeId);
                var updateJobOrderPickListResponseList = new List<UpdateWorkOrderPickListResponse>();

                foreach (var jobOrder in workerList)
                {
                    var request = new UpdateJobOrderPickListRequest
                    {
                        ext_order_id = jobOrder.VendorWorkOrderPositionId,
                        provider_list = jobOrder.VendorEmployeeList.Select(x => ParseInt(GetSecondaryID(x))).ToList()
                    };

                    DeserializedWebResponse<UpdateJobOrderPickListResponse> apiResponse = api.UpdateJobOrderPickList(loginResponse?.token, request);

                    var temp = SetResponse(apiResponse, () =>
                    {
                        return new UpdateWorkOrderPickListResponse { WoPositionId = input.VendorEmployeeId ?? new List<string>() };
                    }, "UpdateWorkOrderPickList", jobOrder.VendorWorkOrderPositionId);

                    updateJobOrderPickListResponseList.Add(temp);
                }

                // Only successful pick-list calls count, and each adds the first entry of the
                // input's VendorEmployeeId list, so a success with an empty list throws here. The
                // first error found decides the description, and any error makes the code "F".
                response.WoPositionId = updateJobOrderPickListResponseList.Where(x => x.ResponseCode == "S").Select(x => x.WoPositionId.First()).ToList() ?? new List<string>();
                response.ErrorDescription = updateJobOrderPickListResponseList.Any(x => !string.IsNullOrWhiteSpace(x.ErrorDescription)) ? updateJobOrderPickListResponseList.Where(x => !string.IsNullOrWhiteSpace(x.ErrorDescription)).First().ErrorDescription : "";
                response.ResponseCode = updateJobOrderPickListResponseList.Any(x => !string.IsNullOrWhiteSpace(x.ErrorDescription)) ? "F" : "S";

                return response;
            }, "UpdateWorkOrderPickList");
        }

        public RemoveEmployeefromWorkOrderResponse RemoveEmployeefromWorkOrder(RemoveEmployeefromWorkOrderRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var response = new RemoveEmployeefromWorkOrderResponse();
                // Both IDs must be in "a#b" form; input without a "#" throws when index 1 is read.
                string jobId = input?.VendorWoPositionId?.Split(new char[] { '#' })[0];
                string jobInstance = input?.VendorWoPositionId?.Split(new char[] { '#' })[1];
                string workerId = input?.VendorEmployeeId?.Split(new char[] { '#' })[1];

                // If the cancel date does not parse, it stays DateTime.MinValue, and it is still
                // converted and sent whenever the text is not blank.
                DateTime.TryParse(input?.CancelDate, out DateTime cancelDate);

                if (!string.IsNullOrWhiteSpace(input?.CancelDate))
                {
                    cancelDate = ConvertTimeZonetoUTC(cancelDate);
                }

                var request = new CancelJobAssignmentRequest
                {
                    job_id = ParseNullableInt(jobId),
                    job_instance = ParseNullableInt(jobInstance),
                    provider_id = ParseNullableInt(workerId),
                    cancel_date = !string.IsNullOrWhiteSpace(input?.CancelDate) ? cancelDate.ToString("yyyyMMdd") : null,
                };

                DeserializedWebResponse<CancelJobAssignmentResponse> apiResponse = api.CancelJobAssignment(loginResponse?.token, request);

                return SetResponse(apiResponse, () => new RemoveEmployeefromWorkOrderResponse
                {
                    VendorWoPositionId = input?.VendorWoPositionId ?? "",
                }, "RemoveEmployeefromWorkOrder", input.VendorWoPositionId + "," + input.EmployeeId);
            }, "RemoveEmployeefromWorkOrder");
        }

        public GetWorkOrderAssignedEmployeesResponse GetWorkOrderAssignedEmployees(GetWorkOrderAssignedEmployeesRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var employeeList = new List<GetWorkOrderAssignedEmployeesResponse.AssignedEmployee>();
                // Starts as an empty response so that SetResponse has something to read when no
                // positions are given.
                DeserializedWebResponse<GetJobOrderAssignmentsResponse> apiResponse = new DeserializedWebResponse<GetJobOrderAssignmentsResponse>();
                var response = new GetWorkOrderAssignedEmployeesResponse();


                if (input.WoPositionId != null)
                {
                    foreach (var woPositionId in input.WoPositionId)
                    {
                        var request = new GetJobOrderAssignmentsRequest
                        {
                            ext_order_id = woPositionId,
                        };

                        apiResponse = api.GetJobOrderAssignments(loginResponse?.token, request);

                        var errorResponse = GetErrorsFromWebResponse(apiResponse, "GetWorkOrderAssignedEmployees");

                        // The first position that fails ends the whole call, and the employees
                        // already collected are dropped.
                        if (errorResponse != null && !string.IsNullOrWhiteSpace(errorResponse))
                        {
                            return SetResponse(apiResponse, () =>
                            {
                                return new GetWorkOrderAssignedEmployeesResponse();
                            }, "GetWorkOrderAssignedEmployees");
                        }

                        if (apiResponse?.DeserializedResponse?.order_assignments != null)
                        {
                            var temp = apiResponse.DeserializedResponse.order_assignments.Select(x => new GetWorkOrderAssignedEmployeesResponse.AssignedEmployee
                            {
                                WoPositionId = woPositionId ?? "",
                                EmployeeId = x.ext_employee_id ?? "",
                                AssignedFlag = x.assigned != null ? (x.assigned == true ? "Y" : "N") : "",
                                AssignedDateTime = ConvertUTCtoTimeZone(x.assignment_datetime).ToString()
                            })?.ToList();
                            employeeList.AddRange(temp);
                        }
                    }
                }

                // The final status comes only from the last position's response.
                return SetResponse(apiResponse, () =>
                {

                    return new GetWorkOrderAssignedEmployeesResponse
                    {
                        AssignedEmployeeList = employeeList ?? new List<GetWorkOrderAssignedEmployeesResponse.AssignedEmployee>(),
                    };
                }, "GetWorkOrderAssignedEmployees", String.Join(",", input.WoPositionId ?? new List<string>()));
            }, "GetWorkOrderAssignedEmployees");
        }
    }
}
