/*
 * Maps the program's employee, customer and contact sync requests onto vendor API calls, and
 * stores SQS messages in an ODBC table. Each sync method runs its body inside APIMethodWrapper,
 * builds a vendor request from the input, and then either calls `api` with loginResponse?.token
 * or, when SimulateTestMode is "y", builds a fake response that fails with code -107 when
 * SimulateErrorEvery is also "y". The result goes to SetResponse together with a builder for the
 * success payload. Both customer methods share GetPelleRaTimeZone, which reads the zalreRoTimeZone
 * field. On the SQS side, WriteSQSMessagestoODBC refreshes the receipt handles of messages already
 * stored, inserts the new ones, and UpdateSQSDeleteAction records each delete outcome by receipt
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using AWS_SQS;
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.Customer;
using NorsaVex.Common.Models.CustomerContact;
using SyncCustomerContactRequest = NorsaVex.Common.Models.CustomerContact.SyncCustomerContactRequest;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.SQS;
using NorsaVex.Common.Models.SyncEmployee;
using NorsaVex.Common.Models.WorkOrder;
using RestAPI.Models;
using TimeZoneConverter;
using PelleRa.Models;
using PelleRa.Models.AddUpdateAdminUser;
using PelleRa.Models.CreateEnterprise;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// Creates the worker at the vendor. VendorEmployeeID is "user_id#provider_id".
        /// </summary>
        private SyncEmployeeResponse AddEmployee(SyncEmployeeRequest input, [CallerMemberName] string caller = "", bool skipEmployeeIDCheck = false)
        {
            // The work is handed to an AddEmployeeOperation that gets this client and both flags.
            // The label "AddEmployee" is passed to the wrapper directly, because caller holds the
            // name of whoever called AddEmployee.
            return APIMethodWrapper(input, () =>
                new AddEmployeeOperation { input = input, client = this, caller = caller, skipEmployeeIDCheck = skipEmployeeIDCheck }.Execute(), "AddEmployee");

        }

        private static string GetNewAppUsername(string appUserName, string corpCode)
        {
            try
            {
                // A null, empty or blank name is rejected here. The catch below still turns this
                // into the generic error.
                if(string.IsNullOrWhiteSpace(appUserName))
                {
                    throw new Exception("Cannot append to empty username");
                }

                string returnString = "";
                // The corp tag marks a name that was already adjusted once, and it picks which
                // branch runs.
                string corpString = ".lf" + corpCode;
                if(appUserName.Contains(corpString))
                {
                    var corpSubstring = appUserName.Substring(appUserName.LastIndexOf("@"), appUserName.LastIndexOf(corpString) - appUserName.LastIndexOf("@"));

                    // Takes the digits that end the segment as the counter, so digits already at
                    // the end of the domain are counted too. "@mail7" yields "7", which the else
                    // branch bumps to "8".
                    var numbers = new string(corpSubstring.Reverse().TakeWhile(x => Char.IsDigit(x)).Reverse().ToArray());

                    // No trailing digits yet, so the counter starts at 1 and is appended to the
                    // segment.
                    if(string.IsNullOrWhiteSpace(numbers))
                    {
                        numbers = "1";
                        returnString = appUserName.Replace(corpSubstring, corpSubstring + numbers);
                    }
                    else
                    {
                        // A digit run too long for int makes Parse throw, and the catch reports
                        // that as the generic error.
                        var newSubNumb = (int.Parse(numbers) + 1).ToString();
                        // Replaces the counter at the end of the segment: "@m1a2" becomes "@m1a3".
                        var replaced = corpSubstring.Substring(0, corpSubstring.Length - numbers.Length) + newSubNumb;
                        returnString = appUserName.Replace(corpSubstring, replaced);
                    }


                    return returnString;
                }

                returnString = appUserName.Substring(0, appUserName.LastIndexOf(".")) + ".lf" + corpCode + appUserName.Substring(appUserName.LastIndexOf("."));


                return returnString;
            }
            catch (Exception)
            {
                // Every failure in the try block, including the empty-name check, is replaced by
                // this single message, and the original exception is not attached.
                throw new Exception("Error appending to app username");
            }
        }

        /// <summary>
        /// Updates a worker's profile at the vendor. VendorEmployeeId must start with a numeric
        /// user id before '#'. The current details are fetched first so the returned AppUserName is
        /// the incoming one when given, and otherwise the stored one.
        /// </summary>
        public SyncEmployeeResponse UpdateEmployee(SyncEmployeeRequest input, [CallerMemberName] string caller = "", bool skipEmployeeIDCheck = false)
        {
            return APIMethodWrapper(input, () =>
            {
               var response = new SyncEmployeeResponse();
                // "123#9" gives "123", and "123" with no '#' also passes. A null request or null
                // id leaves splitID null, so TryParse fails and the "F" response below is
                // returned.
                var splitID = input?.VendorEmployeeId?.Split('#')[0];
                if(!int.TryParse(splitID, out var employeeID))
                {
                    return new SyncEmployeeResponse { ResponseCode = "F", ErrorDescription = GetNorsaVexError(("Invalid User ID: " + input?.VendorEmployeeId + "; Expected {UserId}#{ProviderId}")) };

                }

                DeserializedWebResponse<UpdateUserProfileResponse> webResponse = null;

                // The lookup is keyed by the program's EmployeeId and is not checked for failure.
                // A null result only means the username falls back to whatever the input holds.
                var employeeDetails = GetEmployeeDetails(new GetEmployeeDetailsRequest()
                {
                    APIPassword = input.APIPassword,
                    APIUsername = input.APIUsername,
                    CallerMethod = "GetEmployeeDetails",
                    JSONOutput = input.JSONOutput,
                    JSONOutputFolder = input.JSONOutputFolder,
                    LocationTimeZone = input.LocationTimeZone,
                    LoginCorpCode = input.LoginCorpCode,
                    LoginLocCode = input.LoginLocCode,
                    VendorEndpoint = input.VendorEndpoint,
                    ExtEmployeeId = input.EmployeeId
                });

                // An unchanged name is cleared on the caller's request object itself. The cleared
                // value is what GetEmployeeProfileAttributes(input) later reads in the live call.
                if (!string.IsNullOrWhiteSpace(employeeDetails?.EmployeeDetails?.AppUserName) && input.AppUserName == employeeDetails?.EmployeeDetails?.AppUserName)
                {
                    input.AppUserName = "";
                }

                // After the clearing above this resolves to the input name when it differs from
                // the stored one, and to the stored name otherwise.
                var username = string.IsNullOrWhiteSpace(input.AppUserName) ? employeeDetails?.EmployeeDetails?.AppUserName : input.AppUserName;

                // Simulation compares case-insensitively, so "Y" and "y" both enable it. The live
                // branch re-parses splitID, which TryParse has already proved numeric.
                if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
                {
                    var simulateError = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";
                    webResponse = new DeserializedWebResponse<UpdateUserProfileResponse>()
                    {
                        RawRequest = "",
                        RawResponse = "",
                        DeserializedResponse = new()
                        {
                            error_code = simulateError ? -107 : null,
                            error_info = simulateError ? new List<string> { "Simulated Vendor Error" } : null,
                            message = simulateError ? "Simulated Vendor Error" : null,
                            success = !simulateError
                        }
                    };
                }
                else
                    webResponse = api.UpdateWorkerMapped(loginResponse?.token, attributeListResponse, new UpdateWorkerInput() { user_id = int.Parse(splitID), profile_attributes = GetEmployeeProfileAttributes(input) });

                // The success payload echoes the input VendorEmployeeId unchanged and carries the
                // resolved username. EmployeeId is given to SetResponse as the record key.
                return SetResponse(webResponse, () => new SyncEmployeeResponse() { VendorEmployeeID = input.VendorEmployeeId, AppUserName = username }, caller, input.EmployeeId);
            }, "UpdateEmployee");
        }

        /// <summary>
        /// Creates the customer as a vendor enterprise. The time zone comes from the shared field
        /// through GetPelleRaTimeZone, and the other fields are copied from the input.
        /// </summary>
        private SyncCustomerResponse AddCustomer(SyncCustomerRequest input, [CallerMemberName] string caller = "", bool skipIDCheck = false)
        {
            return APIMethodWrapper(input, () =>
            {
                var PelleRaTimeZone = GetPelleRaTimeZone();
                var response = new SyncCustomerResponse();
                var request = new CreateEnterpriseRequest()
                {
                    ext_branch_id = input?.CorpLocCode,
                    ext_customer_id = input?.CustomerNo,
                    name = input?.CustomerName,
                    support_email = input?.LocationEmail,
                    support_phone = input?.LocationPhone,
                    time_zone = PelleRaTimeZone,
                    contact_email = input?.Email

                };

                // This empty object is replaced in both branches below.
                var CreateEnterpriseResponse = new DeserializedWebResponse<CreateEnterpriseResponse>();
                if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
                {
                    // A simulated success returns a random enterprise_id from 1000 to 9998. A
                    // simulated failure returns 0.
                    var simulateError = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";
                    CreateEnterpriseResponse = new DeserializedWebResponse<CreateEnterpriseResponse>()
                    {
                        RawRequest = "",
                        RawResponse = "",
                        DeserializedResponse = new()
                        {
                            error_code = simulateError ? -107 : null,
                            enterprise_id = simulateError ? 0 : GetRandom(1000, 9999),
                            message = simulateError ? "Simulated Vendor Error" : null,
                            success = !simulateError
                        }
                    };
                }
                else
                    CreateEnterpriseResponse = api.CreateEnterprise(loginResponse?.token, request);

                // The new enterprise_id becomes VendorCustomerNo.
                return SetResponse(CreateEnterpriseResponse, () => new CreateEnterpriseResult { webResponse = CreateEnterpriseResponse }.Build(), caller, input.CustomerNo);
            }, "AddCustomer");

        }

        /// <summary>
        /// Maps zalreRoTimeZone to a "US/..." name by searching the lowercased Id of the resolved
        /// TimeZoneInfo for fixed keywords. The first match in the order listed wins: an Id of
        /// "Eastern Standard Time" yields "US/Eastern". A blank setting or an Id with none of the
        /// keywords yields "".
        /// </summary>
        string GetPelleRaTimeZone()
        {
            if(string.IsNullOrWhiteSpace(zalreRoTimeZone))
            {
                return "";
            }

            // TZConvert throws for an id it cannot resolve, so an unknown setting fails the
            // calling sync method.
            var tzInfo = TZConvert.GetTimeZoneInfo(zalreRoTimeZone);

            var lowerZone = tzInfo.Id.ToLower();
            if(lowerZone.Contains("eastern"))
            {
                return "US/Eastern";
            }

            if(lowerZone.Contains("alaska"))
            {
                return "US/Alaska";
            }

            if(lowerZone.Contains("central"))
            {
                return "US/Central";
            }
            if(lowerZone.Contains("hawaii"))
            {
                return "US/Hawaii";
            }

            if(lowerZone.Contains("mountain"))
            {
                return "US/Mountain";
            }

            if(lowerZone.Contains("pacific"))
            {
                return "US/Pacific";
            }

            return "";
        }

        /// <summary>
        /// Updates the vendor enterprise that VendorCustomerNo identifies, sending the same fields
        /// AddCustomer sends.
        /// </summary>
        public SyncCustomerResponse UpdateCustomer(SyncCustomerRequest input, [CallerMemberName] string caller = "", bool skipEmployeeIDCheck = false)
        {
            return APIMethodWrapper(input, () =>
           {
               var PelleRaTimeZone = GetPelleRaTimeZone();
               var response = new SyncCustomerResponse();
               DeserializedWebResponse<UpdateEnterpriseResponse> webResponse = null;

               if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
               {
                   // A simulated success echoes VendorCustomerNo through int.Parse, so in
                   // simulation a non-numeric or missing value throws.
                   var simulateError = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";
                   webResponse = new DeserializedWebResponse<UpdateEnterpriseResponse>()
                   {
                       RawRequest = "",
                       RawResponse = "",
                       DeserializedResponse = new()
                       {
                           error_code = simulateError ? -107 : null,
                           message = simulateError ? "Simulated Vendor Error" : null,
                           success = !simulateError,
                           enterprise_id = simulateError ? 0 : int.Parse(input.VendorCustomerNo),
                       }
                   };
               }
               else
               {
                   // Unlike the simulated path, a VendorCustomerNo that is not numeric is sent
                   // here as a null enterprise_id.
                   webResponse = api.UpdateEnterprise(loginResponse?.token, new UpdateEnterpriseRequest()
                   {
                       ext_branch_id = input?.CorpLocCode,
                       ext_customer_id = input?.CustomerNo,
                       name = input?.CustomerName,
                       support_email = input?.LocationEmail,
                       support_phone = input?.LocationPhone,
                       time_zone = PelleRaTimeZone,
                       contact_email = input?.Email,
                       enterprise_id = (!int.TryParse(input?.VendorCustomerNo, out var enterpriseID) ? null : enterpriseID)
                   });
               }

               // The success payload is built by UpdateEnterpriseResult from the web response, and
               // CustomerNo is the record key.
               return SetResponse(webResponse, () => new UpdateEnterpriseResult { webResponse = webResponse }.Build(), caller, input.CustomerNo);
           }, "UpdateCustomer");
        }

        /// <summary>
        /// Creates a vendor admin user for a customer contact. The literal "NOEMAIL" is sent as a
        /// null email, and blank passwords or usernames are sent as null. public_api is true only
        /// for an exact, case-sensitive "Y".
        /// </summary>
        private SyncCustomerContactResponse AddContact(SyncCustomerContactRequest input, [CallerMemberName] string caller = "", bool skipEmployeeIDCheck = false)
        {
            return APIMethodWrapper(input, () =>
            {
                var response = new SyncCustomerContactResponse();
                var request = new AddUpdateAdminUserRequest()
                {
                    admin_type = ParseNullableInt(input.AdminType),
                    ext_branch_id = input.CorpLocCode,
                    branch_id = ParseNullableInt(input.VendorCorpLocCode),
                    email_address = input.Email == "NOEMAIL" ? null : input.Email,
                    enterprise_id = ParseNullableInt(input.VendorCustomerNo),
                    ext_customer_id = input.CustomerNo,
                    first_name = input.FirstName,
                    last_name = input.LastName,
                    password = !string.IsNullOrWhiteSpace(input.AppPassword) ? input.AppPassword : null,
                    phone_number = input.Phone,
                    username = !string.IsNullOrWhiteSpace(input.AppUserName) ? input.AppUserName : null,
                    role_name = input.RoleName,
                    cur_user_id = ParseNullableInt(GetUserId(input?.VendorAdminUserID)),
                    public_api = input.PublicAPI == "Y",
                };

                // Each cross-location id goes through int.Parse, so any non-numeric entry throws
                // before the vendor is called. A null or empty list leaves the field unset.
                if (input?.CrossLocationIds != null && input.CrossLocationIds.Count > 0)
                {
                    request.admin_of_marketplace_branches_ids = input.CrossLocationIds.Select(x => int.Parse(x))?.ToArray();
                }

                DeserializedWebResponse<AddUpdateAdminUserResponse> webResponse = null;
                // A simulated success gets a random user_id from 10000 to 99999 exclusive and a
                // requester_id from 1000 to 9998.
                if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
                {
                    var simulateError = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";
                    webResponse = new DeserializedWebResponse<AddUpdateAdminUserResponse>()
                    {
                        RawRequest = "",
                        RawResponse = "",
                        DeserializedResponse = new()
                        {
                            error_code = simulateError ? -107 : null,
                            message = simulateError ? "Simulated Vendor Error" : null,
                            success = !simulateError,
                            user_id = simulateError ? null : GetRandom(10000, 99999),
                            requester_id = simulateError ? null : GetRandom(1000, 9999)
                        }
                    };
                }
                else
                    webResponse = api.AddUpdateAdminUser(loginResponse?.token, request);

                // VendorAdminUserID combines the new user_id and requester_id, or "" when that
                // yields null.
                return SetResponse(webResponse, () => new SyncCustomerContactResponse() { VendorAdminUserID = CombineIDValues(webResponse?.DeserializedResponse?.user_id.ToString(), webResponse?.DeserializedResponse?.requester_id.ToString()) ?? "" }, caller, input.CustomerContactId);
            }, "AddContact");
        }

        /// <summary>
        /// Builds the same admin-user request as AddContact and sends it through the same vendor
        /// call. The difference is in the success payload: it echoes the input VendorAdminUserID
        /// instead of combining the ids the vendor returns.
        /// </summary>
        public SyncCustomerContactResponse UpdateContact(SyncCustomerContactRequest input, [CallerMemberName] string caller = "", bool skipEmployeeIDCheck = false)
        {
            return APIMethodWrapper(input, () =>
            {
                var response = new SyncCustomerContactResponse();
                var adminRequest = new AddUpdateAdminUserRequest()
                {
                    admin_type = ParseNullableInt(input.AdminType),
                    ext_branch_id = input.CorpLocCode,
                    branch_id = ParseNullableInt(input.VendorCorpLocCode),
                    email_address = input.Email == "NOEMAIL" ? null : input.Email,
                    enterprise_id = ParseNullableInt(input.VendorCustomerNo),
                    ext_customer_id = input.CustomerNo,
                    first_name = input.FirstName,
                    last_name = input.LastName,
                    password = string.IsNullOrWhiteSpace(input.AppPassword) ? null : input.AppPassword,
                    phone_number = input.Phone,
                    username = string.IsNullOrWhiteSpace(input.AppUserName) ? null : input.AppUserName,
                    role_name = input.RoleName,
                    cur_user_id = ParseNullableInt(GetUserId(input?.VendorAdminUserID)),
                    public_api = input.PublicAPI == "Y"
                };

                // As in AddContact, a non-numeric cross-location id makes int.Parse throw.
                if (input?.CrossLocationIds != null && input.CrossLocationIds.Count > 0)
                {
                    adminRequest.admin_of_marketplace_branches_ids = input.CrossLocationIds.Select(id => int.Parse(id))?.ToArray();
                }

                DeserializedWebResponse<AddUpdateAdminUserResponse> adminResponse = null;
                if (!string.IsNullOrWhiteSpace(input.SimulateTestMode) && input.SimulateTestMode.ToLower() == "y")
                {
                    var failSimulation = !string.IsNullOrWhiteSpace(input.SimulateErrorEvery) && input.SimulateErrorEvery.ToLower() == "y";
                    adminResponse = new DeserializedWebResponse<AddUpdateAdminUserResponse>()
                    {
                        RawRequest = "",
                        RawResponse = "",
                        DeserializedResponse = new()
                        {
                            error_code = failSimulation ? -107 : null,
                            message = failSimulation ? "Simulated Vendor Error" : null,
                            success = !failSimulation,
                            user_id = failSimulation ? null : GetRandom(10000, 99999),
                            requester_id = failSimulation ? null : GetRandom(1000, 9999)
                        }
                    };
                }
                else
                {
                    adminResponse = api.AddUpdateAdminUser(loginResponse?.token, adminRequest);
                }

                // A null VendorAdminUserID is returned as "". CustomerContactId is the record key.
                return SetResponse(adminResponse, () => new SyncCustomerContactResponse() { VendorAdminUserID = input.VendorAdminUserID ?? "" }, caller, input.CustomerContactId);
            }, "UpdateContact");
        }

        /// <summary>
        /// Random.Next treats max as exclusive, so GetRandom(1000, 9999) returns 1000 through 9998.
        /// Every simulated id draws from the shared random field.
        /// </summary>
        private int GetRandom(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// Reads an API user's details from the vendor. There is no simulation branch, so this
        /// always calls the live API.
        /// </summary>
        public NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoResponse GetAPIUserInfo(NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var response = new NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoResponse();
                // The id extracted by GetUserId must be numeric, or int.Parse throws inside the
                // wrapper.
                var request = new GetAdminUserInfoRequest()
                {
                    cur_user_id = int.Parse(GetUserId(input.VendorAPIUserID))
                };

                // The new object is overwritten by the call on the next line.
                var webResponse = new DeserializedWebResponse<GetAdminUserInfoResponse>();
                webResponse = api.GetAdminUserInfo(loginResponse?.token, request);


                // Every missing field maps to an empty string or empty list.
                return SetResponse(webResponse, () => new NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoResponse()
                {
                    APIUserName = webResponse?.DeserializedResponse?.user_info?.username ?? "",
                    CrossLocationIds = webResponse?.DeserializedResponse?.user_info?.branch_access?.ToList() ?? new List<string>(),
                    Email = webResponse?.DeserializedResponse?.user_info?.email ?? "",
                    FirstName = webResponse?.DeserializedResponse?.user_info?.first_name ?? "",
                    LastName = webResponse?.DeserializedResponse?.user_info?.last_name ?? "",
                    Phone = webResponse?.DeserializedResponse?.user_info?.phone ?? "",
                    PublicAPI = webResponse?.DeserializedResponse?.user_info?.public_api == true ? "Y" : "N",
                    RoleName = webResponse?.DeserializedResponse?.user_info?.role ?? ""
                }, "", input.CustomerContactId);
            }, "GetAPIUserInfo");
        }

        /// <summary>
        /// Counts a receipt as deleted when its error text is blank or the literal string "NULL".
        /// </summary>
        private static bool DeletedSuccessfully(ReceiptHandleResponse y)
        {
            return string.IsNullOrWhiteSpace(y.ErrorDescription) || y.ErrorDescription == "NULL";
        }
        /// <summary>
        /// Records the delete outcome for each receipt handle in the response. It returns true
        /// whatever each command returns, and a null or empty list runs no SQL.
        /// </summary>
        public GenericResponse<bool> UpdateSQSDeleteAction(GenericResponse<OdbcConnection> connection, DeleteSQSEventMessagesResponse response)
        {

            if (response?.ReceiptHandleResponseList != null && response.ReceiptHandleResponseList.Count > 0)
            {
                foreach (var item in response.ReceiptHandleResponseList)
                {
                    var sqlString = "";
                    // ODBC parameters are positional, so the error text must come first and the
                    // receipt handle second to match the two "?" marks. A null or blank error is
                    // stored as given.
                    sqlString = "Update lfc_sqs_messages SET sqs_delete_action_performed = 'Y', sqs_delete_action_error = ? WHERE receipt_handle_id = ?";
                    ExecuteCommand(connection, sqlString, [
                        new KeyValuePair<OdbcType,object>(OdbcType.VarChar,item.ErrorDescription),
                        new KeyValuePair<OdbcType,object>(OdbcType.VarChar,item.ReceiptHandle)
                        ]);
                }
            }


            return new GenericResponse<bool>(true);
        }

        /// <summary>
        /// Stores one batch of received messages. A single IN query finds the message ids already
        /// in the table. Those rows only get the receipt handle from this batch, and the remaining
        /// messages are inserted one at a time. The first failure returns an exception response,
        /// and the counts cover only the commands that ran.
        /// </summary>
        private GenericResponse<InsertResult> WriteSQSMessagestoODBC(GenericResponse<OdbcConnection> connection, GetMessagesResponse response, string dsn, string corpCode, string locCode, string username, string password)
        {

            try
            {
                int updated = 0;
                int inserted = 0;

                var messageList = response?.MessageList;
                if (messageList == null || messageList.Count == 0)
                {
                    // An empty or missing batch returns success with zero inserts and zero
                    // updates, before any SQL runs. This also keeps GetMessageIds from producing
                    // an empty IN list.
                    return new GenericResponse<InsertResult>(new InsertResult(true, 0, 0));
                }


                var sqlString = "";
                // The ids are embedded as quoted literals built by GetMessageIds, not passed as
                // parameters.
                sqlString = "Select message_id from lfc_sqs_messages where message_id in (" + GetMessageIds(messageList) + ")";

                var queryResponse = ExecuteSelect(connection, sqlString);
                if (queryResponse.Exception != null)
                {
                    return new GenericResponse<InsertResult>(queryResponse.Exception, $"WriteSQSMessagestoODBC");
                }
                DataSet solutionDataSet = queryResponse.Response;

                // Assumes the result set has at least one table whenever Tables is not null. With
                // zero rows the duplicate list is empty, and every message goes on to insertion.
                if (solutionDataSet?.Tables != null && solutionDataSet.Tables[0].Rows != null)
                {
                    // The query is deferred, so the Contains filter below re-enumerates the rows
                    // for each message.
                    var duplicateRecordList = solutionDataSet.Tables[0].AsEnumerable().Select(x => x["message_id"] as string)?.Distinct();

                    foreach (string duplicate in duplicateRecordList)
                    {
                        sqlString = "Update lfc_sqs_messages SET receipt_handle_id = ? WHERE message_id = ?";
                        // If the batch holds the same MessageID twice, First picks the earlier
                        // message's receipt handle.
                        var commandResult = ExecuteCommand(connection, sqlString, [
                            new KeyValuePair<OdbcType,object>(OdbcType.VarChar,messageList.First(x => x.MessageID == duplicate).ReceiptHandle),
                            new KeyValuePair<OdbcType,object>(OdbcType.VarChar,duplicate)
                            ]);

                        // Adds the count ExecuteCommand reports in Response.Value to the update
                        // total.
                        updated += commandResult.Response.Value;
                    }

                    messageList = messageList.Where(x => !duplicateRecordList.Contains(x.MessageID))?.ToList();
                }


                foreach (var message in messageList)
                {
                    // Values are built from a one-item list per message. They must supply the
                    // twenty parameters in the column order of the INSERT below.
                    var valueResponse = GetSQSValuesFromResponse(connection, new List<SQSMessage> { message }, dsn, corpCode, locCode, username, password);
                    if (valueResponse.Exception != null)
                    {
                        return new GenericResponse<InsertResult>(valueResponse.Exception, $"WriteSQSMessagestoODBC");
                    }

                    var odbcValues = valueResponse.Response;

                    // Twenty columns with twenty placeholders. Adding a column means adding a "?"
                    // here and a matching value in GetSQSValuesFromResponse.
                    sqlString = @"INSERT INTO lfc_sqs_messages (lfc_sqs_message_id,
corp_code,
loc_code,
location_id,
message_id,
receipt_handle_id,
vendor_customer_sync_id,
vendor_office_sync_id,
event_type_id,
event_datetime,
vendor_wo_position_sync_id,
zalrero_wo_position_sync_id,
vendor_employee_sync_id,
shift_request_id,
cancel_type_id,
cancel_user_id,
downloaded_datetime,
sqs_delete_action_performed,
sqs_delete_action_error,
json_body)
VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";

                    var queryResult = ExecuteCommand(connection, sqlString, odbcValues.ToArray());
                    inserted += queryResult.Response.Value;
                }


                // For a batch of 5 in which 2 ids were already stored, and each command reports
                // one row, this returns InsertResult(true, 3, 2): inserts first, then updates.
                return new GenericResponse<InsertResult>(new InsertResult(true, inserted, updated));
            }
            catch (Exception ex)
            {
                // Any exception thrown in the body, including from int.Parse-free LINQ or
                // ExecuteCommand, is returned as a failure labelled with this method's name rather
                // than rethrown.
                return new GenericResponse<InsertResult>(ex, $"WriteSQSMessagestoODBC");
            }
        }

        /// <summary>
        /// Builds a comma-separated list of quoted message ids, doubling single quotes inside each
        /// id. Ids "a1" and "O'b" give "'a1','O''b'", and a null id becomes "''".
        /// </summary>
        string GetMessageIds(List<SQSMessage> messageList)
        {
            // An empty or null list returns an empty string.
            if (messageList == null || messageList.Count == 0)
            {
                return string.Empty;
            }
            var asString = messageList.Select(x => $"'{x.MessageID?.Replace("'", "''")}'");
            var joined = string.Join(",", asString);

            return joined;

        }
    }
}
