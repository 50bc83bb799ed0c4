/*
 * Holds the per-call state and logic for several vendor operations on Client: verifying an
 * employee's worked hours against a shift session, reassigning employees to job positions,
 * creating smart links, and adding a worker. Each operation class exposes its Client and request
 * input as public fields, which must be set before Execute runs. Execute reads the session token
 * from client.loginResponse, calls client.api, and usually shapes the reply through
 * client.SetResponse with a factory lambda. The remaining small classes hold the same values those
 * lambdas use and build the same response objects, with parent links where the values live on an
 * enclosing object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.Customer;
using NorsaVex.Common.Models.CustomerContact;
using SyncCustomerContactRequest = NorsaVex.Common.Models.CustomerContact.SyncCustomerContactRequest;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.SyncEmployee;
using NorsaVex.Common.Models.WorkOrder;
using RestAPI.Models;
using PelleRa.Models;
using PelleRa.Models.ChangeJobAssignment;
using PelleRa.Models.CreateEnterprise;
using PelleRa.Models.GetJobOrderTimePay;
using PelleRa.Models.GetSessions;
using PelleRa.Models.VerifyShifts;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// Looks up the shift session that matches the requested shift, then sends the verified
        /// times, break, rating and worked minutes for it. client and input must both be set,
        /// because Execute dereferences them without null checks in several places.
        /// </summary>
        private sealed class VerifyHoursOperation
        {
            public Client client;
            public EmployeeHoursVerifiedbyStaffRequest input;

            public VerifyHoursOperation()
            {
            }

            internal EmployeeHoursVerifiedbyStaffResponse Execute()
            {
                // The pair's Key is used as the shift start and its Value as the shift end. Both
                // are formatted as a four-digit year, two-digit month and day, a space, then
                // 24-hour hours and minutes.
                var startendDateTime = this.client.GetUTCStartEndDate(this.input.ShiftStartDate, this.input?.ShiftStartTime, this.input?.ShiftDuration);
                string shiftStart = startendDateTime.Key.ToString("yyyyMMdd HHmm");
                string shiftEnd = startendDateTime.Value.ToString("yyyyMMdd HHmm");
                // First() throws if no work order position comes back for the employee id. Only
                // the first position and its first vendor employee are used to search for the
                // session.
                WorkOrderEmployees workOrderEmployees = this.client.GetWorkOrderEmployeeList(this.input?.VendorEmployeeId).First();
                string mobileId = workOrderEmployees.VendorEmployeeList.First();
                GetSessionsRequest request = new GetSessionsRequest()
                {
                    start_date = shiftStart,
                    end_date = shiftEnd,
                    system_filters = new List<GetSessionsRequest.SystemFilter>()
                    {
                        new GetSessionsRequest.SystemFilter()
                        {
                            type = 1,
                            options = new List<string>() { this.client.GetSecondaryID(mobileId) }
                        }
                    }
                };
                // A null loginResponse sends a null token rather than failing here.
                DeserializedWebResponse<GetSessionsResponse> sessions = this.client.api.GetSessions(this.client.loginResponse?.token, request);
                // There are two separate failures: no usable reply at all, and a reply whose
                // request list is missing or empty. The second message names the position and
                // employee so the missing shift can be traced.
                if (sessions?.DeserializedResponse == null)
                    throw new Exception("Unable to get shift id");
                if (sessions?.DeserializedResponse?.request_list == null || sessions.DeserializedResponse.request_list.Count == 0)
                    throw new Exception("Unable to find specified shift for WoPositionID " + workOrderEmployees.VendorWorkOrderPositionId + " for employee " + workOrderEmployees.VendorEmployeeList.First());
                // If several sessions match the window and filter, only the first is verified.
                GetSessionsResponse.Request firstRequest = sessions.DeserializedResponse.request_list.FirstOrDefault();
                // requestID can be null when the session has no request_id. It then becomes a null
                // request_id in the verify call and an empty RequestId in the response.
                string requestID = firstRequest?.request_id?.ToString();
                // Check-in and check-out use a month-day-year, hours-minutes-seconds format,
                // unlike the year-first format used for the session search. DateTime.Parse throws
                // on a null or unparseable CheckInTime or CheckOutTime, so no verify call is sent
                // in that case.
                var verifyRequest = new VerifyShiftsRequest()
                {
                    request_list = new List<VerifyShiftsRequest.Request>()
                    {
                        new VerifyShiftsRequest.Request()
                        {
                            request_id = this.client.ParseNullableInt(requestID),
                            changes = new VerifyShiftsRequest.Request.RequestChange()
                            {
                                worker_rating = this.client.ParseNullableInt(this.input.Rating),
                                break_total_time = this.client.ParseNullableInt(this.input.TotalMinutesBreak),
                                request_total_time = this.client.ParseNullableInt(this.input.TotalMinutesWorked),
                                checkin_datetime = Client.ConvertTimeZonetoUTC(DateTime.Parse(this.input.CheckInTime)).ToString("MMddyyyy HHmmss"),
                                checkout_datetime = Client.ConvertTimeZonetoUTC(DateTime.Parse(this.input.CheckOutTime)).ToString("MMddyyyy HHmmss"),
                            }
                        }
                    }
                };
                DeserializedWebResponse<VerifyShiftsResponse> webResponse = this.client.api.VerifyShifts(this.client.loginResponse?.token, verifyRequest);
                // SetResponse receives the factory, this operation's name and requestID as the
                // identifier, and builds the result from the verify reply.
                return this.client.SetResponse(webResponse, () => new EmployeeHoursVerifiedbyStaffResponse()
                {
                    RequestId = requestID ?? ""
                }, nameof(EmployeeHoursVerifiedbyStaff), requestID);
            }
        }

        /// <summary>
        /// Builds the same success response as the factory lambda in VerifyHoursOperation.Execute,
        /// taking the request id from a field. A null id becomes an empty string.
        /// </summary>
        private sealed class VerifyHoursResult
        {
            public string requestID;

            public VerifyHoursResult()
            {
            }

            internal EmployeeHoursVerifiedbyStaffResponse Build()
            {
                return new EmployeeHoursVerifiedbyStaffResponse()
                {
                    RequestId = this.requestID ?? ""
                };
            }
        }

        /// <summary>
        /// For every work order position of the given employees, fetches the job id and instance
        /// and builds the job notes. It then starts one ChangeJobAssignment call per employee in
        /// parallel, waits for all of them, and merges the replies into one response.
        /// </summary>
        private sealed class UpdateWorkOrderEmployeesOperation
        {
            public UpdateWorkOrderEmployeesRequest input;
            public Client client;

            public UpdateWorkOrderEmployeesOperation()
            {
            }

            internal UpdateWorkOrderEmployeesResponse Execute()
            {
                // Tasks are added position by position, then employee by employee, and their
                // results are appended in that order.
                List<Task<DeserializedWebResponseResult<ChangeJobAssignmentResponse>>> tasks = new List<Task<DeserializedWebResponseResult<ChangeJobAssignmentResponse>>>();
                // VendorWoPositionId, VendorEmployeeId and ErrorDescription are parallel lists,
                // where entry i of each describes the same employee. The code starts as "S" and is
                // only ever switched to "F".
                UpdateWorkOrderEmployeesResponse response = new UpdateWorkOrderEmployeesResponse()
                {
                    VendorWoPositionId = new List<string>(),
                    VendorEmployeeId = new List<string>(),
                    ErrorDescription = new List<string>(),
                    ResponseCode = "S"
                };
                List<WorkOrderEmployees> workOrderEmployeesList = this.client.GetVendorWorkOrderEmployeeList(this.input?.VendorEmployeeId);
                // Supplies StartDate, EndDate and their time-zone counterparts. Every assignment
                // below shares the same dates.
                var orderDateTimes = new JobOrderDateTimes(this.input.StartWorkDate, this.input.EndWorkDate, this.input.StartWorkTime, this.input.WorkDuration);
                int payRateCount = 0;
                for (int index = 0; index < workOrderEmployeesList.Count; ++index)
                {
                    // A for-loop variable is a single variable shared by all iterations, so the
                    // lambda below must capture this per-iteration copy. Capturing index itself
                    // would let the tasks see its final value.
                    int _index = index;
                    int? jobId = this.client.GetJobID(workOrderEmployeesList[index].VendorWorkOrderPositionId);
                    int? jobInstance = this.client.GetJobInstance(workOrderEmployeesList[_index].VendorWorkOrderPositionId);
                    // EmployeePayRate holds one rate per employee, in the order of VendorEmployeeId
                    // across all positions. A blank rate sends manual_pay_hourly as null.
                    int firstPayRate = payRateCount;
                    // The counter advances before the notes are built, so a position that fails
                    // below still uses up its share of pay rates and later positions stay aligned.
                    // Example: with positions of 2 and 3 employees, the first uses rates 0 and 1,
                    // and the second uses rates 2, 3 and 4.
                    payRateCount += workOrderEmployeesList[index].VendorEmployeeList.Count;
                    string jobNotes = "";
                    try
                    {
                        // The position index selects which entries of SafetyEquipments and
                        // WorkOrderNotes go into this position's notes.
                        jobNotes = Client.GetJobNotes(this.input?.SafetyEquipments, this.input?.WorkOrderNotes, _index);
                    }
                    catch (Exception ex)
                    {
                        if (response.ErrorDescription == null)
                            response.ErrorDescription = new List<string>();
                        // When notes cannot be built, the position gets no assignment calls: each
                        // of its employees gets a "NULL" VendorWoPositionId and the error text, and
                        // the response is "F".
                        foreach (string employeeId in workOrderEmployeesList[index].VendorEmployeeList)
                        {
                            // Because these entries are added during the loop, they come before
                            // every task result in the response lists, not at their position's
                            // place.
                            response.VendorWoPositionId.Add("NULL");
                            response.VendorEmployeeId.Add(employeeId);
                            response.ErrorDescription.Add(Client.GetNorsaVexError(ex.Message));
                        }
                        response.ResponseCode = "F";
                        continue;
                    }
                    for (int employeeIndex = 0; employeeIndex < workOrderEmployeesList[index].VendorEmployeeList.Count; ++employeeIndex)
                    {
                        // This is a per-iteration copy for the lambda's capture, for the same
                        // reason as _index.
                        int _employeeIndex = employeeIndex;
                        // EmployeePayRate must hold at least as many entries as there are
                        // employees across all positions. Otherwise this indexing throws before
                        // the remaining calls are started or awaited.
                        string payRate = this.input.EmployeePayRate[firstPayRate + employeeIndex];
                        // Each call carries the same job attributes, dates and day list. Only pay
                        // rate, job id, instance and provider_id differ between employees, and
                        // provider_id comes from the employee's secondary id.
                        var createTaskInstance = new ChangeJobAssignmentInput()
                        {
                            attrib_list = new ServiceRequestJobOrderRealm()
                            {
                                date_time = new DateTime?(orderDateTimes.StartDate),
                                duration = this.client.ParseNullableInt(this.input.WorkDuration),
                                instructions = this.input.JobDescription,
                                location = new PelleRa.Models.Common.Value_Location()
                                {
                                    address_line_1 = this.input.JobAddress1,
                                    address_line_2 = this.input.JobAddress2,
                                    city = this.input.JobCity,
                                    country = Client.country,
                                    name = this.input.JobName,
                                    state = this.input.JobState,
                                    zip_code = this.input.JobPostalCode,
                                    latitude = null,
                                    longitude = null,
                                    location_id = null
                                },
                                requested_for = this.client.ParseNullableInt(this.client.GetSecondaryID(this.input.VendorCustomerContactId)),
                                notes_lf = jobNotes,
                                manual_pay_hourly = !string.IsNullOrWhiteSpace(payRate) ? payRate : null
                            },
                            day_list = this.client.GetDaysOfWeek(orderDateTimes.TimeZoneStartDate, orderDateTimes.TimeZoneEndDate),
                            end_date = orderDateTimes.EndDate.ToString("yyyyMMdd"),
                            change_date = orderDateTimes.StartDate.ToString("yyyyMMdd"),
                            job_id = jobId,
                            job_instance = jobInstance,
                            provider_id = this.client.ParseNullableInt(this.client.GetSecondaryID(workOrderEmployeesList[_index].VendorEmployeeList[_employeeIndex]))
                        };
                        // Each call runs on the thread pool. Its result is tagged with the
                        // employee id, which lets the merge loop report errors per employee
                        // without relying on position.
                        tasks.Add(Task.Factory.StartNew(() => new DeserializedWebResponseResult<ChangeJobAssignmentResponse>(workOrderEmployeesList[_index].VendorEmployeeList[_employeeIndex], this.client.api.ChangeJobAssignmentMapped(this.client.loginResponse?.token, this.client.attributeListResponse, createTaskInstance))));
                    }
                }
                // This blocks until every call finishes. If any task faulted, WaitAll throws an
                // AggregateException and no response is returned.
                Task.WaitAll(tasks.ToArray());
                foreach (Task<DeserializedWebResponseResult<ChangeJobAssignmentResponse>> task in tasks)
                {
                    string identifier = task.Result.Identifier;
                    DeserializedWebResponse<ChangeJobAssignmentResponse> webResponse = task.Result.DeserializedWebResponse;
                    // A successful reply yields job_id, job_instance and job_order_id joined by
                    // "#", so 12, 3 and 456 give "12#3#456". A missing or unsuccessful reply
                    // yields "NULL".
                    var vendorWoPositionId = webResponse?.DeserializedResponse == null || !webResponse.DeserializedResponse.success ? "NULL" : string.Join("#", new string[3]
                    {
                        webResponse.DeserializedResponse?.job_id.ToString(),
                        webResponse.DeserializedResponse?.job_instance.ToString(),
                        webResponse.DeserializedResponse?.job_order_id.ToString()
                    });
                    response.VendorWoPositionId.Add(vendorWoPositionId);
                    response.VendorEmployeeId.Add(task.Result.Identifier);
                    string caller = nameof(UpdateWorkOrderEmployees);
                    // Null or blank error text becomes "NULL". Commas are replaced with spaces, so
                    // "bad date,bad id" is stored as "bad date bad id".
                    string errors = this.client.GetErrorsFromWebResponse<ChangeJobAssignmentResponse>(webResponse, caller, identifier) ?? "NULL";
                    string errorText = string.IsNullOrWhiteSpace(errors) ? "NULL" : errors;
                    string error = errorText.Replace(',', ' ');
                    // Any real error text on a single employee marks the whole response "F", but
                    // the other employees' entries are still reported.
                    if (!string.IsNullOrWhiteSpace(error) && error != "NULL")
                        response.ResponseCode = "F";
                    response.ErrorDescription.Add(error);
                }
                return response;
            }
        }

        /// <summary>
        /// This class and the two below form a chain of parent links: a call points to a
        /// WorkOrderScope holding the position index, which points here for the employee list,
        /// which points to the operation for the client.
        /// </summary>
        private sealed class WorkOrderEmployeesScope
        {
            public List<WorkOrderEmployees> workOrderEmployeesList;
            public Client.UpdateWorkOrderEmployeesOperation parent;

            public WorkOrderEmployeesScope()
            {
            }
        }

        private sealed class WorkOrderScope
        {
            public int index;
            public Client.WorkOrderEmployeesScope parent;

            public WorkOrderScope()
            {
            }
        }

        private sealed class ChangeJobAssignmentCall
        {
            public int employeeIndex;
            public ChangeJobAssignmentInput createTaskInstance;
            public Client.WorkOrderScope parent;

            public ChangeJobAssignmentCall()
            {
            }

            /// <summary>
            /// Walks three parent links to reach the client, then makes the same tagged
            /// ChangeJobAssignmentMapped call as the lambda in
            /// UpdateWorkOrderEmployeesOperation.Execute.
            /// </summary>
            internal DeserializedWebResponseResult<ChangeJobAssignmentResponse> Execute()
            {
                return new DeserializedWebResponseResult<ChangeJobAssignmentResponse>(this.parent.parent.workOrderEmployeesList[this.parent.index].VendorEmployeeList[this.employeeIndex], this.parent.parent.parent.client.api.ChangeJobAssignmentMapped(this.parent.parent.parent.client.loginResponse?.token, this.parent.parent.parent.client.attributeListResponse, this.createTaskInstance));
            }
        }

        /// <summary>
        /// Requests smart links for a set of external employee ids, optionally as a resend, and
        /// returns the ids and links from the reply.
        /// </summary>
        private sealed class SmartLinkOperation
        {
            public Client client;
            public GetSmartLinkRequest input;

            public SmartLinkOperation()
            {
            }

            internal GetSmartLinkResponse Execute()
            {
                // A null EmployeeIDs is sent as a null id array.
                var request = new CreateSmartLinkRequest()
                {
                    resend_link = input.IsResendLink,
                    ext_employee_ids = input.EmployeeIDs?.ToArray()
                };
                var webResponse = this.client.api.CreateSmartLink(this.client.loginResponse?.token, request);
                // A non-success or missing reply goes through SetResponse so the service's error is
                // reported. Only a successful reply with no smartlinks throws.
                if (webResponse?.DeserializedResponse?.success != true)
                    return this.client.SetResponse(webResponse, () => new GetSmartLinkResponse(), "GetSmartLink", "");
                if (webResponse?.DeserializedResponse?.smartlinks == null)
                    throw new Exception("Unable to get smart link");
                // Both lists are projected from the same smartlinks sequence, so entry i of
                // EmployeeIDs belongs to entry i of SmartLinkList.
                var linkResponse = new GetSmartLinkResponse()
                {
                    ResponseCode = "S",
                    EmployeeIDs = webResponse?.DeserializedResponse?.smartlinks?.Select(x => x.id)?.ToList(),
                    SmartLinkList = webResponse?.DeserializedResponse?.smartlinks?.Select(x => x.smart_link)?.ToList()
                };
                return linkResponse;
            }
        }

        /// <summary>
        /// Adds a worker. If no vendor id comes back, it tries to find and update an existing
        /// employee with the same external id, or retries with a new app user name. caller names
        /// the operation for SetResponse. skipEmployeeIDCheck turns off the existing-employee
        /// lookup.
        /// </summary>
        private sealed class AddEmployeeOperation
        {
            public SyncEmployeeRequest input;
            public Client client;
            public string caller;
            public bool skipEmployeeIDCheck;

            public AddEmployeeOperation()
            {
            }

            internal SyncEmployeeResponse Execute()
            {
                SyncEmployeeResponse syncEmployeeResponse = new SyncEmployeeResponse();
                var employee = new AddWorkerInput()
                {
                    ext_branch_id = this.input?.CorpLocCode,
                    profile_attributes = this.client.GetEmployeeProfileAttributes(this.input)
                };

                // if skip TestMode was set then return fake results below
                DeserializedWebResponse<AddWorkerResponse> webResponse = null;
                // SimulateTestMode "y", in any case, replaces the vendor call with a built reply.
                // SimulateErrorEvery "y" makes that reply a failure. Otherwise it succeeds with
                // user and provider ids from GetRandom(10000, 99999).
                if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
                {
                    // error every method was set so send a fake error 
                    bool returnError = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";
                    webResponse = new DeserializedWebResponse<AddWorkerResponse>()
                    {
                        RawRequest = "",
                        RawResponse = "",
                        DeserializedResponse = new AddWorkerResponse()
                        {
                            error_code = returnError ? -107 : (int?)null,
                            error_info = returnError ? new List<string>() { "Simulated Vendor Error" } : null,
                            message = returnError ? "Simulated Vendor Error" : null,
                            success = !returnError,
                            user_id = returnError ? (int?)null : this.client.GetRandom(10000, 99999),
                            provider_id = returnError ? (int?)null : this.client.GetRandom(10000, 99999)
                        }
                    };
                }
                else
                {
                    webResponse = client.api.AddWorkerMapped(this.client.loginResponse?.token, this.client.attributeListResponse, employee);
                }

                // The vendor employee id combines user_id and provider_id through CombineIDValues.
                // When that yields null, the id is an empty string, which the next check treats as
                // a failed add.
                var response = this.client.SetResponse<SyncEmployeeResponse, AddWorkerResponse>(webResponse, () =>
                {
                    return new SyncEmployeeResponse()
                    {
                        VendorEmployeeID = this.client.CombineIDValues(webResponse?.DeserializedResponse?.user_id.ToString(), webResponse?.DeserializedResponse?.provider_id?.ToString()) ?? ""
                    };
                }, this.caller, input.EmployeeId);

                if (string.IsNullOrWhiteSpace(response?.VendorEmployeeID))
                {
                    // go ahead and check if the user already exists and maybe sync will work down the road
                    GetEmployeeDetailsResponse employeeDetails = null;
                    if (!skipEmployeeIDCheck)
                    {
                        // The lookup reuses the request's credentials, endpoint and output
                        // settings and searches by the external EmployeeId.
                        employeeDetails = this.client.GetEmployeeDetails(new GetEmployeeDetailsRequest()
                        {
                            APIPassword = this.input.APIPassword,
                            APIUsername = this.input.APIUsername,
                            CallerMethod = "GetEmployeeDetails",
                            JSONOutput = this.input.JSONOutput,
                            JSONOutputFolder = this.input.JSONOutputFolder,
                            LocationTimeZone = this.input.LocationTimeZone,
                            LoginCorpCode = this.input.LoginCorpCode,
                            LoginLocCode = this.input.LoginLocCode,
                            VendorEndpoint = this.input.VendorEndpoint,
                            ExtEmployeeId = this.input.EmployeeId
                        });
                    }
                    if (!string.IsNullOrWhiteSpace(employeeDetails?.EmployeeDetails?.VendorEmployeeId))
                    {
                        // This mutates the caller's request object. The found vendor id and a
                        // cleared app user name are what UpdateEmployee receives.
                        input.VendorEmployeeId = employeeDetails?.EmployeeDetails?.VendorEmployeeId;
                        input.AppUserName = "";
                        var updatedEmployee = client.UpdateEmployee(input, "AddEmployee", false);
                        // The found employee's existing app user name is reported, not the cleared
                        // one sent in the update.
                        updatedEmployee.AppUserName = employeeDetails.EmployeeDetails.AppUserName;
                        // loop until unique username is found, or it fails
                        if (!string.IsNullOrWhiteSpace(updatedEmployee?.ErrorDescription) && updatedEmployee.ErrorDescription.ToLower().Contains("A user with this User Name already exists".ToLower()))
                        {
                            var attempts = 0;
                            // Allows at most 10 retries, 500 ms apart, each with a name derived
                            // from the previous AppUserName. The loop ends early once the error no
                            // longer reports a duplicate user name.
                            while (!string.IsNullOrWhiteSpace(updatedEmployee?.ErrorDescription) && updatedEmployee.ErrorDescription.ToLower().Contains("A user with this User Name already exists".ToLower()) && attempts < 10)
                            {
                                System.Threading.Thread.Sleep(500);
                                // CorpLocCode must contain "-", because IndexOf returns -1
                                // otherwise and Substring then throws. For "ABC-01" the prefix
                                // passed on is "ABC".
                                input.AppUserName = GetNewAppUsername(input.AppUserName, input.CorpLocCode.Substring(0, input.CorpLocCode.IndexOf("-")));
                                updatedEmployee = client.UpdateEmployee(input, "AddEmployee", false);
                                updatedEmployee.AppUserName = input.AppUserName;
                                attempts++;
                            }
                        }
                        // The last update result is returned whether or not a unique name was
                        // found within the attempts.
                        return updatedEmployee;
                    }
                    
                    // if we got here the second attempt needs the user name generated with unique app user as a rule.
                    // wait as the date may not be indexed before we do a check for it in some of the overflow checks here
                    System.Threading.Thread.Sleep(500);
                    // Only a duplicate-user-name failure is retried here. It gets a new name and
                    // passes true as the last argument to AddEmployee.
                    if (!string.IsNullOrWhiteSpace(response?.ErrorDescription) && response.ErrorDescription.ToLower().Contains("A user with this User Name already exists".ToLower()))
                    {
                        input.AppUserName = GetNewAppUsername(input.AppUserName, input.CorpLocCode.Substring(0, input.CorpLocCode.IndexOf("-")));
                        return client.AddEmployee(input, "AddEmployee", true);
                    }
                }
                else
                {
                    // On success the app user name that was sent is echoed back in the response.
                    response.AppUserName = input.AppUserName;
                }

                // This point is reached either with a successful add, or with a failed add whose
                // error was not a duplicate user name and for which no existing employee was
                // found.
                return response;
            }
        }

        /// <summary>
        /// Builds the same response as the factory lambda in AddEmployeeOperation.Execute, reaching
        /// the client through the parent operation.
        /// </summary>
        private sealed class AddWorkerResult
        {
            public DeserializedWebResponse<AddWorkerResponse> webResponse;
            public Client.AddEmployeeOperation parent;

            public AddWorkerResult()
            {
            }

            internal SyncEmployeeResponse Build()
            {
                return new SyncEmployeeResponse()
                {
                    VendorEmployeeID = this.parent.client.CombineIDValues(this.webResponse?.DeserializedResponse?.user_id.ToString(), this.webResponse?.DeserializedResponse?.provider_id?.ToString()) ?? ""
                };
            }
        }

        /// <summary>
        /// Maps a create-enterprise reply to a customer response. A missing reply or body gives an
        /// empty VendorCustomerNo.
        /// </summary>
        private sealed class CreateEnterpriseResult
        {
            public DeserializedWebResponse<CreateEnterpriseResponse> webResponse;

            public CreateEnterpriseResult()
            {
            }

            internal SyncCustomerResponse Build()
            {
                return new SyncCustomerResponse()
                {
                    VendorCustomerNo = this.webResponse?.DeserializedResponse?.enterprise_id.ToString() ?? ""
                };
            }
        }

        /// <summary>
        /// Does the same mapping as CreateEnterpriseResult, but for an update-enterprise reply.
        /// </summary>
        private sealed class UpdateEnterpriseResult
        {
            public DeserializedWebResponse<UpdateEnterpriseResponse> webResponse;

            public UpdateEnterpriseResult()
            {
            }

            internal SyncCustomerResponse Build()
            {
                return new SyncCustomerResponse()
                {
                    VendorCustomerNo = this.webResponse?.DeserializedResponse?.enterprise_id.ToString() ?? ""
                };
            }
        }
    }
}
