/*
 * Looks up qualified workers for a set of work order positions by sending one query per position
 * to the external API in parallel and merging the results into one response. Each query shares the
 * job's location, dates, session type and ranking, and differs only in the position's credentials,
 * work order id and skill, read from parallel lists at the same index. All tasks are awaited
 * before any result is read, and a single missing or unsuccessful reply makes the whole call
 * return that failure. Successful replies are flattened into one list, with each employee tagged
 * by the position id that produced it.
 */
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.CustomerContact;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.WorkOrder;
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
using AddUpdateAdminUserResponse = PelleRa.Models.AddUpdateAdminUser.AddUpdateAdminUserResponse;
using GetAdminUserInfoResponse = PelleRa.Models.GetAdminUserInfoResponse;
using AddUpdateAdminUserRequest = PelleRa.Models.AddUpdateAdminUser.AddUpdateAdminUserRequest;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// Runs inside APIMethodWrapper. JobPositionId, CredentialsList and WoPositionId are read
        /// at the same index, so the first two need at least as many entries as WoPositionId.
        /// </summary>
        public GetWorkOrderQualifiedEmployeesResponse GetWorkOrderQualifiedEmployees(
            GetWorkOrderQualifiedEmployeesRequest input) => APIMethodWrapper(input, () =>
        {
            const string caller = "GetWorkOrderQualifiedEmployees";
            // Only JobPositionId is checked up front; a null input and an empty list both fail
            // here, before any request is built.
            if (input?.JobPositionId == null || input.JobPositionId.Count == 0)
            {
                throw new Exception("Job Position ID cannot be empty or blank");
            }
            var response = new GetWorkOrderQualifiedEmployeesResponse();
            var tasks = new List<Task<DeserializedWebResponseResult<QualifiedWorkersResponse>>>();
            var qualifiedEmployees = new List<WorkOrderQualifiedEmployeesResponse>();
            // One request is built per WoPositionId entry; an empty WoPositionId list sends
            // nothing and ends with an empty successful result.
            for (var i = 0; i < input.WoPositionId.Count; i++)
            {
                var workOrderIndex = i;
                var jbDates = new JobOrderDateTimes(input.StartWorkDate, input.EndWorkDate, input.StartWorkTime, input.WorkDuration);
                var requestSessionTypeArray = new int[] { ParseInt(input.RequestSessionTypeId) };
                var requestedForParsed = ParseNullableInt(input.VendorCustomerContactId);
                // The literal text NULL in a credentials entry means no credentials; otherwise the
                // entry holds ids joined by '#', so "12#34" is split into "12" and "34" before
                // conversion.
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
                    type = (int)CreateJobOrderRequest.Type.ScheduledatSpecificlocation,
                    shift_only = false,
                };

                // Captured per iteration so each task reports which position its reply belongs to,
                // whatever order the tasks finish in.
                var woPositionId = input?.WoPositionId[workOrderIndex];
                tasks.Add(Task.Factory.StartNew(() => new DeserializedWebResponseResult<QualifiedWorkersResponse>(
                    woPositionId,
                    api.GetQualifiedWorkersMapped(loginResponse?.token, attributeListResponse, getQualifiedWorkersInput)
                )));
            }

            // Blocks until every query has finished, so the Result reads below do not wait; an
            // exception thrown in any task surfaces here as an AggregateException.
            Task.WaitAll(tasks.ToArray());

            //foreach job order we have an identifier woPositionId
            foreach (var task in tasks)
            {
                var webResponse = task?.Result.DeserializedWebResponse;
                // Replies are checked in list order: the first missing or unsuccessful one ends
                // the call with that error, and employees already collected from earlier replies
                // are discarded.
                if (webResponse?.DeserializedResponse == null || webResponse.DeserializedResponse.success == false)
                {
                    return SetResponse(webResponse, () => new GetWorkOrderQualifiedEmployeesResponse(), caller: "GetQualifiedWorkers", id: "");
                }

                // A reply with no provider_list adds nothing. VendorEmployeeId joins the user and
                // provider ids, so user 5 and provider 9 give "5#9".
                qualifiedEmployees.AddRange(webResponse?.DeserializedResponse?.provider_list?.Select(x => new WorkOrderQualifiedEmployeesResponse()
                {
                    EmployeeId = x.ext_employee_id ?? "",
                    Status = x.vetting_status.ToString() ?? "",
                    VendorEmployeeId = $"{x.user_id}#{x.provider_id}",
                    WoPositionId = task.Result.Identifier ?? ""
                })?.ToList() ?? new List<WorkOrderQualifiedEmployeesResponse>());
            }

            response.WorkOrderQualifiedEmployeesResponse = qualifiedEmployees ?? new List<WorkOrderQualifiedEmployeesResponse>();

            // A made-up reply marked success = true represents the combined result, since no
            // single web response covers every position.
            return SetResponse<GetWorkOrderQualifiedEmployeesResponse, QualifiedWorkersResponse>(
                webResponse: new DeserializedWebResponse<QualifiedWorkersResponse>() { DeserializedResponse = new QualifiedWorkersResponse() { success = true } },
                SetResponseProperties: () => { return response; },
                caller: caller,
                id: ""
            );
        }, "GetWorkOrderQualifiedEmployees");
    }
}
