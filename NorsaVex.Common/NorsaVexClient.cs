/*
 * Turns a generic request envelope into calls on an injected INorsaVexServices and turns the typed
 * replies back into the same envelope. The envelope's criteria carry credentials, an endpoint and
 * a tree of "Key:Delimiter:Value" strings. SyncNorsaVex picks an operation by name through
 * reflection, and each operation wrapper hands CallNorsaVexMethod a lambda that calls Client. On
 * the way in, ConvertToRequestType and SetRequestProperty parse the strings into a typed request;
 * on the way out, ConvertToResponseType and GetPropertyList flatten the typed response into
 * strings of the same shape. App settings are reread on each call and decide the input-only mode
 * and whether debug XML files are written. Exceptions caught along the way come back as
 * ResponseCode "F" with an ErrorDescription prefixed by GetNorsaVexError.
 */
using NorsaVex.Common.Interfaces;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.Customer;
using NorsaVex.Common.Models.CustomerContact;
using SyncCustomerContactRequest = NorsaVex.Common.Models.CustomerContact.SyncCustomerContactRequest;
using NorsaVex.Common.Models.SyncEmployee;
using Newtonsoft.Json;
using RestAPI.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NorsaVex.Common
{

    /// <summary>
    /// This client exposes each vendor operation in two forms. One takes and returns a
    /// WebServicesInput and WebServicesOutput object. The "XML" form takes and returns the same
    /// types serialized as XML. Both forms run through CallNorsaVexMethod, which maps the generic
    /// property list onto a typed request, calls Client, and maps the typed response back.
    /// </summary>
    public class NorsaVexClient
    {
        /// <summary>
        /// The service every non-mock wrapper calls. It may be null: CallNorsaVexMethod then
        /// returns "Client not initialized" with code "F" instead of calling the lambda, unless
        /// input-only mode cuts the call short first.
        /// </summary>
        public INorsaVexServices Client { get; set; }

        /// <summary>
        /// Separator placed between list-valued response fields in GetPropertyList, and also
        /// written as the middle part of those strings so a consumer can split them again. Nothing
        /// shown assigns it after initialization.
        /// </summary>
        private string responseDelimiter = ",";
        private const string delimiterAppSettingKeyName = "MutiRecordDelimiter";
        /// <summary>
        /// Raw value of the DebugFolder setting. It is null or blank when the setting is absent, in
        /// which case ReadAppSettings falls back to a "Debug" folder under the app base directory.
        /// </summary>
        private string debugFolder = string.Empty;
        /// <summary>
        /// Directory that WriteDebugXMLFile writes into. It is recomputed each time ReadAppSettings
        /// runs, so changing DebugFolder in config takes effect on the next call.
        /// </summary>
        public string rootPath = string.Empty;
        public string configSettings = string.Empty;

        /// <summary>
        /// Used as the Vendor value in the three mock responses below.
        /// </summary>
        public const string pelleRaVendorName = "PELLERA";
        public const string tempBuddyVendorName = "TEMPBUDDY";

        /// <summary>
        /// When true, CallNorsaVexMethod never builds a request or contacts Client and returns a
        /// fixed "F" output instead.
        /// </summary>
        private bool inputModeOnly = false;
        /// <summary>
        /// Gates both the input and output debug XML files. It is refreshed from config at the
        /// start of each call that reads settings.
        /// </summary>
        private bool writeXMLFilesSetting = false;
        private bool includeVendorJson = false;

        private string guid
        {
            // Format "N" gives 32 hex digits without hyphens, and the first 5 are kept, for
            // example "3fa9c". One value is taken per call so that its input and output debug
            // files end with the same suffix and can be paired.
            get { return Guid.NewGuid().ToString("N").Substring(0, 5); }
        }

        private string inputFileName(string caller, string identifier)
        {
            // Yields names such as "SyncEmployeeInput_MM_dd_yyyy_hh_mm_ss_3fa9c.xml" with the
            // current local time filled in. "hh" is the 12-hour clock and no AM/PM marker is
            // added, so the per-call suffix is what keeps morning and evening files apart.
            return $"{caller}Input_{DateTime.Now.ToString("MM_dd_yyyy_hh_mm_ss")}_{identifier}.xml";
        }

        private string outputFileName(string caller, string identifier)
        {
            // Same pattern as inputFileName with "Output" in place of "Input", so a call's two
            // files differ only in that word.
            return $"{caller}Output_{DateTime.Now.ToString("MM_dd_yyyy_hh_mm_ss")}_{identifier}.xml";
        }

        public NorsaVexClient()
        {
            // Reading here makes the flags and rootPath valid even if a caller inspects them
            // before the first operation. Each call path rereads them anyway.
            ReadAppSettings();
        }
        
        private void ReadAppSettings()
        {
            // The process configuration's appSettings section. A null collection is tolerated by
            // the ?. guards in each setter below.
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            // configSettings records the values that were read, for diagnostics. Each read,
            // including the per-call reads, starts it anew.
            configSettings = $"responseDelimiter: {responseDelimiter} ";
            // Each Set* helper updates its field and returns the raw text so that configSettings
            // records exactly what was read, including an empty string for a missing key.
            string inputModeStr = SetIsInputModeOnly(appSettings);
            configSettings += $"inputModeOnly: {inputModeStr} ";
            string writeXMLStr = SetWriteXMLFiles(appSettings);
            configSettings += $"writeXMLFilesSetting: {writeXMLStr} ";
            string includeJsonStr = SetIncludeVendorJson(appSettings);
            configSettings += $"includeVendorJson: {includeJsonStr} ";
            string debugFolderStr = SetDebugFolder(appSettings);
            configSettings += $"debugFolder: {debugFolderStr} ";
            // A blank or missing DebugFolder falls back to "<app base>\Debug", for example
            // C:\App\Debug when the base directory is C:\App\. A configured value is used as
            // given, relative or absolute.
            rootPath = (string.IsNullOrWhiteSpace(debugFolder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Debug") : debugFolder);
            // Failures to create the folder are swallowed. WriteDebugXMLFile then finds no
            // directory and skips writing, so debug output quietly stops rather than failing the
            // vendor call.
            try
            {
                if (!Directory.Exists(rootPath))
                    Directory.CreateDirectory(rootPath);
            }
            catch (Exception) { }            
        }

        private string SetIsInputModeOnly(NameValueCollection appSettings)
        {
            // A missing or whitespace-only setting becomes an empty string, so the ToLower call on
            // the next line never sees null.
            var inputModeOnlyStr = !string.IsNullOrWhiteSpace(appSettings?.Get("InputModeOnly")) ? appSettings.Get("InputModeOnly") : string.Empty;
            // Only "y" or "Y" turns the mode on. Values such as "yes", "true" or "1" leave it off.
            inputModeOnly = inputModeOnlyStr.ToLower() == "y";
            return inputModeOnlyStr;
        }

        private string SetWriteXMLFiles(NameValueCollection appSettings)
        {
            var writeXMLStr = !string.IsNullOrWhiteSpace(appSettings?.Get("WriteXMLFiles")) ? appSettings.Get("WriteXMLFiles") : string.Empty;
            // Same rule as InputModeOnly: only a single "y" in either case enables writing the
            // debug XML files.
            writeXMLFilesSetting = writeXMLStr.ToLower() == "y";
            return writeXMLStr;
        }

        private string SetIncludeVendorJson(NameValueCollection appSettings)
        {
            var includeJsonStr = !string.IsNullOrWhiteSpace(appSettings?.Get("IncludeVendorJson")) ? appSettings.Get("IncludeVendorJson") : string.Empty;
            // Same single-"y" rule for the IncludeVendorJson key.
            includeVendorJson = includeJsonStr.ToLower() == "y";
            return includeJsonStr;
        }

        private string SetDebugFolder(NameValueCollection appSettings)
        {
            // Stored as read, possibly null, with no "y" test. ReadAppSettings treats null or
            // whitespace as "use the default folder".
            debugFolder = appSettings?.Get("DebugFolder");
            return debugFolder;
        }

        public WebServicesOutput SyncNorsaVex(WebServicesInput input)
        {
            // A null input or null criteria leaves callerMethod null. GetMethod then throws
            // ArgumentNullException, which the catch turns into an "F" output.
            string callerMethod = input?.WebServicesCriteria?.CallerMethod;
            try
            {
                // Only public instance methods declared on this class are found, and only those
                // taking exactly one WebServicesInput. The "XML" forms, which take a string, and
                // the private helpers cannot be reached this way. The name match is
                // case-sensitive, so "syncemployee" fails while "SyncEmployee" succeeds.
                MethodInfo method = GetType().GetMethod(callerMethod, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new Type[] { typeof(WebServicesInput) }, null);
                // SyncNorsaVex has the matching signature itself, so it is excluded by name to keep
                // a request from dispatching back into the dispatcher forever.
                if(method == null || method.ReturnType != typeof(WebServicesOutput) || method.Name == nameof(SyncNorsaVex))
                    throw new MissingMethodException($"Method Not Found: {callerMethod}");
                // The target methods already catch their own errors. What reaches the catch below
                // is mostly a lookup failure or an exception that escaped conversion inside the
                // target.
                return (WebServicesOutput)method.Invoke(this, new object[] { input });
            }
            catch (Exception error)
            {
                // Invoke wraps the target's exception in TargetInvocationException, so
                // GetBaseException is used to report the inner message. An example result is
                // "{NorsaVex Error} Method Not Found: Foo" with ResponseCode "F".
                return new WebServicesOutput { ErrorDescription = GetNorsaVexError(error.GetBaseException()?.Message ?? error.Message), ResponseCode = "F" };
            }
        }

        /// <summary>
        /// Prefixes messages from this layer with "{NorsaVex Error}", so callers can tell them
        /// apart from text that arrived in a vendor response.
        /// </summary>
        private string GetNorsaVexError(string errorDescription)
        {
            return $"{{NorsaVex Error}} {errorDescription}";
        }

        private string GetVendorError(string errorDescription)
        {
            return $"{{Vendor Error}} {errorDescription}";
        }


        /// <summary>
        /// This returns fixed values without contacting a vendor, but it still follows the
        /// input-only and Client checks in CallNorsaVexMethod.
        /// </summary>
        public WebServicesOutput MockSyncEmployee(WebServicesInput input)
        {
            return CallNorsaVexMethod<SyncEmployeeResponse, SyncEmployeeRequest>(input, x => 
            {
                // The built request x is ignored, but CallNorsaVexMethod still runs
                // ConvertToRequestType first. A malformed property string therefore still fails a
                // mock call with "Error Deserializing Request".
                return new NorsaVex.Common.Models.SyncEmployee.SyncEmployeeResponse() {
                    ResponseCode = "S",
                    ErrorDescription = "NOTE* MOCK RESPONSE",
                    Vendor = pelleRaVendorName,
                    VendorEmployeeID = "2042#3084"
                };
            }, "MockSyncEmployee", true);
        }

        public WebServicesOutput MockSyncCustomer(WebServicesInput input)
        {
            // Like MockSyncEmployee, this still parses and validates the input into a
            // SyncCustomerRequest before returning its fixed values.
            return CallNorsaVexMethod<SyncCustomerResponse, SyncCustomerRequest>(input, x =>
            {
                return new NorsaVex.Common.Models.Customer.SyncCustomerResponse()
                {
                    ResponseCode = "S",
                    ErrorDescription = "NOTE* MOCK RESPONSE",
                    Vendor = pelleRaVendorName,
                    VendorCustomerContactId = "2042",
                    VendorCustomerNo = "2303"
                };
            }, "MockSyncCustomer", true);
        }

        public WebServicesOutput MockSyncContact(WebServicesInput input)
        {
            return CallNorsaVexMethod<SyncCustomerContactResponse, SyncCustomerContactRequest>(input, x =>
            {
                return new NorsaVex.Common.Models.CustomerContact.SyncCustomerContactResponse()
                {
                    ResponseCode = "S",
                    ErrorDescription = "NOTE* MOCK RESPONSE",
                    Vendor = pelleRaVendorName,
                    VendorAdminUserID = "2014"
                };
            }, "MockSyncContact", true);
        }

        public string SyncEmployeeXML(string inputXML)
        {
            // The string form passes a caller name ending in "XML", so its debug files are named
            // apart from the object form's. The string overload writes those files itself and
            // calls the object overload with writeXMLFiles false, so each file is written once.
            return CallNorsaVexMethod<SyncEmployeeResponse, SyncEmployeeRequest>(inputXML, x => Client?.SyncEmployee(x), "SyncEmployeeXML");
        }
        public WebServicesOutput SyncEmployee(WebServicesInput input)
        {
            // Passing true makes the object overload reread settings and write its own input and
            // output debug files, because no outer string overload has done so.
            return CallNorsaVexMethod<SyncEmployeeResponse, SyncEmployeeRequest>(input, x => Client?.SyncEmployee(x), "SyncEmployee", true);
        }

        public WebServicesOutput GetEmployeeDetails(WebServicesInput input)
        {
            // The request and response types are qualified with the Employee namespace, which is
            // not among the using directives.
            return CallNorsaVexMethod<Models.Employee.GetEmployeeDetailsResponse, Models.Employee.GetEmployeeDetailsRequest>(input, x => Client?.GetEmployeeDetails(x), "GetEmployeeDetails", true);
        }
        public string GetEmployeeDetailsXML(string inputXML)
        {
            return CallNorsaVexMethod<Models.Employee.GetEmployeeDetailsResponse, Models.Employee.GetEmployeeDetailsRequest>(inputXML, x => Client?.GetEmployeeDetails(x), "GetEmployeeDetailsXML");
        }
        public string SyncCustomerXML(string inputXML)
        {
            return CallNorsaVexMethod<SyncCustomerResponse, SyncCustomerRequest>(inputXML, x => Client?.SyncCustomer(x), "SyncCustomerXML");
        }
        public WebServicesOutput SyncCustomer(WebServicesInput input)
        {
            return CallNorsaVexMethod<SyncCustomerResponse, SyncCustomerRequest>(input, x => Client?.SyncCustomer(x), "SyncCustomer", true);
        }
        public WebServicesOutput SyncCustomerDump(WebServicesInput input)
        {
            return CallNorsaVexMethod<SyncCustomerDumpResponse, SyncCustomerDumpRequest>(input, x => Client?.SyncCustomerDump(x), "SyncCustomerDump", true);
        }
        public string SyncCustomerDumpXML(string inputXML)
        {
            return CallNorsaVexMethod<SyncCustomerDumpResponse, SyncCustomerDumpRequest>(inputXML, x => Client?.SyncCustomerDump(x), "SyncCustomerDumpXML");
        }

        public WebServicesOutput SyncEmployeeDump(WebServicesInput input)
        {
            return CallNorsaVexMethod<Models.Employee.SyncEmployeeDumpResponse, Models.Employee.SyncEmployeeDumpRequest>(input, x => Client?.SyncEmployeeDump(x), "SyncEmployeeDump", true);
        }
        public string SyncEmployeeDumpXML(string inputXML)
        {
            return CallNorsaVexMethod<Models.Employee.SyncEmployeeDumpResponse, Models.Employee.SyncEmployeeDumpRequest>(inputXML, x => Client?.SyncEmployeeDump(x), "SyncEmployeeDumpXML");
        }

        public WebServicesOutput SyncCustomerContactDump(WebServicesInput input)
        {
            return CallNorsaVexMethod<SyncCustomerContactDumpResponse, SyncCustomerContactDumpRequest>(input, x => Client?.SyncCustomerContactDump(x), "SyncCustomerContactDump", true);
        }
        public string SyncCustomerContactDumpXML(string inputXML)
        {
            return CallNorsaVexMethod<SyncCustomerContactDumpResponse, SyncCustomerContactDumpRequest>(inputXML, x => Client?.SyncCustomerContactDump(x), "SyncCustomerContactDumpXML");
        }

        public string SyncCustomerContactXML(string inputXML)
        {
            return CallNorsaVexMethod<SyncCustomerContactResponse, SyncCustomerContactRequest>(inputXML, x => Client?.SyncCustomerContact(x), "SyncCustomerContactXML");
        }
        public WebServicesOutput SyncCustomerContact(WebServicesInput input)
        {
            return CallNorsaVexMethod<SyncCustomerContactResponse, SyncCustomerContactRequest>(input, x => Client?.SyncCustomerContact(x), "SyncCustomerContact", true);
        }

        public WebServicesOutput SyncOfficeasAdminUser(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.CustomerContact.SyncOfficeasAdminUserResponse, NorsaVex.Common.Models.CustomerContact.SyncOfficeasAdminUserRequest>(input, x => Client?.SyncOfficeasAdminUser(x), "SyncOfficeasAdminUser", true);
        }
        public string SyncOfficeasAdminUserXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.CustomerContact.SyncOfficeasAdminUserResponse, NorsaVex.Common.Models.CustomerContact.SyncOfficeasAdminUserRequest>(inputXML, x => Client?.SyncOfficeasAdminUser(x), "SyncOfficeasAdminUserXML");
        }

        public WebServicesOutput SyncLoginPassword(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SyncEmployee.SyncLoginPasswordResponse, NorsaVex.Common.Models.SyncEmployee.SyncLoginPasswordRequest>(input, x => Client?.SyncLoginPassword(x), "SyncLoginPassword", true);
        }
        public string SyncLoginPasswordXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SyncEmployee.SyncLoginPasswordResponse, NorsaVex.Common.Models.SyncEmployee.SyncLoginPasswordRequest>(inputXML, x => Client?.SyncLoginPassword(x), "SyncLoginPasswordXML");
        }

        public WebServicesOutput SyncLoginCredentials(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SyncEmployee.SyncLoginCredentialsResponse, NorsaVex.Common.Models.SyncEmployee.SyncLoginCredentialsRequest>(input, x => Client?.SyncLoginCredentials(x), "SyncLoginCredentials", true);
        }
        public string SyncLoginCredentialsXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SyncEmployee.SyncLoginCredentialsResponse, NorsaVex.Common.Models.SyncEmployee.SyncLoginCredentialsRequest>(inputXML, x => Client?.SyncLoginCredentials(x), "SyncLoginCredentialsXML");
        }

        public WebServicesOutput CreatePastWorkOrder(WebServicesInput input)
        {
            // The false argument is passed through to Client.CreatePastWorkOrder unchanged.
            // CreateWorkOrder below passes the same value to its own Client method.
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(input, x => Client?.CreatePastWorkOrder(x, false), "CreatePastWorkOrder", true);
        }
        public string CreatePastWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(inputXML, x => Client?.CreatePastWorkOrder(x, false), "CreatePastWorkOrderXML");
        }

        public WebServicesOutput ParseRepeatWo(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.ParseRepeatWoResponse, NorsaVex.Common.Models.WorkOrder.ParseRepeatWoRequest>(input, x => Client?.ParseRepeatWo(x), "ParseRepeatWo", true);
        }
        public string ParseRepeatWoXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.ParseRepeatWoResponse, NorsaVex.Common.Models.WorkOrder.ParseRepeatWoRequest>(inputXML, x => Client?.ParseRepeatWo(x), "ParseRepeatWoXML");
        }
        

        public WebServicesOutput CreateWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(input, x => Client?.CreateWorkOrder(x, false), "CreateWorkOrder", true);
        }
        public string CreateWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(inputXML, x => Client?.CreateWorkOrder(x, false), "CreateWorkOrderXML");
        }

        public WebServicesOutput GetAPIUserInfo(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoResponse, NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoRequest>(input, x => Client?.GetAPIUserInfo(x), "GetAPIUserInfo", true);
        }
        public string GetAPIUserInfoXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoResponse, NorsaVex.Common.Models.CustomerContact.GetAPIUserInfoRequest>(inputXML, x => Client?.GetAPIUserInfo(x), "GetAPIUserInfoXML");
        }

        public string EmployeeCheckInOutByStaffXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.EmployeeCheckInOutByStaffResponse, NorsaVex.Common.Models.WorkOrder.EmployeeCheckInOutByStaffRequest>(inputXML, x => Client?.EmployeeCheckInOutByStaff(x), "EmployeeCheckInOutByStaffXML");
        }

        public WebServicesOutput CreatePastInterestWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(input, x => Client?.CreatePastInterestWorkOrder(x), "CreatePastInterestWorkOrder", true);
        }
        public string CreatePastInterestWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(inputXML, x => Client?.CreatePastInterestWorkOrder(x), "CreatePastInterestWorkOrderXML");
        }

        public WebServicesOutput CreateInterestWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(input, x => Client?.CreateInterestWorkOrder(x), "CreateInterestWorkOrder", true);
        }
        public string CreateInterestWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CreateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CreateWorkOrderRequest>(inputXML, x => Client?.CreateInterestWorkOrder(x), "CreateInterestWorkOrderXML");
        }

        public WebServicesOutput UpdateWorkOrder(WebServicesInput input)
        {
            // Both boolean arguments go to Client.UpdateWorkOrder as false. The Interest variant
            // below calls a Client method that takes no flags.
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderRequest>(input, x => Client?.UpdateWorkOrder(x, false, false), "UpdateWorkOrder", true);
        }

        public WebServicesOutput UpdateInterestWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderRequest>(input, x => Client?.UpdateInterestWorkOrder(x), "UpdateInterestWorkOrder", true);
        }

        public string UpdateWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderRequest>(inputXML, x => Client?.UpdateWorkOrder(x, false, false), "UpdateWorkOrderXML");
        }
        public string UpdateInterestWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderRequest>(inputXML, x => Client?.UpdateInterestWorkOrder(x), "UpdateInterestWorkOrderXML");
        }

        /// <summary>
        /// This operation has no string-based XML form. It is reachable only through the object
        /// form or through SyncNorsaVex.
        /// </summary>
        public WebServicesOutput UpdateWorkOrderPickList(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderPickListResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderPickListRequest>(input, x => Client?.UpdateWorkOrderPickList(x), "UpdateWorkOrderPickList", true);
        }

        public WebServicesOutput GetWorkOrderQualifiedEmployees(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderQualifiedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderQualifiedEmployeesRequest>(input, x => Client?.GetWorkOrderQualifiedEmployees(x), "GetWorkOrderQualifiedEmployees", true);
        }
        public string GetWorkOrderQualifiedEmployeesXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderQualifiedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderQualifiedEmployeesRequest>(inputXML, x => Client?.GetWorkOrderQualifiedEmployees(x), "GetWorkOrderQualifiedEmployeesXML");
        }

        public WebServicesOutput GetWorkOrderAssignedEmployees(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderAssignedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderAssignedEmployeesRequest>(input, x => Client?.GetWorkOrderAssignedEmployees(x), "GetWorkOrderAssignedEmployees", true);
        }
        public string GetWorkOrderAssignedEmployeesXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderAssignedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderAssignedEmployeesRequest>(inputXML, x => Client?.GetWorkOrderAssignedEmployees(x), "GetWorkOrderAssignedEmployeesXML");
        }

        public WebServicesOutput AssignEmployeetoWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.AssignEmployeetoWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.AssignEmployeetoWorkOrderRequest>(input, x => Client?.AssignEmployeetoWorkOrder(x), "AssignEmployeetoWorkOrder", true);
        }
        public string AssignEmployeetoWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.AssignEmployeetoWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.AssignEmployeetoWorkOrderRequest>(inputXML, x => Client?.AssignEmployeetoWorkOrder(x), "AssignEmployeetoWorkOrderXML");
        }

        public WebServicesOutput RemoveEmployeefromWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.RemoveEmployeefromWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.RemoveEmployeefromWorkOrderRequest>(input, x => Client?.RemoveEmployeefromWorkOrder(x), "RemoveEmployeefromWorkOrder", true);
        }
        public string RemoveEmployeefromWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.RemoveEmployeefromWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.RemoveEmployeefromWorkOrderRequest>(inputXML, x => Client?.RemoveEmployeefromWorkOrder(x), "RemoveEmployeefromWorkOrderXML");
        }

        public WebServicesOutput ValidateOfficeSQS(WebServicesInput input)
        {
            // Validation reuses the GetSQSEventMessages request and response types, so its input
            // is parsed against those models' properties.
            return CallNorsaVexMethod<NorsaVex.Common.Models.SQS.GetSQSEventMessagesResponse, NorsaVex.Common.Models.SQS.GetSQSEventMessagesRequest>(input, x => Client?.ValidateOfficeSQS(x), "ValidateOfficeSQS", true);
        }
        public string ValidateOfficeSQSXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SQS.GetSQSEventMessagesResponse, NorsaVex.Common.Models.SQS.GetSQSEventMessagesRequest>(inputXML, x => Client?.ValidateOfficeSQS(x), "ValidateOfficeSQSXML");
        }

        public WebServicesOutput GetSQSEventMessages(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SQS.GetSQSEventMessagesResponse, NorsaVex.Common.Models.SQS.GetSQSEventMessagesRequest>(input, x => Client?.GetSQSEventMessages(x), "GetSQSEventMessages", true);
        }
        /// <summary>
        /// The string form's name differs from the object form's, and its caller string
        /// "GetEventMessagesfromSQSXML" is what appears in the debug file names.
        /// </summary>
        public string GetEventMessagesfromSQSXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SQS.GetSQSEventMessagesResponse, NorsaVex.Common.Models.SQS.GetSQSEventMessagesRequest>(inputXML, x => Client?.GetSQSEventMessages(x), "GetEventMessagesfromSQSXML");
        }

        public WebServicesOutput DeleteSQSEventMessages(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SQS.DeleteSQSEventMessagesResponse, NorsaVex.Common.Models.SQS.DeleteSQSEventMessagesRequest>(input, x => Client?.DeleteSQSEventMessages(x), "DeleteSQSEventMessages", true);
        }
        /// <summary>
        /// As with the get operation, the XML name uses "fromSQS" while the object form is
        /// DeleteSQSEventMessages.
        /// </summary>
        public string DeleteEventMessagesfromSQSXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.SQS.DeleteSQSEventMessagesResponse, NorsaVex.Common.Models.SQS.DeleteSQSEventMessagesRequest>(inputXML, x => Client?.DeleteSQSEventMessages(x), "DeleteEventMessagesfromSQSXML");
        }

        public WebServicesOutput GetWorkOrderNotifiedEmployees(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderNotifiedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderNotifiedEmployeesRequest>(input, x => Client?.GetWorkOrderNotifiedEmployees(x), "GetWorkOrderNotifiedEmployees", true);
        }
        public string GetWorkOrderNotifiedEmployeesXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderNotifiedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderNotifiedEmployeesRequest>(inputXML, x => Client?.GetWorkOrderNotifiedEmployees(x), "GetWorkOrderNotifiedEmployeesXML");
        }

        public WebServicesOutput GetWorkOrderInterestedEmployees(WebServicesInput input)
        {
            // Like EmployeeHoursVerifiedbyStaff and UpdateWorkOrderPickList, this operation has
            // only the object form.
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWorkOrderInterestedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.GetWorkOrderInterestedEmployeesRequest>(input, x => Client?.GetWorkOrderInterestedEmployees(x), "GetWorkOrderInterestedEmployees", true);
        }

        public WebServicesOutput GetWoEmployeeShiftDetails(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsResponse, NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsRequest>(input, x => Client?.GetWoEmployeeShiftDetails(x), "GetWoEmployeeShiftDetails", true);
        }

        public WebServicesOutput GetWoEmployeeShiftDetailsbyRequestId(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsbyRequestIdResponse, NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsbyRequestIdRequest>(input, x => Client?.GetWoEmployeeShiftDetailsbyRequestId(x), "GetWoEmployeeShiftDetailsbyRequestId", true);
        }
        public string GetWoEmployeeShiftDetailsbyRequestIdXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsbyRequestIdResponse, NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsbyRequestIdRequest>(inputXML, x => Client?.GetWoEmployeeShiftDetailsbyRequestId(x), "GetWoEmployeeShiftDetailsbyRequestIdXML");
        }

        public WebServicesOutput GetWoEmployeeShiftHoursWorked(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftHoursWorkedResponse, NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftHoursWorkedRequest>(input, x => Client?.GetWoEmployeeShiftHoursWorked(x), "GetWoEmployeeShiftHoursWorked", true);
        }
        public string GetWoEmployeeShiftHoursWorkedXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftHoursWorkedResponse, NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftHoursWorkedRequest>(inputXML, x => Client?.GetWoEmployeeShiftHoursWorked(x), "GetWoEmployeeShiftHoursWorkedXML");
        }

        public string GetWoEmployeeShiftDetailsXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsResponse, NorsaVex.Common.Models.WorkOrder.GetWoEmployeeShiftDetailsRequest>(inputXML, x => Client?.GetWoEmployeeShiftDetails(x), "GetWoEmployeeShiftDetailsXML");
        }

        public WebServicesOutput DeclineInterestedEmployees(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.DeclineInterestedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.DeclineInterestedEmployeesRequest>(input, x => Client?.DeclineInterestedEmployees(x), "DeclineInterestedEmployees", true);
        }
        public string DeclineInterestedEmployeesXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.DeclineInterestedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.DeclineInterestedEmployeesRequest>(inputXML, x => Client?.DeclineInterestedEmployees(x), "DeclineInterestedEmployeesXML");
        }

        public WebServicesOutput RemoveInterestedEmployees(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.RemoveInterestedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.RemoveInterestedEmployeesRequest>(input, x => Client?.RemoveInterestedEmployees(x), "RemoveInterestedEmployees", true);
        }
        public string RemoveInterestedEmployeesXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.RemoveInterestedEmployeesResponse, NorsaVex.Common.Models.WorkOrder.RemoveInterestedEmployeesRequest>(inputXML, x => Client?.RemoveInterestedEmployees(x), "RemoveInterestedEmployeesXML");
        }

        public WebServicesOutput EmployeeHoursVerifiedbyStaff(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.EmployeeHoursVerifiedbyStaffResponse, NorsaVex.Common.Models.WorkOrder.EmployeeHoursVerifiedbyStaffRequest>(input, x => Client?.EmployeeHoursVerifiedbyStaff(x), "EmployeeHoursVerifiedbyStaff", true);
        }

        public WebServicesOutput CancelWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CancelWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CancelWorkOrderRequest>(input, x => Client?.CancelWorkOrder(x), "CancelWorkOrder", true);
        }
        public string CancelWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CancelWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CancelWorkOrderRequest>(inputXML, x => Client?.CancelWorkOrder(x), "CancelWorkOrderXML");
        }

        public WebServicesOutput CancelInterestWorkOrder(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CancelInterestWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CancelInterestWorkOrderRequest>(input, x => Client?.CancelInterestWorkOrder(x), "CancelInterestWorkOrder", true);
        }
        public string CancelInterestWorkOrderXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.CancelInterestWorkOrderResponse, NorsaVex.Common.Models.WorkOrder.CancelInterestWorkOrderRequest>(inputXML, x => Client?.CancelInterestWorkOrder(x), "CancelInterestWorkOrderXML");
        }

        public WebServicesOutput EmployeeCheckInOutByStaff(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.EmployeeCheckInOutByStaffResponse, NorsaVex.Common.Models.WorkOrder.EmployeeCheckInOutByStaffRequest>(input, x => Client?.EmployeeCheckInOutByStaff(x), "EmployeeCheckInOutByStaff", true);
        }

        public WebServicesOutput UpdateWorkOrderEmployees(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderEmployeesResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderEmployeesRequest>(input, x => Client?.UpdateWorkOrderEmployees(x), "UpdateWorkOrderEmployees", true);
        }

        /// <summary>
        /// The method name and caller string are singular, "UpdateWorkOrderEmployeeXML", while the
        /// object form is UpdateWorkOrderEmployees.
        /// </summary>
        public string UpdateWorkOrderEmployeeXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderEmployeesResponse, NorsaVex.Common.Models.WorkOrder.UpdateWorkOrderEmployeesRequest>(inputXML, x => Client?.UpdateWorkOrderEmployees(x), "UpdateWorkOrderEmployeeXML");
        }

        public WebServicesOutput GetSmartLink(WebServicesInput input)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetSmartLinkResponse, NorsaVex.Common.Models.WorkOrder.GetSmartLinkRequest>(input, x => Client?.GetSmartLink(x), "GetSmartLink", true);
        }

        public string GetSmartLinkXML(string inputXML)
        {
            return CallNorsaVexMethod<NorsaVex.Common.Models.WorkOrder.GetSmartLinkResponse, NorsaVex.Common.Models.WorkOrder.GetSmartLinkRequest>(inputXML, x => Client?.GetSmartLink(x), "GetSmartLinkXML");
        }

        private string GetZalreRoUserValidationError(WebServicesInput zalreRoRequest)
        {
            return String.Empty;
         }

        private string GetZalreRoUserValidationError(string corpCode, string locCode)
        {
            return String.Empty;
        }

        private string CallNorsaVexMethod<O, I>(string inputXML, Func<I, O> action, string caller)
            where O : BaseResponse, new()
            where I : BaseRequest, new()
        {
            // The same five-character tag names both the input and the output debug file of this
            // call.
            string responseID = guid;
            var response = new WebServicesOutput();
            string outputXML = string.Empty;

            try
            {
                // Settings are read here because the inner call is made with writeXMLFiles false
                // and then skips its own read. The input-only flag it checks is the one read here.
                ReadAppSettings();
                // The raw text is written before deserializing, so even XML that cannot be parsed
                // is captured for inspection.
                if (writeXMLFilesSetting) WriteDebugXMLFile(inputFileName(caller, responseID), inputXML);
                // Deserialize and Serialize are extension methods from RestAPI.Utility. A parse
                // failure throws and is handled by the catch below.
                var input = inputXML.Deserialize<WebServicesInput>();
                // The inner call catches its own errors. This path fails only through
                // deserialization, serialization, or an exception escaping the inner catch.
                outputXML = CallNorsaVexMethod(input, action, caller, false).Serialize();
            }
            catch (Exception ex)
            {
                // The failure is returned as serialized XML of an "F" output with no property
                // list, so string callers always receive XML rather than an exception.
                outputXML = new WebServicesOutput()
                {
                    ResponseCode = "F",
                    ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message)
                }.Serialize();
            }

            try
            {
                // Regex.Unescape turns backslash escape sequences into the characters they stand
                // for, but only in the file text. The returned outputXML is unchanged, so the file
                // can differ from what the caller receives.
                if(writeXMLFilesSetting) WriteDebugXMLFile(outputFileName(caller, responseID), Regex.Unescape(outputXML));
            }
            catch(Exception)
            { }
            return outputXML;
        }

        /// <summary>
        /// Core of every operation. Order: optionally reread settings and log the input, stop if
        /// input-only, check Client, run the validation hook, build the request, call the action,
        /// and convert the result. writeXMLFiles is false only when the string overload has already
        /// done the logging and the settings read.
        /// </summary>
        private WebServicesOutput CallNorsaVexMethod<O, I>(WebServicesInput webServicesInput, Func<I, O> action, string caller, bool writeXMLFiles = true)
            where O : BaseResponse, new()
            where I : BaseRequest, new()
        {
            var serviceResponse = new WebServicesOutput();
            // A default O is created up front so that the Client-null and validation branches have
            // a typed object to fill. Their failures then go through the same conversion as real
            // vendor replies.
            O response = new O();
            string responseID = guid;
            try
            {
                // When called from the string overload, both the settings reread and the input
                // file are skipped here, because that overload has already done both.
                if (writeXMLFiles)
                {
                    ReadAppSettings();
                    if (writeXMLFilesSetting) WriteDebugXMLFile(inputFileName(caller, responseID), webServicesInput.Serialize());
                }
                // Input-only mode returns a bare output with no NorsaVex prefix and no property
                // list. It is checked before Client, so a missing Client is not reported in this
                // mode.
                if (!inputModeOnly)
                {
                    if (Client == null)
                    {
                        // The error still goes through ConvertToResponseType below, so the caller
                        // receives the usual root entry named after the response type, with its
                        // fields empty.
                        response.ErrorDescription = GetNorsaVexError("Client not initialized");
                        response.ResponseCode = "F";
                    }
                    else
                    {
                        // A non-blank result stops the call before any request is built and
                        // returns "F" with the NorsaVex prefix.
                        string validationError = GetZalreRoUserValidationError(webServicesInput);
                        if (!String.IsNullOrWhiteSpace(validationError))
                        {
                            response.ResponseCode = "F";
                            response.ErrorDescription = GetNorsaVexError(validationError);
                        }
                        else
                        {
                            // Parsing errors surface here as "Error Deserializing Request; ..."
                            // and are caught below. Client is then never called.
                            var request = ConvertToRequestType<I>(webServicesInput);
                            // If action returns null, ConvertToResponseType throws on the null
                            // response. That lands in the catch below as an "F" result.
                            response = action(request);
                        }
                    }
                    // The conversion also drains the shared RestServices JSON file lists, so it
                    // runs once per call on the success path.
                    serviceResponse = ConvertToResponseType(response, caller, responseID);
                }
                else
                    serviceResponse = new WebServicesOutput { ResponseCode = "F", ErrorDescription = "Service is configured to run in Input Mode Only" };
            }
            catch (Exception ex)
            {
                // A fresh O replaces any partially filled response, so the caller sees only the
                // error fields and no half-populated vendor data.
                response = new O()
                {
                    ResponseCode = "F",
                    ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message)
                };
                // If this conversion itself throws, the exception leaves the method. SyncNorsaVex
                // and the string overload both catch it and return "F".
                serviceResponse = ConvertToResponseType(response, caller, responseID);
            }

            try
            {
                // Requires both the caller's flag and the config setting. String-form calls
                // therefore get their output file from the string overload instead.
                if(writeXMLFiles && writeXMLFilesSetting) WriteDebugXMLFile(outputFileName(caller, responseID), Regex.Unescape(serviceResponse.Serialize()));
            }
            catch (Exception) {}
            return serviceResponse;
        }

        private static I ConvertToRequestType<I>(WebServicesInput zalreRoRequest)
            where I : BaseRequest, new()
        {
            // This runs before the try, so its exceptions are not wrapped with "Error
            // Deserializing Request". A null input or null WebServicesCriteria throws
            // NullReferenceException there.
            zalreRoRequest = HardCodeValidation(zalreRoRequest);
            try
            {
                I request = new I();
                var criteria = zalreRoRequest?.WebServicesCriteria;
                // These fields are copied from the criteria on every request type, whether or not
                // the property list mentions them. A null criteria leaves them null.
                request.APIUsername = criteria?.APIUsername;
                request.APIPassword = criteria?.APIPassword;
                request.VendorEndpoint = criteria?.VendorEndpoint;
                request.LocationTimeZone = criteria?.LocationTimeZone;
                request.CallerMethod = criteria?.CallerMethod;
                request.JSONOutput = criteria?.JSONOutput;
                request.JSONOutputFolder = criteria?.JSONOutputFolder;
                // Login codes come from the separate LoginCredentials block rather than from the
                // property list.
                request.LoginCorpCode = zalreRoRequest?.LoginCredentials?.LoginCorpCode;
                request.LoginLocCode = zalreRoRequest?.LoginCredentials?.LoginLocCode;
                // A null or empty property list yields a request with only the common fields
                // above.
                if (criteria?.PropertyList != null && criteria.PropertyList.Length > 0)
                {
                    Property[] propertyList = null;
                    // The first entry may wrap the fields. If its key equals the request class
                    // name, as "SyncCustomerRequest" or "SyncCustomerRequest::" both do for
                    // SyncCustomerRequest, its children become the field list. Otherwise the
                    // top-level entries are the fields. In the wrapped case, any later top-level
                    // entries are not read.
                    if (typeof(I).Name == GetKeyFromValue(criteria.PropertyList[0].Value))
                    {
                        // A matching wrapper with a null child list makes ToArray throw, which the
                        // catch reports as "Error Deserializing Request".
                        propertyList = criteria.PropertyList[0].PropertyList.ToArray();
                    }
                    else
                    {
                        propertyList = criteria.PropertyList;
                    }
                    // Properties are applied in order, and SetValue overwrites. If a key appears
                    // twice, the later entry wins: "Name::A" then "Name::B" leaves Name as "B".
                    foreach (var currentProperty in propertyList)
                    {
                        SetRequestProperty(request, currentProperty);
                    }
                }
                return request;
            }
            catch (Exception ex)
            {
                // The message then gains the NorsaVex prefix in CallNorsaVexMethod, for example
                // "{NorsaVex Error} Error Deserializing Request;  Error: ...; Error Property:
                // ...;".
                throw new Exception("Error Deserializing Request; " + (ex.GetBaseException()?.Message ?? ex.Message));
            }
        }

        private static WebServicesInput HardCodeValidation(WebServicesInput zalreRoRequest)
        {
            // Matches only a first entry whose Value is exactly "SyncCustomerRequest", with no
            // colons. "SyncCustomerRequest::" is passed through untouched.
            if (zalreRoRequest.WebServicesCriteria.PropertyList?.FirstOrDefault()?.Value == "SyncCustomerRequest")
            {
                // The following property is defined as TEXT so we need to remove it. TEXT property type in the BaseREquest is marked as read only property, so the value is not persisted.
                if((zalreRoRequest.WebServicesCriteria.PropertyList[0].PropertyList.Any(x=> x.Value == "SyncCustomerContactRequest")))
                    zalreRoRequest.WebServicesCriteria.PropertyList[0].PropertyList.Remove(zalreRoRequest.WebServicesCriteria.PropertyList[0].PropertyList.First(x => x.Value == "SyncCustomerContactRequest"));
            }
            // The same object is returned, not a copy.
            return zalreRoRequest;
        }

        private static void SetRequestProperty<I>(I modelRequest, Property baseRequestProperty)
        {
            // For "Skills:|:A|B", the key is "Skills", the delimiter "|" and the value "A|B". For
            // "Name::John", the key is "Name", the delimiter null and the value "John".
            string key = GetKeyFromValue(baseRequestProperty.Value);
            string delimiter = GetDelimiterFromValue(baseRequestProperty.Value);
            string value = GetValueFromValue(baseRequestProperty.Value);
            // The match is exact and case-sensitive against the runtime type's public properties,
            // so "name" does not set Name.
            var modelProperty = modelRequest.GetType().GetProperties().FirstOrDefault( x => x.Name == key);
            // Exclude properties that are not available
            if (modelProperty == null)
                return;
            // Validation returns rather than throws, so the thrown message here can include the
            // offending raw string for the caller.
            var exception = ValidateProperty(modelProperty, baseRequestProperty, key, delimiter, value);
            if (exception != null)
                throw new Exception($" Error: {exception.GetBaseException()?.Message ?? exception.Message}; Error Property: {baseRequestProperty?.Value};");
            // Entries with children build a nested object or list. Leaf entries are assigned from
            // their text value.
            if (baseRequestProperty.PropertyList != null && baseRequestProperty.PropertyList.Count > 0)
            {
                // The property type needs a public parameterless constructor. An interface or
                // abstract type makes CreateInstance throw, and ConvertToRequestType reports that
                // as a deserialization error.
                var innerModelProperty = Activator.CreateInstance(modelProperty.PropertyType);
                if(typeof(IList).IsAssignableFrom(modelProperty.PropertyType))
                {
                    if(innerModelProperty is IList innerModelList)
                    {
                        foreach (var currentInnerBaseSubProperty in baseRequestProperty.PropertyList)
                        {
                            // Each child entry becomes one list element, built from the element
                            // type of the generic list (List<T> gives T). Add returns the new
                            // index. For example, two children holding "Name::A" and "Name::B"
                            // produce two elements with Name set to A and B.
                            var newItemIndex = innerModelList.Add(Activator.CreateInstance(innerModelList.GetType().GetGenericArguments()[0]));
                            foreach (var currentSubProperty in currentInnerBaseSubProperty.PropertyList)
                            {
                                // The element's fields come from the child's own PropertyList. The
                                // child's Value is not used.
                                SetRequestProperty(innerModelList[newItemIndex], currentSubProperty);
                            }
                        }
                    }  
                }
                else
                {
                    // For a nested object, each child is applied directly to the new instance
                    // through the same parsing and validation.
                    foreach (var currentInnerBaseSubProperty in baseRequestProperty.PropertyList)
                    {
                        SetRequestProperty(innerModelProperty, currentInnerBaseSubProperty);
                    }
                }
                // The nested value is always a newly built instance and replaces whatever the
                // property held.
                modelProperty.SetValue(modelRequest, innerModelProperty, null);
            }
            else
            {
                // A non-blank delimiter sends the value and delimiter to
                // CommonFunctions.GetListFromCommaDeliminatedValue, and its result is assigned to
                // the property.
                if (!String.IsNullOrWhiteSpace(delimiter))
                {
                    modelProperty.SetValue(modelRequest, CommonFunctions.GetListFromCommaDeliminatedValue(value, delimiter), null);
                }
                else
                {
                    // The text is assigned as a string. If the property has another type, SetValue
                    // throws ArgumentException, which ConvertToRequestType wraps.
                    modelProperty.SetValue(modelRequest, value, null);
                }
            }
        }

        private static Exception ValidateProperty(PropertyInfo modelProperty, Property baseRequestProperty, string key, string delimiter, string value)
        {
            // Children are rejected only for string and List<string> properties. Any other type
            // accepts a child list.
            if (baseRequestProperty?.PropertyList != null && (baseRequestProperty?.PropertyList.Count > 0))
            {
                if (modelProperty.PropertyType == typeof(string))
                {
                    return new Exception("Property List not expected for property of type string");
                }
                else if (modelProperty.PropertyType == typeof(List<string>))
                {
                    return new Exception("Property List not expected for property of type List<string>");
                }
            }
            else
            {
                // Counts the colons in the raw string. "Name:John" has one and fails for string or
                // string-list properties. A null Value gives a null count, and the lifted
                // comparison is false, so the check is skipped.
                if(baseRequestProperty?.Value?.Count(x => x == ':') < 2)
                {
                    // IList<string> covers List<string> and string[] alike.
                    if (modelProperty.PropertyType == typeof(string) || typeof(IList<string>).IsAssignableFrom(modelProperty.PropertyType))
                    {
                        // The doubled braces print literally, giving "Incorrect format
                        // {NodeKey}:{Delimiter}:{NodeValue}".
                        return new Exception($"Incorrect format {{NodeKey}}:{{Delimiter}}:{{NodeValue}}");
                    }
                }
                // For example, "Tags::a,b" on a List<string> property is rejected because its
                // middle part is empty.
                if (typeof(IList<string>).IsAssignableFrom(modelProperty.PropertyType) && string.IsNullOrWhiteSpace(delimiter))
                {
                    return new Exception("Missing Delimiter for property of type List<string>");
                }
                else if (modelProperty?.PropertyType == typeof(string) && !string.IsNullOrWhiteSpace(delimiter))
                {
                    return new Exception($"Delimiter '{delimiter}' not expected for property of type string");
                }
            }
            // For properties marked with NorsaVexRequiredTypeAttribute, the value after the second
            // colon must not be blank. This applies to nested properties too, whose value is
            // usually null.
            if(Attribute.IsDefined(modelProperty, typeof(NorsaVexRequiredTypeAttribute)))
            {
                // The value is the text after the second colon, so "Code::" and "Code::  " both
                // fail for a required property.
                if(String.IsNullOrWhiteSpace(value))
                    return new Exception($"{modelProperty.Name} cannot be empty or whitespace");
            }
            return null;
        }

        private static string GetValueFromValue(string value)
        {
            try
            {
                // With no colon at all, the result is null. A null input throws inside the try and
                // also yields null.
                if (value.Contains(":"))
                {
                    // Two cuts remove the key and the delimiter. "Skills:|:A|B" becomes "|:A|B"
                    // and then "A|B". Colons after the second are kept, so "Time::10:30" gives
                    // "10:30".
                    value = value.Substring(value.IndexOf(':') + 1);
                    // With only one colon, as in "Name:John", IndexOf returns -1 here and
                    // Substring(0) keeps "John" unchanged.
                    value = value.Substring(value.IndexOf(':') + 1);
                    return value;
                }
            }
            catch (Exception) { }
            return null;
        }

        private static string GetDelimiterFromValue(string value)
        {
            try
            {
                if (value.Contains(":"))
                {
                    // At least two colons are required. "Name:John" therefore has no delimiter,
                    // and a delimiter can never contain a colon.
                    if (value.Count(x => x == ':') > 1)
                    {
                        value = value.Substring(value.IndexOf(':') + 1);
                        value = value.Substring(0, value.IndexOf(':'));
                        // An empty or whitespace middle part, as in "Name::John", becomes null, so
                        // a space cannot serve as a delimiter.
                        return (!String.IsNullOrWhiteSpace(value)) ? value : null;
                    }
                }
            }
            catch (Exception) { }
            return null;
        }

        private static string GetKeyFromValue(string value)
        {
            try
            {
                // The key is the text before the first colon. "Name::John" gives "Name".
                if (value.Contains(":"))
                {
                    return value.Substring(0, value.IndexOf(":"));                   
                }
                // With no colon, the whole string is the key. This is how a bare wrapper entry
                // such as "SyncCustomerRequest" is recognised.
                return value;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Public and used for both success and error responses. It copies the status fields, then
        /// nests all response fields under a single root entry.
        /// </summary>
        public WebServicesOutput ConvertToResponseType<O>(O response, string caller, string identifier)
            where O : BaseResponse, new()
        {
            try
            {
                var returnValue = new WebServicesOutput
                {
                    ErrorDescription = response.ErrorDescription,
                    ResponseCode = response.ResponseCode,
                    Vendor = response.Vendor,
                    InputJSONFile = String.Join(";", RestAPI.RestServices.InputJSONFile),
                    OutputJSONFile = String.Join(";", RestAPI.RestServices.OutputJSONFile)
                };
                // The lists are cleared after they are read, so each conversion reports only the
                // entries collected since the previous conversion.
                RestAPI.RestServices.InputJSONFile = new List<string>();
                RestAPI.RestServices.OutputJSONFile = new List<string>();
                // The root entry's Value is the response class name, mirroring the wrapper shape
                // that ConvertToRequestType accepts on input.
                returnValue.PropertyList = GetPropertyList(response, true);
                return returnValue;
            }
            catch (Exception ex)
            {
                // Any failure, including a null response, is rethrown with this prefix.
                // CallNorsaVexMethod either catches it or lets it reach its own caller.
                throw new Exception($"Error Serializing Response: {ex.GetBaseException()?.Message ?? ex.Message}");
            }
        }

        private List<Property> GetPropertyList(Object response, bool isRoot = false)
        {
            List<Property> propertyList = new List<Property>();
            // Lists of objects become one unnamed entry per item, each holding that item's fields.
            // A List<string> also matches through covariance, but the field loop below handles
            // string lists before they reach here.
            if(response is IEnumerable<object> objList)
            {
                foreach(var item in objList)
                {
                    propertyList.Add(new Property { PropertyList = GetPropertyList(item) });
                }
            }
            else if (isRoot)
            {
                // The root check comes after the list check, so a root object that is itself a
                // list of objects would be emitted as unnamed items instead.
                propertyList.Add(new Property { Value = response.GetType().Name, PropertyList= GetPropertyList(response) });
            }
            else
            {
                // Only properties carrying one of the two ResponseTypeAttribute types are emitted.
                // Other public properties never appear in the output.
                foreach(var property in response?.GetType()?.GetProperties()?.Where(x => Attribute.IsDefined(x, typeof(ResponseTypeAttribute)) || Attribute.IsDefined(x, typeof(AWS_SQS.ResponseTypeAttribute))))
                {
                    var value = property.GetValue(response, null);
                    // A null string becomes "" and a null List<string> becomes an empty list, so
                    // those fields still appear. A null of any other type is left out.
                    if(value == null)
                    {
                        if (property.PropertyType == typeof(List<string>))
                        {
                            value = new List<string>();
                        }
                        else if (property.PropertyType == typeof(string))
                        {
                            value = "";
                        }
                    }
                    if(value != null)
                    {
                        if (value is IEnumerable<string> list)
                        {
                            // For example, Skills holding "A" and "B" gives "Skills:,:A,B", and an
                            // empty list gives "Skills:,:".
                            propertyList.Add(new Property { Value = $"{property.Name}:{responseDelimiter}:{CreateDeliminatedList(list)}" });
                        }
                        else if(value is string text)
                        {
                            // A string uses an empty delimiter slot: Name holding "John" gives
                            // "Name::John", which ValidateProperty accepts as input for a string
                            // property.
                            propertyList.Add(new Property { Value = $"{property.Name}::{text}" });
                        }
                        else
                        {
                            // Any other value, such as a nested object or a list of objects, is
                            // emitted as its bare name with its fields as children.
                            propertyList.Add(new Property { Value = $"{property.Name ?? ""}", PropertyList = GetPropertyList(value) });
                        }
                    }
                }
            }
            return propertyList;
        }

        private string CreateDeliminatedList(IEnumerable<string> stringList)
        {
            // An empty sequence joins to "", which leaves the list part of the entry empty.
            return String.Join(responseDelimiter, stringList);
        }
        
        private void WriteDebugXMLFile(string fileName, string xml)
        {
            try
            {
                // Files with the same name are overwritten. Errors are swallowed so that debug
                // writing never changes the result of a call.
                if (Directory.Exists(rootPath))
                    File.WriteAllText(Path.Combine(rootPath, fileName), xml);
            }
            catch (Exception) { }
        }
    }
}
