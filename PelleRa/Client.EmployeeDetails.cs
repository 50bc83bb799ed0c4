/*
 * Looks up one employee through paged worker-list calls to the remote API and maps the first match
 * into EmployeeDetails. When ExtEmployeeId is given, the lookup is filtered by the ext_employee_id
 * attribute. The code relies on the partial Client's attributeListResponse, loginResponse and api
 * members, so the attribute list and login must be in place before the call. All work runs inside
 * APIMethodWrapper under the name "GetEmployeeDetails".
 */
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.Employee;
using RestAPI;
using RestAPI.Models;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using PelleRa.Models;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        public GetEmployeeDetailsResponse GetEmployeeDetails(GetEmployeeDetailsRequest input) => APIMethodWrapper(input, () =>
        {
            GetEmployeeDetailsResponse getEmployeeDetailsResponse = new GetEmployeeDetailsResponse();
            WorkerRegistrationRealm workerRegistrationRealm = new WorkerRegistrationRealm();

            // Asking for ext_employee_id as an extra attribute puts its value into each worker's
            // profile_info. First requires the attribute list to contain that name.
            var request = new WorkerListRequest
            {
                extra_attributes = new List<int> { attributeListResponse.attrib_list.First(x => x.name == "ext_employee_id").attrib_id }
            };

            if (!string.IsNullOrWhiteSpace(input.ExtEmployeeId))
            {
                // The server-side filter is added only when an id is given; otherwise every worker
                // is paged through.
                request.attrib_filters = new List<WorkerListRequest.Attrib_filters>
                {
                    new WorkerListRequest.Attrib_filters
                    {
                        attrib_id = attributeListResponse.attrib_list.First(x => x.name == "ext_employee_id").attrib_id,
                        value_text = input.ExtEmployeeId,
                    }
                };
            }

            var continueLoop = true;
            var pageNumber = 1;
            var webResponse = new DeserializedWebResponse<WorkerListResponse>();

            var workerList = new List<WorkerListResponse.Provider_list>();

            // Pages of 100 are fetched as page 1, 2, 3 and so on. Paging stops only when a
            // response fails to deserialize or reports a provider_total of 0.
            while (continueLoop)
            {
                request.page_number = pageNumber;
                request.page_size = 100;

                webResponse = api.WorkerList(loginResponse?.token, request);
                continueLoop = webResponse?.DeserializedResponse != null && webResponse.DeserializedResponse.provider_total != 0;

                pageNumber++;

                // A page with a null provider_list adds nothing.
                workerList.AddRange(webResponse?.DeserializedResponse?.provider_list?.ToList() ?? new List<WorkerListResponse.Provider_list>() { });
            }

            var employeeDetailsList = new List<string>() { };

            if (!string.IsNullOrWhiteSpace(input.ExtEmployeeId) && workerList.Count > 0)
            {
                //make sure responses are filtered by ext_employee_id
                int attributeId = attributeListResponse.attrib_list.First(x => x.name == "ext_employee_id").attrib_id;
                // Matches are filtered again on the client by exact text match. First here
                // requires every returned worker to carry the attribute in profile_info.
                workerList = workerList.Where(x => x.profile_info.First(y => y.attrib_id == attributeId).data.ToString() == input.ExtEmployeeId)?.ToList();
            }

            foreach (WorkerListResponse.Provider_list result in workerList)
            {
                // Each entry reads "ext,user#provider", for example "E12,5#9". The ext part is
                // empty when the attribute is absent.
                var extEmployeeId = result.profile_info?.FirstOrDefault(x => x.name == "ext_employee_id")?.data?.ToString();
                var lfEmployeeId = $"{result.user_id}#{result.provider_id}";
                employeeDetailsList.Add($"{extEmployeeId},{lfEmployeeId}");
            }

            if (employeeDetailsList.Count > 0)
            {
                employeeDetailsList = employeeDetailsList.OrderBy(x => x).ToList();
            }

            // The checks below look only at the last response, the one that ended the loop. A
            // final page that fails to deserialize gives "F" even if earlier pages returned
            // workers.
            if (webResponse?.DeserializedResponse == null)
            {
                return new GetEmployeeDetailsResponse
                {
                    ResponseCode = "F",
                    ErrorDescription = GetNorsaVexError($"Unable to get employee details"),
                };
            }
            else if (!webResponse.DeserializedResponse.success)
            {
                return new GetEmployeeDetailsResponse
                {
                    ResponseCode = "F",
                    ErrorDescription = GetErrorsFromWebResponse(webResponse, "GetEmployeeDetails", input.VendorEmployeeId)
                };
            }
            else if (workerList != null && workerList.Count > 0)
            {
                // Only the first worker in arrival order is mapped, not the first of the sorted
                // list.
                EmployeeDetails employeeDetails = GetEmployeeDetailsFromResponse(workerList.First());

                return new GetEmployeeDetailsResponse
                {
                    ResponseCode = "S",
                    EmployeeDetails = employeeDetails
                };
            }
            else
            {
                // Finding no match still counts as success, with EmployeeDetails left null.
                return new GetEmployeeDetailsResponse
                {
                    ResponseCode = "S",
                    EmployeeDetails = null // no employee found for input criteria
                };
            }
        }, "GetEmployeeDetails");
    }
}
