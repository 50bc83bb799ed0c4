/*
 * Runs the PelleRa side of several sync operations: bulk customer, employee and contact dumps,
 * login credential updates, repeat work order parsing, and single-entity syncs. A dump reads CSV
 * rows into requests, tags each row with the dump input and sync method name, and pushes them
 * through SyncEntityDump with the matching per-entity sync. It then joins the outcomes back to the
 * rows by identifier and writes them to an output CSV. Credential updates and entity syncs share
 * the cached loginResponse token. The worker credential path also uses attributeListResponse, so
 * both must be populated before those calls reach the API.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using AWS_SQS;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.Customer;
using NorsaVex.Common.Models.CustomerContact;
using SyncCustomerContactRequest = NorsaVex.Common.Models.CustomerContact.SyncCustomerContactRequest;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.SyncEmployee;
using NorsaVex.Common.Models.WorkOrder;
using NorsaVex.Common.Utility;
using RestAPI;
using RestAPI.Models;
using RestAPI.Utility;
using TimeZoneConverter;
using PelleRa.Models;
using PelleRa.Models.AddUpdateAdminUser;
using PelleRa.Models.Common;
using PelleRa.Models.GetJobOrderTimePay;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        #region Vendor SR


        /// <summary>
        /// Returns Success whenever the output CSV is written; the result of each row is reported
        /// only inside that file.
        /// </summary>
        public SyncCustomerDumpResponse SyncCustomerDump(SyncCustomerDumpRequest input)
        {
            string inputCsvFile = input.InputCSVFile;
            var csvResult = ImportCSVToEntityList<SyncCustomerRequest>(inputCsvFile)?.ToList();
            // Each row is rebuilt through GetSyncEntityRequestFromRow with the dump input and the
            // name of the sync method it will go through.
            var updated = csvResult?.Select(x => GetSyncEntityRequestFromRow(x, input, nameof(SyncCustomer)))?.ToList();
            var results = SyncEntityDump((SyncCustomerRequest arg) => SyncCustomer(arg), updated, input);


            // Join is an inner join, so a row whose CustomerNo matches no result Identifier is
            // left out of the output. Duplicate keys multiply: two rows with CustomerNo "A" and
            // one "A" result give two output lines.
            var mergedResult =
                 updated.Join(results, arg => arg.CustomerNo, arg => arg.Identifier, (first, second) => new SyncExcelResponse(first.CustomerNo, second?.WebResponse?.VendorCustomerNo, second?.WebResponse?.ResponseCode, second?.WebResponse?.ErrorDescription))?.ToList();
            // The source lists are cleared before the file write; only mergedResult is used from
            // here on.
            csvResult = null;
            results = null;
            //Return response, including location of Success/Fail Vendor ID
            var outputCsvFile = GetOutputCSVFile(inputCsvFile, "Customers_Output_Dump");
            WriteResultToCSV(outputCsvFile, mergedResult);
            // Regex.Escape backslash-escapes regex metacharacters, so a path like C:\out\a.csv is
            // returned as C:\\out\\a\.csv.
            return new SyncCustomerDumpResponse()
            {
                OutputCSVFile = Regex.Escape(outputCsvFile),
                ResponseCode = NorsaVexConstant.Success
            };
        }



        /// <summary>
        /// Follows the same import, sync, join and write sequence as SyncCustomerDump, keyed on
        /// EmployeeId.
        /// </summary>
        public SyncEmployeeDumpResponse SyncEmployeeDump(SyncEmployeeDumpRequest input)
        {
            string inputCsvFile = input.InputCSVFile;
            var csvResult = ImportCSVToEntityList<SyncEmployeeRequest>(inputCsvFile)?.ToList();
            var updated = csvResult?.Select(x => GetSyncEntityRequestFromRow(x, input, nameof(SyncEmployee)))?.ToList();
            var results = SyncEntityDump((SyncEmployeeRequest arg) => SyncEmployee(arg), updated, input);


            // The vendor value reported per row is VendorEmployeeID, matched to the row through
            // EmployeeId against the result Identifier.
            var mergedResult =
                 updated.Join(results, arg => arg.EmployeeId, arg => arg.Identifier, (first, second) => new SyncExcelResponse(first.EmployeeId, second?.WebResponse?.VendorEmployeeID, second?.WebResponse?.ResponseCode, second?.WebResponse?.ErrorDescription))?.ToList();
            csvResult = null;
            results = null;
            //Return response, including location of Success/Fail Vendor ID
            var outputCsvFile = GetOutputCSVFile(inputCsvFile, "Employees_Output_Dump");
            WriteResultToCSV(outputCsvFile, mergedResult);
            return new SyncEmployeeDumpResponse()
            {
                OutputCSVFile = Regex.Escape(outputCsvFile),
                ResponseCode = NorsaVexConstant.Success
            };
        }


        /// <summary>
        /// Follows the same dump sequence, keyed on CustomerContactId, with VendorAdminUserID as
        /// the reported vendor value.
        /// </summary>
        public SyncCustomerContactDumpResponse SyncCustomerContactDump(SyncCustomerContactDumpRequest input)
        {
            string inputCsvFile = input.InputCSVFile;
            var csvResult = ImportCSVToEntityList<SyncCustomerContactRequest>(inputCsvFile)?.ToList();
            var updated = csvResult?.Select(x => GetSyncEntityRequestFromRow(x, input, nameof(SyncCustomerContact)))?.ToList();
            var results = SyncEntityDump((SyncCustomerContactRequest arg) => SyncCustomerContact(arg), updated, input);


            var mergedResult =
                 updated.Join(results, arg => arg.CustomerContactId, arg => arg.Identifier, (first, second) => new SyncExcelResponse(first.CustomerContactId, second?.WebResponse?.VendorAdminUserID, second?.WebResponse?.ResponseCode, second?.WebResponse?.ErrorDescription))?.ToList();
            csvResult = null;
            results = null;
            //Return response, including location of Success/Fail Vendor ID
            var outputCsvFile = GetOutputCSVFile(inputCsvFile, "Customer_Contacts_Output_Dump");
            WriteResultToCSV(outputCsvFile, mergedResult);
            return new SyncCustomerContactDumpResponse()
            {
                OutputCSVFile = Regex.Escape(outputCsvFile),
                ResponseCode = NorsaVexConstant.Success
            };
        }

        public SyncLoginPasswordResponse SyncLoginPassword(SyncLoginPasswordRequest input)
        {
            // A blank AppUserName becomes a null username in both credential paths, so only the
            // password is sent for update.
            input.AppUserName = "";
            // The request is passed on as-is, so it carries CallerInd, VendorId and AdminType into
            // the routing below.
            var response = SyncLoginCredentials(input);
            return new SyncLoginPasswordResponse()
            {
                ConfigSettings = response.ConfigSettings,
                ErrorDescription = response.ErrorDescription,
                ResponseCode = response.ResponseCode,
                Vendor = response.Vendor,
                VendorId = response.VendorId
            };
        }

        public SyncLoginCredentialsResponse SyncLoginCredentials(SyncLoginCredentialsRequest input)
        {
            var result = APIMethodWrapper(input,
            () =>
            {
                var loginResponse = new SyncLoginCredentialsResponse() { ResponseCode = NorsaVexConstant.Success };
                try
                {
                    // Only "C" selects the contact path; any other value, including null, updates
                    // worker credentials.
                    if (input.CallerInd == "C")
                        loginResponse = SyncContactLoginCredentials(input.VendorId, input.AppUserName, input.AppPassword, input.AdminType);
                    else
                        loginResponse = SyncEmployeeLoginCredentials(input.VendorId, input.AppUserName, input.AppPassword);

                }
                catch (Exception ex)
                {
                    // The innermost exception message is preferred, falling back to the outer
                    // message.
                    loginResponse = new SyncLoginCredentialsResponse() { ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message), ResponseCode = NorsaVexConstant.Fail };
                }
                return loginResponse;
            });
            // VendorId is stamped after the wrapper returns, so failure responses also echo the
            // caller's id.
            result.VendorId = input.VendorId;
            return result;
        }



        /// <summary>
        /// Updates the login email address and password.  Not that phone number or full name cannot be updated via the PelleRa API.
        /// </summary>
        private SyncLoginCredentialsResponse SyncEmployeeLoginCredentials(string vendorId, string appUserName, string appPassword, [CallerMemberName] string caller = "")
        {
            var loginResponse = new SyncLoginCredentialsResponse() { ResponseCode = NorsaVexConstant.Success };
            try
            {
                // The worker id is the part before the first '#', so "123#x" gives "123". A null
                // or non-numeric id makes int.Parse throw, which the catch below turns into a Fail
                // response.
                var userId = vendorId?.Split('#')[0];
                var request = new WorkerRegistrationRealm
                {
                    username = !string.IsNullOrWhiteSpace(appUserName) ? appUserName : null,
                    password = appPassword
                };
                // this.loginResponse is the cached session field, not the local response of the
                // same name. A null session only yields a null token here rather than throwing.
                var result = api.UpdateWorkerCredentialsMapped(this.loginResponse?.token, attributeListResponse, new UpdateWorkerInput() { user_id = int.Parse(userId), profile_attributes = request });
                // caller defaults through CallerMemberName to the enclosing member. Invoked from
                // the lambda in SyncLoginCredentials, that is SyncLoginCredentials.
                loginResponse = SetResponse(result, () => new SyncLoginCredentialsResponse(), caller, vendorId);
                return loginResponse;
            }
            catch (Exception ex)
            {
                loginResponse = new SyncLoginCredentialsResponse() { ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message), ResponseCode = NorsaVexConstant.Fail };
                return loginResponse;
            }
        }

        private SyncLoginCredentialsResponse SyncContactLoginCredentials(string vendorId, string appUserName, string appPassword, string adminType, [CallerMemberName] string caller = "")
        {
            var loginResponse = new SyncLoginCredentialsResponse() { ResponseCode = NorsaVexConstant.Success };
            try
            {
                // admin_type is parsed with int.Parse, so a missing or non-numeric AdminType
                // throws and comes back as Fail.
                var request = new AddUpdateAdminUserCredentialsRequest
                {
                    cur_user_id = ParseNullableInt(GetUserId(vendorId)),
                    username = !string.IsNullOrWhiteSpace(appUserName) ? appUserName : null,
                    password = appPassword,
                    admin_type = int.Parse(adminType)
                };
                var result = api.AddUpdateAdminUserCredentials(this.loginResponse?.token, request);
                // The result is mapped the same way as in the worker path, with the caller name
                // and vendor id passed along.
                loginResponse = SetResponse(result, () => new SyncLoginCredentialsResponse(), caller, vendorId);
                return loginResponse;
            }
            catch (Exception ex)
            {
                loginResponse = new SyncLoginCredentialsResponse() { ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message), ResponseCode = NorsaVexConstant.Fail };
                return loginResponse;
            }
        }
        #endregion

        public ParseRepeatWoResponse ParseRepeatWo(ParseRepeatWoRequest input) => APIMethodWrapper(input, () =>
        {
            ParseRepeatWoResponse response = new();
            // Null input or blank JSON fails before any deserialization is attempted.
            if (String.IsNullOrWhiteSpace(input?.JsonString))
            {
                return new ParseRepeatWoResponse()
                {
                    ErrorDescription = GetNorsaVexError("Repeat Data cannot be null or empty"),
                    ResponseCode = NorsaVexConstant.Fail,
                };
            }

            try
            {
                var result = JSONUtility.Deserialize<PelleRaJobOrder[]>(input.JsonString);
                // The first array element must carry an ext_order_id; otherwise the payload counts
                // as unparseable.
                if (String.IsNullOrWhiteSpace(result?.FirstOrDefault()?.ext_order_id))
                {
                    return new ParseRepeatWoResponse()
                    {
                        ErrorDescription = GetNorsaVexError("Error parsing Repeat Data"),
                        ResponseCode = NorsaVexConstant.Fail,
                    };
                }
                // The first order whose id does not end in "-I" is taken, so ["100-I","100"]
                // yields "100". A later element with a null id throws here and is reported by the
                // catch as a parse error.
                var repeatOrder = result?.FirstOrDefault(x => !x.ext_order_id.EndsWith("-I"));
                if (!String.IsNullOrWhiteSpace(repeatOrder?.ext_order_id))
                {
                    // A null repeat_data throws on the first property read and also ends in the
                    // generic parse error. Date and time are both derived from the same
                    // repeat_data pair.
                    response = new ParseRepeatWoResponse()
                    {
                        RepeatWo = repeatOrder.repeat_data.repeat_order ? "Y" : "N",
                        RepeatWoComment = repeatOrder.repeat_data.comment,
                        RepeatWoDate = GetRepeatWoDate(new GetJobOrderTimePayCustomData { date = repeatOrder.repeat_data.date, time = repeatOrder.repeat_data.time }),
                        RepeatWoTime = GetRepeatWoTime(new GetJobOrderTimePayCustomData { date = repeatOrder.repeat_data.date, time = repeatOrder.repeat_data.time }),
                        WorkOrderNo = repeatOrder.ext_order_id,
                        RepeatWoWorkersRequested = repeatOrder.repeat_data.worker_cnt.ToString(),
                        ResponseCode = NorsaVexConstant.Success
                    };
                }
                else
                {
                    // no repeat order found
                    response = new ParseRepeatWoResponse()
                    {
                        ErrorDescription = GetNorsaVexError("No repeat data returned"),
                        ResponseCode = NorsaVexConstant.Fail
                    };
                }

                return response;

            }
            catch (Exception)
            {
                // Every exception is mapped to the same message, so the cause is not returned to
                // the caller.
                return new ParseRepeatWoResponse()
                {
                    ErrorDescription = GetNorsaVexError("Error parsing Repeat Data"),
                    ResponseCode = NorsaVexConstant.Fail
                };
            }


        }, nameof(ParseRepeatWo));

        #region Utility

        const string country = "USA";
        const bool jobOrder_BranchFilter = false;

        Exception loginException = null;
        /// <summary>
        /// Holds the session used for the token by both credential paths. Methods that declare a
        /// local of the same name must use this. to reach it.
        /// </summary>
        LogInResponse loginResponse = null;
        /// <summary>
        /// Passed with the token to UpdateWorkerCredentialsMapped; it stays null until something
        /// assigns it.
        /// </summary>
        GetAttributeListResponse attributeListResponse = null;
        bool jsonOutputFolderSet = false;

        /// <summary>
        /// input?. lets a null request reach SyncEntity with a null vendor id instead of throwing
        /// here. The add and update delegates are supplied for SyncEntity to use.
        /// </summary>
        public SyncEmployeeResponse SyncEmployee(SyncEmployeeRequest input) => 
            SyncEntity(input?.VendorEmployeeId, input, AddEmployee, UpdateEmployee);

        /// <summary>
        /// The customer's vendor id is VendorCustomerNo, paired with AddCustomer and
        /// UpdateCustomer.
        /// </summary>
        public SyncCustomerResponse SyncCustomer(SyncCustomerRequest input) =>
            SyncEntity(input?.VendorCustomerNo, input, AddCustomer, UpdateCustomer);

        /// <summary>
        /// Contacts are matched by VendorAdminUserID, the same field the office admin sync below
        /// uses.
        /// </summary>
        public SyncCustomerContactResponse SyncCustomerContact(SyncCustomerContactRequest input) =>
            SyncEntity(input?.VendorAdminUserID, input, AddContact, UpdateContact);

        /// <summary>
        /// Syncs the office admin user through the customer contact add/update methods
        /// and maps the contact result back to an office admin response.
        /// </summary>
        public SyncOfficeasAdminUserResponse SyncOfficeasAdminUser(SyncOfficeasAdminUserRequest input)
        {
            var response = new SyncOfficeasAdminUserResponse();

            // The office admin request goes through the contact add and update delegates. If the
            // result is null or of another type, the empty response created above is returned with
            // all fields null.
            if (SyncEntity(input?.VendorAdminUserID, input, AddContact, UpdateContact) is SyncCustomerContactResponse result)
            {
                // Each null field of the contact result is replaced with an empty string, so
                // callers of this method never see null fields on success.
                response = new SyncOfficeasAdminUserResponse()
                {
                    ConfigSettings = result.ConfigSettings ?? "",
                    ErrorDescription = result.ErrorDescription ?? "",
                    ResponseCode = result.ResponseCode ?? "",
                    Vendor = result.Vendor ?? "",
                    VendorAdminUserID = result.VendorAdminUserID ?? "",
                };
            }
            return response;
        }


        #endregion
    }
}
