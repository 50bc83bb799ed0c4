using NorsaVex.Common.Extensions;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.CustomerContact;
using NorsaVex.Common.Models.Document;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.WorkOrder;
using NorsaVex.Common.Models.WorkOrderQualifiedEmployees;
using Newtonsoft.Json;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PelleRa.Models;
using PelleRa.Models.AddUpdateAdminUser;
using PelleRa.Models.Common;
using PelleRa.Models.QualifiedWorkers;
using static NorsaVex.Common.Helpers;
using AddUpdateAdminUserResponse = PelleRa.Models.AddUpdateAdminUser.AddUpdateAdminUserResponse;
using GetAdminUserInfoResponse = PelleRa.Models.GetAdminUserInfoResponse;
using AddUpdateAdminUserRequest = PelleRa.Models.AddUpdateAdminUser.AddUpdateAdminUserRequest;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// Sync customer contact with PelleRa as an admin user
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public SyncCustomerContactResponse SyncCustomerContact(
            SyncCustomerContactRequest input)
        {
            const string caller = "SyncCustomerContact";

            var request = new AddUpdateAdminUserRequest()
            {
                admin_type = this.ParseNullableInt(input.AdminType),
                ext_branch_id = input.CorpLocCode,
                branch_id = this.ParseNullableInt(input.VendorCorpLocCode),
                email_address = input.Email == "NOEMAIL" ? null : input.Email,
                enterprise_id = this.ParseNullableInt(input.VendorCustomerNo),
                ext_customer_id = input.CustomerNo,
                first_name = input.FirstName,
                last_name = input.LastName,
                password = input.AppPassword,
                phone_number = input.Phone,
                username = input.AppUserName,
                role_name = input.RoleName,
                public_api = input.PublicAPI == "Y"
            };

            //add cross locations
            if (input?.CrossLocationIds != null && input.CrossLocationIds.Count > 0)
            {
                // Every cross location id must be an integer string; one non-numeric id makes
                // int.Parse throw before any call is made.
                request.admin_of_marketplace_branches_ids = input.CrossLocationIds.Select(x => int.Parse(x))?.ToArray();
            }

            DeserializedWebResponse<AddUpdateAdminUserResponse> webResponse = null;

            // In simulate mode no vendor call is made; a fake result is built instead, with random
            // ids or a fixed error code when SimulateErrorEvery is "y".
            if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
            {
                var simulateError = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";

                webResponse = new DeserializedWebResponse<AddUpdateAdminUserResponse>()
                {
                    RawRequest = "",
                    RawResponse = "",
                    DeserializedResponse = new AddUpdateAdminUserResponse()
                    {
                        error_code = simulateError ? -107 : (int?)null,
                        message = simulateError ? "Simulated Vendor Error" : null,
                        success = !simulateError,
                        user_id = !simulateError ? GetRandom(10000, 99999) : (int?)null,
                        requester_id = !simulateError ? GetRandom(1000, 9999) : (int?)null,
                    }
                };
            }
            else
            {
                // A null token is passed on unchanged when no login response exists.
                webResponse = this.api.AddUpdateAdminUser(this.loginResponse?.token, request);
            }

            // VendorAdminUserID combines user_id and requester_id through CombineIDValues, falling
            // back to an empty string when that yields null.
            return SetResponse<SyncCustomerContactResponse, AddUpdateAdminUserResponse>(
                webResponse: webResponse,
                emptyResponse: () => new SyncCustomerContactResponse()
                {
                    VendorAdminUserID = CombineIDValues(webResponse?.DeserializedResponse?.user_id.ToString(), webResponse?.DeserializedResponse?.requester_id.ToString()) ?? ""
                },
                caller: caller,
                identifier: input.CustomerContactId
            );
        }

        public GetWorkOrderQualifiedEmployeesResponse GetWorkOrderQualifiedEmployees(
            GetWorkOrderQualifiedEmployeesRequest input)
        {
            const string caller = "GetWorkOrderQualifiedEmployees";
            // Only JobPositionId is checked for emptiness, yet the loop runs over WoPositionId, so
            // an empty WoPositionId returns a success with no employees.
            if (input?.JobPositionId == null || input.JobPositionId.Count == 0)
            {
                throw new Exception("Job Position ID cannot be empty or blank");
            }
            var response = new GetWorkOrderQualifiedEmployeesResponse();
            var tasks = new List<Task<DeserializedWebResponseResult<QualifiedWorkersResponse>>>();
            var qualifiedEmployees = new List<WorkOrderQualifiedEmployeesResponse>();
            // One vendor request is built and started per entry of WoPositionId; CredentialsList
            // must have at least that many entries, and the parsed JobPositionId array is indexed
            // by the same position, so shorter lists throw an index error.
            for (var i = 0; i < input.WoPositionId.Count; i++)
            {
                // Copy of the loop index kept per iteration so each entry's values are captured
                // for its own request.
                var workOrderIndex = i;
                var jbDates = new JobOrderDateTimes(input.StartWorkDate, input.EndWorkDate, input.StartWorkTime, input.WorkDuration);
                var requestSessionTypeArray = new int[] { ParseInt(input.RequestSessionTypeId) };
                var requestedForParsed = ParseNullableInt(input.VendorCustomerContactId);
                // A literal "NULL" in the credentials list means no credentials; otherwise entries
                // are split on '#', e.g. "12#40" gives [12, 40].
                var lfCredList = input.CredentialsList[workOrderIndex] != "NULL" ? input.CredentialsList[workOrderIndex] : "";
                var getQualifiedWorkersInput = new QualifiedWorkersInput()
                {
                    attrib_list = new ServiceRequestJobOrderRealm()
                    {
                        date_time = jbDates.StartDate,
                        branch_filter = false,
                        duration = ParseNullableInt(input.WorkDuration),
                        ext_order_id = "get_prelim_qualified_workers/",
                        proserv_list = ParseNullableInt(input.WorkerRankingId),
                        location = new Value_Location()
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
                        request_session_type = requestSessionTypeArray,
                        requested_for = requestedForParsed,
                        lf_credentials = GetIntArrayFromStringList(!string.IsNullOrWhiteSpace(lfCredList) ? lfCredList.Split('#') : new List<string>().ToArray()),
                        lf_work_order_id = input?.WoPositionId[workOrderIndex],
                        lf_skills = GetIntArrayFromStringList(input.JobPositionId?.ToArray())[workOrderIndex],
                        lf_franchise = ParseNullableInt(input.VendorCorpCode),
                    },
                    bundled = true,
                    ext_customer_id = input.CustomerNo,
                    day_list = GetDaysOfWeek(jbDates.TimeZoneStartDate, jbDates.TimeZoneEndDate),
                    end_date = jbDates.EndDate.ToString(@"yyyyMMdd"),
                    enterprise_id = ParseNullableInt(input.VendorCustomerNo),
                    type = 1,
                    shift_only = false,
                };

                // Captured before the task starts so each result carries its own position id,
                // which is written back onto every employee it returns.
                var woPositionId = input?.WoPositionId[workOrderIndex];
                tasks.Add(Task.Factory.StartNew(() => new DeserializedWebResponseResult<QualifiedWorkersResponse>(
                    woPositionId,
                    api.GetQualifiedWorkersMapped(loginResponse?.token, attributeListResponse, getQualifiedWorkersInput)
                )));
            }

            // Blocks until every position query finishes; an exception thrown inside any task
            // surfaces here as an AggregateException.
            Task.WaitAll(tasks.ToArray());

            //foreach job order we have an identifier woPositionId
            foreach (var task in tasks)
            {
                // Results are read in the order the tasks were added, so the first failing
                // position decides the error returned.
                var webResponse = task?.Result.DeserializedWebResponse;
                if (webResponse?.DeserializedResponse == null || webResponse.DeserializedResponse.success == false)
                {
                    // Any single failed or empty position aborts the whole call, discarding
                    // employees already collected from earlier positions.
                    return SetResponse(webResponse, () => new GetWorkOrderQualifiedEmployeesResponse(), caller: "GetQualifiedWorkers", identifier: "");
                }

                // VendorEmployeeId joins user and provider ids with '#', e.g. user 501 and
                // provider 77 give "501#77".
                qualifiedEmployees.AddRange(webResponse?.DeserializedResponse?.provider_list?.Select(x => new WorkOrderQualifiedEmployeesResponse()
                {
                    EmployeeId = x.ext_employee_id ?? "",
                    Status = x.vetting_status.ToString() ?? "",
                    VendorEmployeeId = $"{x.user_id}#{x.provider_id}",
                    WoPositionId = task.Result.Identifier ?? ""
                })?.ToList());
            }

            response.WorkOrderQualifiedEmployeesResponse = qualifiedEmployees ?? new List<WorkOrderQualifiedEmployeesResponse>();

            // A synthetic success wrapper lets the shared SetResponse path build the final result
            // from the employees already gathered.
            return SetResponse<GetWorkOrderQualifiedEmployeesResponse, QualifiedWorkersResponse>(
                webResponse: new DeserializedWebResponse<QualifiedWorkersResponse>() { DeserializedResponse = new QualifiedWorkersResponse() { success = true } },
                emptyResponse: () => { return response; },
                caller: caller,
                identifier: ""
            );
        }

        /// <summary>
        /// Get User Info from Vendor DB
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public GetAPIUserInfoResponse GetAPIUserInfo(GetAPIUserInfoRequest input)
        {
            // VendorAdminUserID must be a plain integer here; int.Parse throws on null or on a
            // combined value such as one holding a separator.
            var webResponse = this.api.GetAdminUserInfo(loginResponse?.token, new PelleRa.Models.GetAdminUserInfoRequest()
            {
                user_id = int.Parse(input.VendorAdminUserID),
                role = "AV"
            });

            // Every missing field maps to an empty string or empty list, so a failed lookup still
            // returns a response object rather than an error.
            var response = new GetAPIUserInfoResponse()
            {
                APIUserName = webResponse?.DeserializedResponse?.user_info?.username ?? "",
                CrossLocationIds = webResponse?.DeserializedResponse?.user_info?.branch_access?.ToList() ?? new List<string>(),
                Email = webResponse?.DeserializedResponse?.user_info?.email ?? "",
                FirstName = webResponse?.DeserializedResponse?.user_info?.first_name ?? "",
                LastName = webResponse?.DeserializedResponse?.user_info?.last_name ?? "",
                Phone = webResponse?.DeserializedResponse?.user_info?.phone ?? "",
                PublicAPI = webResponse?.DeserializedResponse?.user_info?.public_api == true ? "Y" : "N",
                RoleName = webResponse?.DeserializedResponse?.user_info?.role ?? ""
            };
            return response;
        }

        public GetEmployeeDetailsResponse GetEmployeeDetails(GetEmployeeDetailsRequest input)
        {
            var pageNumber = 1;

            // Asks for the ext_employee_id attribute on each worker; First throws if the cached
            // attribute list has no entry of that name.
            var request = new WorkerListRequest()
            {
                extra_attributes = new List<int>()
                {
                    attributeListResponse.attrib_list.First(x => x.name == "ext_employee_id").attrib_id,
                }
            };
            // Without an ExtEmployeeId no filter is set and every worker page is fetched.
            if (!string.IsNullOrWhiteSpace(input.ExtEmployeeId))
            {
                request.attrib_filters = new List<PelleRa.Models.WorkerListRequest.Attrib_filters>()
                {
                    new PelleRa.Models.WorkerListRequest.Attrib_filters
                    {
                        attrib_id = attributeListResponse.attrib_list.First(x => x.name == "ext_employee_id").attrib_id,
                        value_text = input.ExtEmployeeId
                    }
                };
            }

            var nextResultsAvailable = true;
            var webResponse = new DeserializedWebResponse<WorkerListResponse>();
            var providerList = new List<WorkerListResponse.Provider_list>();

            // Pages of 100 are requested until a response comes back null or reports a
            // provider_total of zero, so the final request is always the one that stops the loop.
            while (nextResultsAvailable)
            {
                request.page_number = pageNumber;
                request.page_size = 100;
                webResponse = api.WorkerList(loginResponse?.token, request);
                // The loop ends on provider_total, not on the size of the page just returned.
                nextResultsAvailable = webResponse?.DeserializedResponse != null && webResponse.DeserializedResponse.provider_total != 0;
                pageNumber++;

                providerList.AddRange(webResponse?.DeserializedResponse?.provider_list?.ToList() ?? new List<WorkerListResponse.Provider_list>());
            }

            // The checks below look only at the last page fetched, the one that ended the loop.
            if (webResponse?.DeserializedResponse == null)
            {
                return new GetEmployeeDetailsResponse()
                {
                    ResponseCode = "F",
                    ErrorDescription = GetNorsaVexError("Unable to get employee details"),
                };
            }

            // A failure on the last page returns an error even if earlier pages added workers to
            // the list.
            if (!webResponse.DeserializedResponse.success)
            {
                //add error
                return new GetEmployeeDetailsResponse()
                {
                    ResponseCode = "F",
                    ErrorDescription = GetErrorsFromWebResponse(webResponse, caller: "GetEmployeeDetails", identifier: input.VendorEmployeeId),
                };
            }

            if (providerList != null && providerList.Count > 0)
            {
                // Only the first worker across all pages is returned, even when the filter matches
                // several.
                var employee = GetFakeEmployeeDetailsFromResponse(providerList.First());

                return new GetEmployeeDetailsResponse()
                {
                    ResponseCode = "S",
                    EmployeeDetails = employee,
                };
            }
            // No matching worker is still a success, with EmployeeDetails left null.
            return new GetEmployeeDetailsResponse()
            {
                ResponseCode = "S",
                EmployeeDetails = null
            };
        }
    }
}
