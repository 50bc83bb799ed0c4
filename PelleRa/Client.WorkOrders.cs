/*
 * Work-order operations on the Client partial class, translating internal request models into
 * job-order API calls and mapping the results back. The methods that call the API themselves run
 * inside APIMethodWrapper, pass the token held in loginResponse, and build their result through
 * SetResponse. CreatePastWorkOrder is the longest path: it moves the dates four days ahead in the
 * location's time zone, creates the order through CreateWorkOrder, then pushes the assigned
 * employees through UpdateWorkOrderEmployees with retries. The interest variants only pass a true
 * flag into the shared create, past-create or update method.
 */
using NorsaVex.Common.Models.WorkOrder;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using PelleRa.Models.CancelJobOrder;
using PelleRa.Models.GetJobOrderAssignments;
using PelleRa.Models.UpdateJobOrderPickList;
using TZConvert = TimeZoneConverter.TZConvert;

namespace PelleRa
{
    public partial class Client : NorsaVex.Common.Interfaces.INorsaVexServices
    {

        /// <summary>
        /// Creates WorkOrder.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public CreateWorkOrderResponse CreateWorkOrder(CreateWorkOrderRequest input, bool isInterest = false)
        {
            // The regular, interest and past-order paths all reach the shared creation logic
            // through this call, with isInterest passed through unchanged.
            return CreateWorkOrderInternal(input, isInterest);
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
                // With employee entries present, WorkersRequested is rebuilt with one count per
                // position in WoPositionId, counting entries assigned "Y". For example, positions
                // [A, B] with two "Y" entries on A and one "N" entry on B give ["2", "0"].
                var workersRequested = input.WorkersRequested;

                if (input.CreateWorkOrderEmployeeRequest != null && input.CreateWorkOrderEmployeeRequest.Count > 0)
                {
                    workersRequested = new List<string>();
                    foreach (var woPositionId in input.WoPositionId)
                    {
                        workersRequested.Add(input.CreateWorkOrderEmployeeRequest.Where(x => x.WoPositionId == woPositionId && x.Assigned == "Y").Count().ToString());
                    }
                }

                // The caller's date strings are kept here because the input dates are overwritten
                // below, and the later employee update must carry the originals.
                var startDate = input.StartWorkDate;
                var endDate = input.EndWorkDate;

                // A date that fails to parse leaves DateTime.MinValue, which then feeds the day
                // offset below.
                DateTime.TryParse(input.StartWorkDate, out DateTime originalStart);
                DateTime.TryParse(input.EndWorkDate, out DateTime originalEnd);


                var now = DateTime.UtcNow;
                // The new start is four days past the current UTC time, converted to the
                // location's time zone through TZConvert before its date is taken.
                now = TimeZoneInfo.ConvertTimeFromUtc(now.AddDays(4), TZConvert.GetTimeZoneInfo(input.LocationTimeZone));

                var date = now.Date;

                input.StartWorkDate = date.ToString("yyyy-MM-dd");
                // The end moves by the same number of days as the start, so the span is kept. For
                // example, an order that ended two days after it started now ends two days after
                // the new start date.
                input.EndWorkDate = originalEnd.AddDays((date - originalStart.Date).TotalDays).ToString("yyyy-MM-dd");

                // Null employee entries become an empty list so that the filtering below and in
                // the loop does not throw.
                input.CreateWorkOrderEmployeeRequest = input.CreateWorkOrderEmployeeRequest ?? new List<CreateWorkOrderEmployeeRequest>();

                // Pay rates follow the order of the "Y" entries, the same order their vendor
                // employee ids are added further down.
                var payRates = input.CreateWorkOrderEmployeeRequest.Where(x => x.Assigned == "Y").Select(x => x.EmployeePayRate).ToList();

                input.PastWorkOrder = "N";
                input.WorkersRequested = workersRequested;

                // The order is created as a non-past order with the shifted dates and the
                // recomputed worker counts.
                var createWorkOrderResponse = CreateWorkOrder(input, isInterest);

                System.Threading.Thread.Sleep(500);

                var vendorWoPositionId = new List<string>();

                // Builds a flat list in which each created position's vendor id is followed by the
                // vendor employee ids assigned to it. For example, P1 with E1 and E2 and P2 with
                // E3 give [V1, E1, E2, V2, E3]. VendorWoPositionId is read at the same index as
                // WoPositionId, so it needs at least as many entries.
                for (int i = 0; i < createWorkOrderResponse.WoPositionId.Count; i++)
                {
                    vendorWoPositionId.Add(createWorkOrderResponse.VendorWoPositionId[i]);
                    vendorWoPositionId.AddRange(input.CreateWorkOrderEmployeeRequest.Where(x => x.WoPositionId == createWorkOrderResponse.WoPositionId[i] && x.Assigned == "Y").Select(x=>x.VendorEmployeeId)); 
                }


                // The employee update carries the original start and end dates saved above, not
                // the shifted ones used for creation.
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
                    EmployeePayRate = payRates,
                    VendorEmployeeId = vendorWoPositionId,
                };
                int tries = 0;

                UpdateWorkOrderEmployeesResponse response = this.UpdateWorkOrderEmployees(workOrderRequest);

                // Retries the employee update up to five more times, 500 ms apart, until the
                // response code is "S". The create response is returned, marked "F" when the last
                // try still failed.
                while ((response == null || response.ResponseCode != "S") && tries < 5)
                {
                    tries++;
                    System.Threading.Thread.Sleep(500);
                    response = this.UpdateWorkOrderEmployees(workOrderRequest);
                }
                if (response == null || response.ResponseCode != "S")
                    createWorkOrderResponse.ResponseCode = "F";

                // The create response goes back unchanged except for its response code.
                return createWorkOrderResponse;
            }, "CreatePastWorkOrder");
        }

        public CreateWorkOrderResponse CreatePastInterestWorkOrder(CreateWorkOrderRequest input)
        {
            return this.CreatePastWorkOrder(input, true);
        }

        public UpdateWorkOrderResponse UpdateInterestWorkOrder(UpdateWorkOrderRequest input)
        {
            return this.UpdateWorkOrder(input, true);
        }

        public UpdateWorkOrderPickListResponse UpdateWorkOrderPickList(UpdateWorkOrderPickListRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                // With no job orders found, the response ends with an empty id list, an empty
                // description and code "S".
                var response = new UpdateWorkOrderPickListResponse();
                response.WoPositionId = new List<string>();

                // Vendor employee entries are grouped into job orders, each with a position id and
                // its employee list. Each job order gets one pick-list call.
                var workerList = GetWorkOrderEmployeeList(input?.VendorEmployeeId);
                var updateJobOrderPickListResponseList = new List<UpdateWorkOrderPickListResponse>();

                foreach (var jobOrder in workerList)
                {
                    // Each employee entry is reduced to an integer provider id through
                    // GetSecondaryID and ParseInt.
                    var request = new UpdateJobOrderPickListRequest
                    {
                        ext_order_id = jobOrder.VendorWorkOrderPositionId,
                        provider_list = jobOrder.VendorEmployeeList.Select(x => ParseInt(GetSecondaryID(x))).ToList()
                    };

                    DeserializedWebResponse<UpdateJobOrderPickListResponse> apiResponse = api.UpdateJobOrderPickList(loginResponse?.token, request);

                    // The factory result carries this order's position id, which the summary below
                    // reads with First() for the successful calls.
                    var pickListResponse = SetResponse(apiResponse, () =>
                    {
                        return new UpdateWorkOrderPickListResponse { WoPositionId = new List<string> { jobOrder.VendorWorkOrderPositionId } };
                    }, "UpdateWorkOrderPickList", jobOrder.VendorWorkOrderPositionId);

                    updateJobOrderPickListResponseList.Add(pickListResponse);
                }

                // Only successful pick-list calls count, each adding its position id. The first
                // error found decides the description, and any error makes the code "F".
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
                // VendorWoPositionId must hold "job#instance", for example "123#4" gives job 123
                // and instance 4. VendorEmployeeId's segment after '#' is the provider id. A value
                // without '#' makes the [1] index throw.
                string jobId = input?.VendorWoPositionId?.Split(new char[] { '#' })[0];
                string jobInstance = input?.VendorWoPositionId?.Split(new char[] { '#' })[1];
                string workerId = input?.VendorEmployeeId?.Split(new char[] { '#' })[1];

                // The cancel date is converted to UTC and sent as yyyyMMdd only when one was
                // given. Otherwise cancel_date is null.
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

                // The text passed after the method name joins the position id with EmployeeId, not
                // VendorEmployeeId.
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
                // Starting with an empty response gives the final SetResponse a value even when
                // WoPositionId is null or empty and no call is made.
                DeserializedWebResponse<GetJobOrderAssignmentsResponse> apiResponse = new DeserializedWebResponse<GetJobOrderAssignmentsResponse>();
                var response = new GetWorkOrderAssignedEmployeesResponse();


                if (input.WoPositionId != null)
                {
                    // One assignment lookup is made per position id, and results from all
                    // positions are gathered into employeeList.
                    foreach (var woPositionId in input.WoPositionId)
                    {
                        var request = new GetJobOrderAssignmentsRequest
                        {
                            ext_order_id = woPositionId,
                        };

                        apiResponse = api.GetJobOrderAssignments(loginResponse?.token, request);

                        var errorResponse = GetErrorsFromWebResponse(apiResponse, "GetWorkOrderAssignedEmployees");

                        // The first position whose response carries errors ends the method. It
                        // returns SetResponse over that failed response with an empty result, so
                        // employees gathered from earlier positions are not returned.
                        if (errorResponse != null && !string.IsNullOrWhiteSpace(errorResponse))
                        {
                            return SetResponse(apiResponse, () =>
                            {
                                return new GetWorkOrderAssignedEmployeesResponse();
                            }, "GetWorkOrderAssignedEmployees");
                        }

                        if (apiResponse?.DeserializedResponse?.order_assignments != null)
                        {
                            // A null assigned flag maps to "", true to "Y", false to "N".
                            // Assignment times are converted from UTC before default formatting.
                            var assignedEmployees = apiResponse.DeserializedResponse.order_assignments.Select(x => new GetWorkOrderAssignedEmployeesResponse.AssignedEmployee
                            {
                                WoPositionId = woPositionId ?? "",
                                EmployeeId = x.ext_employee_id ?? "",
                                AssignedFlag = x.assigned != null ? (x.assigned == true ? "Y" : "N") : "",
                                AssignedDateTime = ConvertUTCtoTimeZone(x.assignment_datetime).ToString()
                            })?.ToList();
                            employeeList.AddRange(assignedEmployees);
                        }
                    }
                }

                // Only the last position's API response reaches SetResponse here, along with the
                // full list built from every position.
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
