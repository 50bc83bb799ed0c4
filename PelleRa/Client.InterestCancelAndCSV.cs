/*
 * Handles vendor-side work order actions: declining interested employees, cancelling work order
 * positions, verifying hours, updating employees and getting smart links, plus CSV import/export
 * and a parallel sync runner. Most public operations run their body inside APIMethodWrapper under
 * a caller name, and some hand the work to an operation object given this client and the input.
 * Decline and cancel both split the input into one request per work order position, call the
 * vendor once per position, then merge the per-position results into one response. Vendor calls
 * use the token held in loginResponse, which Login and TryInitialize fill in before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Threading.Tasks;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.WorkOrder; 
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestAPI.Models;
using PelleRa.Models;
using NorsaVex.Common.Interfaces;
using System.Xml.Linq;
using System.Collections;
using System.IO;
using PelleRa.Models.RejectInterestedWorkers;
using System.Management.Instrumentation;
using TimeZoneConverter;

namespace PelleRa
{
    #region Interface methods implementation
    public partial class Client
    {
        #region Interface methods implementation

        public DeclineInterestedEmployeesResponse DeclineInterestedEmployees(DeclineInterestedEmployeesRequest input)
        {
            return APIMethodWrapper(input, () => {
                // Date and time are checked before any employee parsing or vendor call, so a blank
                // value ends the operation with nothing sent.
                if (string.IsNullOrWhiteSpace(input.WorkOrderDate) || string.IsNullOrWhiteSpace(input.WorkOrderTime))
                {
                    throw new Exception("Work Order date and time cannot be empty or blank");
                }
                // The work order date is passed as both the start and the end date; only StartDate
                // is used below.
                var jobDates = new JobOrderDateTimes(input.WorkOrderDate, input.WorkOrderDate, input.WorkOrderTime, "60");
                var startDate = jobDates.StartDate;
                var utcDate = DateTime.UtcNow;

                List<DeclineInterestedEmployeesResponse> declineResponse = new List<DeclineInterestedEmployeesResponse>();
                var declineSRequest = new DeclineInterestedEmployeesResponse();
                // Each entry pairs one work order position id with the employee ids to reject on
                // that position.
                var list = GetWorkOrderEmployeeList(input?.VendorEmployeeId);
                foreach (var request in list)
                {
                    // Each employee id is reduced with GetSecondaryID and then ParseInt to get the
                    // integer provider ids the vendor request expects.
                    var reject = new RejectInterestedWorkersRequest { ext_order_id = request.VendorWorkOrderPositionId, provider_list = request.VendorEmployeeList.Select(x => ParseInt(GetSecondaryID(x)))?.ToList()};

                    // The vendor is only called when the shift starts after the current UTC time;
                    // for a shift already started, a locally built response with success set to
                    // true goes through SetResponse instead, so that position is treated like a
                    // vendor success.
                    var apiResponse = startDate > utcDate ? api.RejectInterestedWorkers(loginResponse?.token, reject) : new DeserializedWebResponse<RejectInterestedWorkersResponse> { DeserializedResponse = new RejectInterestedWorkersResponse { success = true } };
                    // The factory builds the success object with the single position id, so every
                    // result carries at most one id in WoPositionId.
                    var r = SetResponse<DeclineInterestedEmployeesResponse, RejectInterestedWorkersResponse>(apiResponse, () => new DeclineInterestedEmployeesResponse { WoPositionId = new List<string>() { request.VendorWorkOrderPositionId } }, caller: "DeclineInterestedEmployees", request.VendorWorkOrderPositionId);
                    declineResponse.Add(r);
                }
                // Only positions whose result code is "S" are reported back; failed positions drop
                // out of WoPositionId.
                var woPostionIds = declineResponse?.Where(x => x.ResponseCode == "S")?.Select(x => x.WoPositionId?.FirstOrDefault())?.ToList() ?? new List<string>();
                // Only the first non-blank error text is kept; later errors from other positions
                // are not reported.
                var errorDescription = declineResponse.Any(x => !string.IsNullOrWhiteSpace(x.ErrorDescription)) ? declineResponse.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.ErrorDescription))?.ErrorDescription : "";
                // "S" only when no result has error text; an empty position list also gives "S",
                // with an empty WoPositionId list.
                var code = declineResponse.All(x => string.IsNullOrWhiteSpace(x.ErrorDescription)) ? "S" : "F";
                return new DeclineInterestedEmployeesResponse { WoPositionId = woPostionIds, ErrorDescription = errorDescription, ResponseCode = code };
            }, caller: "DeclineInterestedEmployees");
        }

        public RemoveInterestedEmployeesResponse RemoveInterestedEmployees(RemoveInterestedEmployeesRequest input)
        {
            // Copies every shared field onto a decline request, so removing interested employees
            // follows the same path and the same date checks as declining them.
            var request = new DeclineInterestedEmployeesRequest
            {
                JSONOutputFolder = input.JSONOutputFolder,
                APIPassword = input.APIPassword,
                APIUsername = input.APIUsername,
                CallerMethod = "DeclineInterestedEmployees",
                JSONOutput = input.JSONOutput,
                LocationTimeZone = input.LocationTimeZone,
                LoginCorpCode = input.LoginCorpCode,
                LoginLocCode = input.LoginLocCode,
                WorkOrderDate = input.WorkOrderDate,
                WorkOrderTime = input.WorkOrderTime,
                SimulateErrorEvery = input.SimulateErrorEvery,
                SimulateTestMode = input.SimulateTestMode,
                VendorEmployeeId = input.VendorEmployeeId,
                VendorEndpoint = input.VendorEndpoint
            };
            // The decline call does its own wrapping and logging; this method only copies the
            // result fields onto the remove response type.
            var apiResponse = DeclineInterestedEmployees(request);
            return new RemoveInterestedEmployeesResponse
            {
                InputJSONFile = apiResponse.InputJSONFile,
                OutputJSONFile = apiResponse.OutputJSONFile,
                ConfigSettings = apiResponse.ConfigSettings,
                ErrorDescription = apiResponse.ErrorDescription,
                ResponseCode = apiResponse.ResponseCode,
                Vendor = apiResponse.Vendor,
                WoPositionId = apiResponse.WoPositionId
            };
        }

        public EmployeeHoursVerifiedbyStaffResponse EmployeeHoursVerifiedbyStaff(EmployeeHoursVerifiedbyStaffRequest input)
        {
            // VerifyHoursOperation receives this client so it can reuse its login state and
            // helpers.
            return APIMethodWrapper(input, () => new VerifyHoursOperation { client = this, input = input }.Execute(), caller: "EmployeeHoursVerifiedbyStaff");
        }

        public CancelWorkOrderResponse CancelWorkOrder(CancelWorkOrderRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var response = new List<CancelWorkOrderResponse.CancelResponse>();
                // A null or empty list throws before any cancel call, so nothing is cancelled when
                // the employee id cannot be parsed.
                var list = GetVendorWorkOrderEmployeeList(input?.VendorEmployeeId);
                if (list == null || list.Count == 0)
                {
                    throw new Exception("Unable to parse Employee Id");
                }
                foreach (var request in list)
                {
                    var orderId = request.VendorWorkOrderPositionId;
                    var vendorEmployeeList = request.VendorEmployeeList;
                    // Null strings become "" and null employee ids become "", so each position
                    // request never carries null text fields.
                    var cancelRequest = new CancelWorkOrderPositionRequest
                    {
                        APIPassword = input.APIPassword ?? "",
                        APIUsername = input.APIUsername ?? "",
                        CallerMethod = "CancelWorkOrderPosition",
                        VendorEndpoint = input.VendorEndpoint ?? "",
                        LocationTimeZone = input.LocationTimeZone ?? "",
                        JSONOutput = input.JSONOutput ?? "",
                        JSONOutputFolder = input.JSONOutputFolder ?? "",
                        VendorEmployeeId = vendorEmployeeList?.Select(x => x ?? "")?.ToList() ?? new List<string>(),
                        VendorWoPositionId = orderId ?? "",
                        ShiftDate = input.ShiftDate,
                        ShiftDuration = input.ShiftDuration,
                        ShiftStartTime = input.ShiftStartTime
                    };
                    var apiResponse = CancelWorkOrderPosition(cancelRequest);

                    // When the position call reports several errors, each becomes its own entry
                    // with the same code and position id, and the single ErrorDescription is
                    // skipped by the continue.
                    if (apiResponse.TempErrorList != null && apiResponse.TempErrorList.Count > 0)
                    {
                        foreach (var t in apiResponse.TempErrorList)
                        {
                            response.Add(new CancelWorkOrderResponse.CancelResponse { ErrorDescription = t, ResponseCode = apiResponse.ResponseCode, VendorWoPositionId = orderId ?? "" });
                        }
                        continue;
                    }

                    response.Add(new CancelWorkOrderResponse.CancelResponse { ErrorDescription = apiResponse.ErrorDescription, ResponseCode = apiResponse.ResponseCode, VendorWoPositionId = orderId ?? "" });
                }
                var responseObject = new CancelWorkOrderResponse { CancelResponseList = response ?? new List<CancelWorkOrderResponse.CancelResponse>() };
                // ResponseCode is set to "F" here only when some entry has error text; otherwise
                // it stays as the response object already holds it.
                if (response == null || response.Any(x => !string.IsNullOrWhiteSpace(x.ErrorDescription)))
                {
                    responseObject.ResponseCode = "F";
                }
                return responseObject;
            }, caller: "CancelWorkOrder");
        }

        public CancelInterestWorkOrderResponse CancelInterestWorkOrder(CancelInterestWorkOrderRequest input)
        {
            try
            {
                // The input is passed directly as a CancelWorkOrderRequest, so both request types
                // share the cancel path.
                CancelWorkOrderResponse response = CancelWorkOrder(input);
                return new CancelInterestWorkOrderResponse
                {
                    CancelResponseList = response.CancelResponseList,
                    ConfigSettings = response.ConfigSettings,
                    ErrorDescription = response.ErrorDescription,
                    ResponseCode = response.ResponseCode,
                    Vendor = response.Vendor
                };
            }
            catch
            {
                // Any exception is turned into a fixed "F" response; the original message is not
                // passed on.
                return new CancelInterestWorkOrderResponse
                {
                    ErrorDescription = "Error in cancel interest work order",
                    ResponseCode = "F"
                };
            }
        }

        public UpdateWorkOrderEmployeesResponse UpdateWorkOrderEmployees(UpdateWorkOrderEmployeesRequest input)
        {
            return APIMethodWrapper(input, () => new UpdateWorkOrderEmployeesOperation { client = this, input = input }.Execute(), caller: "UpdateWorkOrderEmployees");
        }

        public GetSmartLinkResponse GetSmartLink(GetSmartLinkRequest input)
        {
            return APIMethodWrapper(input, () => new SmartLinkOperation { client = this, input = input }.Execute(), caller: "GetSmartLink");
        }
        #endregion
    }
    #endregion 


    public partial class Client : INorsaVexServices
    {
        #region Get Service
        /// <summary>
        /// Requires both a non-blank token and at least one attribute; a login without attributes
        /// still counts as not initialized.
        /// </summary>
        public bool IsInitialized => !string.IsNullOrWhiteSpace(loginResponse?.token) && attributeListResponse?.attrib_list != null && attributeListResponse.attrib_list.Count > 0;

        /// <summary>
        /// The || short-circuits, so InitializeAPI only runs when not initialized, but every read
        /// of this property while uninitialized tries again.
        /// </summary>
        public bool TryInitialize => IsInitialized || InitializeAPI();
        #endregion

        #region Private synchronous services
        private static string GetNorsaVexError(string errorDescription)
        {
            // Example: "bad, id" becomes "{NorsaVex Error} bad  id", with the comma turned into a
            // space.
            return $"{{NorsaVex Error}} {RemoveCommas(errorDescription)}";
        }

        private static string GetVendorError(string errorDescription, string apiName)
        {
            // Example: GetVendorError("bad, id", "Cancel") gives "{Vendor Error} {API:Cancel} bad
            // id".
            return $"{{Vendor Error}} {{API:{apiName}}} {RemoveCommas(errorDescription)}";
        }

        private static object RemoveCommas(string errorDescription)
        {
            // Null or blank text comes back unchanged; other text loses commas and newlines so it
            // fits in one CSV cell.
            if (string.IsNullOrWhiteSpace(errorDescription))
            {
                return errorDescription;
            }
            errorDescription = errorDescription.Replace(',', ' ');
            errorDescription = errorDescription.Replace(Environment.NewLine, " ");
            return errorDescription;
        }
        public bool CheckExtIDFormat(string value)
        {
            // A blank value is accepted; otherwise the value passes only if it contains a hyphen,
            // so "12-3" is true and "123" is false.
            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }
            return value.Contains("-");
        }
        #endregion

        #region Worker Methods Extensions

        private string GetOutputCSVFile(string filePath, string fileName)
        {
            // Swaps the file name in the path for the given name with a .csv extension, keeping
            // the folder.
            filePath = filePath.Replace(Path.GetFileName(filePath), $"{fileName}.csv");
            var outputCSV = filePath;
            var counter = -1;
            while (File.Exists(outputCSV))
            {
                counter++;
                // The suffix goes before the last dot, which is the one of ".csv".
                outputCSV = filePath.Insert(filePath.LastIndexOf('.'), $"_{counter}");
            }
            return outputCSV;
        }

        private void WriteResultToCSV<T>(string filePath, List<T> result)
        {
            try
            {
                var csvFile = "";
                // A null or empty list writes no file at all, not even a header.
                if (result == null || result.Count == 0) { return; }
                // Columns are the string properties of the first item's runtime type, and every
                // row is read with that same property set.
                var properties = result[0].GetType().GetProperties().Where(x => x.PropertyType == typeof(string));
                var props = properties.Select(x => x.Name);
                csvFile += string.Join(",", props) + Environment.NewLine;
                foreach (var res in result)
                {
                    foreach (var prop in properties)
                    {
                        var val = (string)prop.GetValue(res, null);
                        if (!string.IsNullOrWhiteSpace(val))
                        {
                            // Values with a comma or quote are wrapped in quotes with inner quotes
                            // doubled, so He said "hi", ok becomes "He said ""hi"", ok".
                            if (val.Contains(",") || val.Contains("\""))
                            {
                                val = val.Replace("\"", "\"\"");
                                val = '"' + val + '"';
                            }
                        }
                        // Every value, the last one too, is followed by a comma, so data rows end
                        // with a trailing comma the header lacks; nulls become empty cells.
                        csvFile += val != null ? (val + ",") : ",";
                    }
                    csvFile += Environment.NewLine;
                }
                // Any failure, including this write, is swallowed, so callers get no sign that the
                // file was not written.
                File.WriteAllText(filePath, csvFile);
            }
            catch (Exception) { }
        }

        private O GetSyncEntityRequestFromRow<O, I>(O row, I input, string callerMethod)
            where O : BaseRequest
            where I : BaseRequest
        {
            // Credentials and endpoint are copied as they are, while the output and time zone
            // settings turn null into ""; the same row object is changed and returned.
            row.APIPassword = input.APIPassword;
            row.APIUsername = input.APIUsername;
            row.CallerMethod = callerMethod;
            row.VendorEndpoint = input.VendorEndpoint;
            row.JSONOutput = input.JSONOutput ?? "";
            row.JSONOutputFolder = input.JSONOutputFolder ?? "";
            row.LocationTimeZone = input.LocationTimeZone ?? "";
            return row;
        }

        /// <summary>
        /// Create List from CSV, matches column names with property names in T and creates List<T>
        /// </summary>
        /// <typeparam name="T">Type of Entity List</typeparam>
        /// <param name="filepath">Input CSV File Path</param>
        /// <returns>List<T></returns>
        public static T[] ImportCSVToEntityList<T>(string filepath)
        {
            List<T> entiryList = new List<T>();
            // An empty file makes allLines[0] throw, since the header line is read without a
            // check.
            string[] allLines = File.ReadAllLines(filepath);
            // The header is split on plain commas with no quote handling, and its names are later
            // matched against lowercased property names, so column names must be lowercase.
            string[] columnList = allLines[0].Split(',');
            T entityBase = (T)Activator.CreateInstance(typeof(T));
            // Only string and List<string> properties can be filled; T needs a public
            // parameterless constructor for Activator.CreateInstance.
            var propertyInfoList = entityBase.GetType().GetProperties().Where(x => x.PropertyType == typeof(string) || x.PropertyType == typeof(List<string>));
            // The header line is parsed too and then dropped by Skip(1); every other line becomes
            // one entity.
            var processor = allLines.Select(line => ExtractNodesFromCSVLine(line)).Skip(1)
                .Select(x => GetEntityFromStringArray<T>(propertyInfoList, columnList, x))?.ToArray();
            return processor;
        }

        private static T GetEntityFromStringArray<T>(IEnumerable<PropertyInfo> propertyInfoList, string[] columnList, string[] valueList)
        {
            T entity = (T)Activator.CreateInstance(typeof(T));
            try
            {
                foreach (var p in propertyInfoList)
                {
                    // A property with no matching column keeps its default value.
                    if (columnList.Contains(p.Name.ToLower()))
                    {
                        var columnIndex = Array.IndexOf(columnList, p.Name.ToLower());
                        if (p.PropertyType == typeof(string))
                        {
                            // When the row has fewer cells than the header, this index throws and
                            // the catch returns the entity filled up to that point.
                            p.SetValue(entity, valueList[columnIndex], null);
                        }
                        else
                        {
                            var vals = valueList[columnIndex];
                            // A List<string> cell is split again on commas, so a quoted cell "a,b"
                            // becomes two items, and a blank cell becomes an empty list.
                            var splitvals = string.IsNullOrWhiteSpace(vals) ? new List<string>() : vals.Split(',')?.ToList();
                            p.SetValue(entity, splitvals, null);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return entity;
            }
            return entity;
        }

        private static string[] ExtractNodesFromCSVLine(string line)
        {
            try
            {
                // Without a quote followed by a comma there can be no quoted value that spans a
                // comma, so a plain split is enough.
                if (!line.Contains("\","))
                {
                    return line.Split(',');
                }
                // Example: a,"b,c",d splits into a, "b, c", d and is rebuilt below as a, b,c, d.
                var arr = line.Split(',');
                var combinedNodes = new List<string>();
                var isCombine = false;
                var combinedString = "";
                foreach (var item in arr)
                {
                    var isStartDq = item.StartsWith("\"");
                    var isEndDq = item.EndsWith("\"");
                    // A piece that opens a quote without closing it starts merging; in the example
                    // "b switches isCombine on and is not added yet.
                    if (isStartDq && !isEndDq)
                    {
                        isCombine = !isCombine;
                    }
                    if (!isCombine)
                    {
                        combinedNodes.Add(item);
                    }
                    // The opening piece loses its quote and starts the merged text, "b" in the
                    // example.
                    if (isStartDq)
                    {
                        combinedString = item.Substring(1);
                    }
                    else if (isEndDq)
                    {
                        // The closing piece is appended without its quote, the merged value "b,c"
                        // is added, and merging stops.
                        combinedString = combinedString + "," + item.Substring(0, item.Length - 1);
                        combinedNodes.Add(combinedString);
                        isCombine = !isCombine;
                    } 
                    else if (isCombine)
                    {
                        // Middle pieces of a quoted value are joined back with the comma the split
                        // removed.
                        combinedString += "," + item;
                    }
                }
                return combinedNodes.ToArray();
            }
            catch (Exception)
            {
                // A parsing failure gives an empty array, which GetEntityFromStringArray then
                // fills nothing from.
                return new List<string>().ToArray();
            }
        }

        /// <summary>
        /// This method returns response object data, of type O, as a List<WebResponseResult<O>>
        /// </summary>
        public List<WebResponseResult<O>> SyncEntityDump<O, I>(Func<I, O> syncMethod, List<I> requestList, SyncDumpRequest dumpRequest) where I : BaseRequest
        {
            var responseList = new List<WebResponseResult<O>>();
            var taskList = new List<Task<WebResponseResult<O>>>();
            for (var i = 0; i < requestList.Count; i++)
            {
                var row = requestList[i];
                // Every request type must have a property marked with Identifier; First throws
                // otherwise, and the value must be a string.
                var identifierProperty = row.GetType().GetProperties().First(x => x.IsDefined(typeof(Identifier), false));
                taskList.Add(SyncEntityTask<O, I>(syncMethod, row, (string)identifierProperty.GetValue(row, null), dumpRequest));
            }
            var taskArray = taskList.ToArray();
            // All rows run at the same time on the thread pool; WaitAll blocks until each ends and
            // throws an AggregateException if any task faulted.
            Task.WaitAll(taskArray);
            taskList.ForEach(x =>
            {
                // Null results are dropped; the rest keep the order of requestList.
                if (x.Result != null)
                {
                    responseList.Add(x.Result);
                }
            });
            return responseList;
        }

        public Task<WebResponseResult<O>> SyncEntityTask<O, I>(Func<I, O> method, I input, string identifier, SyncDumpRequest dumpRequest) where I : BaseRequest
        {
            return Task.Factory.StartNew(() =>
            {
                // The shared dump settings are written onto each input before the call, so
                // callers' request objects are changed.
                input.SimulateTestMode = dumpRequest.SimulateTestMode;
                bool takeRandom = !string.IsNullOrWhiteSpace(dumpRequest.SimulateErrorRandom) && dumpRequest.SimulateErrorRandom.ToLower() == "y";
                // Next(99) returns 0 to 98, so "Y" comes from 51 to 98, which is 48 of 99 values,
                // when random errors are on.
                input.SimulateErrorEvery = takeRandom ? (random.Next(99) > 50 ? "Y" : "N") : "N";
                return new WebResponseResult<O>(identifier, method(input));
            });
        }

        #region Helpers
        public LogInResponse Login(LogInRequest request)
        {
            // Returns null when the API call itself returns null.
            return api.LogIn(request)?.DeserializedResponse;
        }

        public LogInResponse Login(string APIUsername, string APIPassword, string vendorEndpoint)
        {
            // The URL and credentials must be set first, since TryInitialize logs in with them.
            api.SetUrl(vendorEndpoint);
            SetLoginCredentials(new BaseRequest { APIUsername = APIUsername ?? "", APIPassword = APIPassword ?? "", VendorEndpoint = vendorEndpoint ?? "", CallerMethod = "" });
            if (!TryInitialize)
            {
                // Null means login or attribute loading failed; on success the stored
                // loginResponse is returned.
                return null;
            }
            return loginResponse;
        }

        public GetAttributeListResponse GetAttributesList(LogInRequest loginRequest, GetAttributeListRequest attributesRequest)
        {
            var logInResponse = Login(loginRequest);
            // If login fails, a null token is passed on to the attribute request.
            return api.GetAttributeList(logInResponse?.token, attributesRequest)?.DeserializedResponse;
        }

        #endregion
        #endregion
    }


}
