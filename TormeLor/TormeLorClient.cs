/*
 * Exposes operations that take a WebServicesInput, either as an object or as XML text, turn its
 * nested Property tree into a typed request by reflection, run a handler, and flatten the typed
 * response back into a Property tree inside a WebServicesOutput. SyncTormeLor picks the public
 * operation named in CallerMethod. Each operation passes its handler to a CallTormeLorMethod
 * overload, which wraps conversion, the handler call and optional debug XML files in error
 * handling, so failures come back as ResponseCode "F" rather than as exceptions. Property values
 * use a Key:Delimiter:Value text form: the Get...FromValue helpers parse it on the way in and
 * GetPropertyList produces it on the way out. Settings from AppSettings live in instance fields
 * and are read again at the start of each call, and the campaign handler logs in through API
 * before creating one campaign for email recipients and one for the rest.
 */
using TormeLor.Models.ReviewTrackers.Common;
using TormeLor.Models.ReviewTrackers.Request;
using TormeLor.Models.ReviewTrackers.Response;
using Newtonsoft.Json;
using RestAPI.Models;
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
using static TormeLor.Models.ReviewTrackers.Common.CommonFunctions;

namespace TormeLor
{
    /// <summary>
    /// Holds per-instance settings, so each instance reads AppSettings in its constructor and again
    /// before each call; nothing here is static except the request conversion helpers and the
    /// campaign handler.
    /// </summary>
    public class TormeLorClient
    {
        /// <summary>
        /// Joins string lists in outgoing Property values, e.g. a list of "a" and "b" becomes
        /// "Name:,:a,b"; it is not read from configuration, only echoed into configSettings.
        /// </summary>
        private string responseDelimiter = ",";
        /// <summary>
        /// Raw DebugFolder setting, possibly null or blank; rootPath falls back to a Debug folder
        /// under the application base directory when it is blank.
        /// </summary>
        private string debugFolder = string.Empty;
        /// <summary>
        /// True only when InputModeOnly is "y" in any case; when true the object overload returns
        /// "F" without converting the request or running the handler.
        /// </summary>
        private bool inputModeOnly;
        /// <summary>
        /// True only when WriteXMLFiles is "y"; controls whether input and output XML pairs are
        /// written under rootPath.
        /// </summary>
        private bool writeXMLFilesSetting;
        /// <summary>
        /// True only when IncludeVendorJson is "y"; it is recorded in configSettings.
        /// </summary>
        private bool includeVendorJson;
        /// <summary>
        /// Folder for debug XML files; WriteDebugXMLFile writes nothing unless this folder exists.
        /// </summary>
        public string rootPath = string.Empty;
        /// <summary>
        /// Human-readable summary of the settings last read, rebuilt from scratch by each
        /// ReadAppSettings call.
        /// </summary>
        public string configSettings = string.Empty;

        public TormeLorClient()
        {
            // Reading settings here means rootPath and the flags are ready even for callers that
            // never go through CallTormeLorMethod.
            ReadAppSettings();
        }

        // Reads the settings from the app
        private void ReadAppSettings()
        {
            // A missing key gives null from Get, which each Set... helper turns into an empty
            // string or a false flag.
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            // Assigning here instead of appending resets the summary, so repeated reads do not
            // keep lengthening it.
            configSettings = "responseDelimiter: " + responseDelimiter + " ";
            // Each helper both sets its field and returns the raw text, so the summary shows what
            // was configured, e.g. "inputModeOnly: Y", rather than the parsed flag.
            string configSetting = SetIsInputModeOnly(appSettings);
            configSettings += "inputModeOnly: " + configSetting + " ";
            configSetting = SetWriteXMLFiles(appSettings);
            configSettings += "writeXMLFilesSetting: " + configSetting + " ";
            configSetting = SetIncludeVendorJson(appSettings);
            configSettings += "includeVendorJson: " + configSetting + " ";
            configSetting = SetDebugFolder(appSettings);
            configSettings += "debugFolder: " + configSetting + " ";

            // Example: with DebugFolder unset, rootPath becomes the application base directory
            // combined with "Debug".
            rootPath = string.IsNullOrWhiteSpace(debugFolder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Debug") : debugFolder;
            try
            {
                // Failure to create the folder is ignored; WriteDebugXMLFile then finds no folder
                // and skips writing, so settings problems never stop a request.
                if (!Directory.Exists(rootPath))
                    Directory.CreateDirectory(rootPath);
            }
            catch (Exception)
            {
                
            }
        }
        private string SetIsInputModeOnly(NameValueCollection appSettings)
        {
            // Blank and whitespace-only values count as unset, which keeps ToLower below from
            // running on null.
            string configSetting = !string.IsNullOrWhiteSpace(appSettings?.Get("InputModeOnly")) ? appSettings.Get("InputModeOnly") : string.Empty;
            // Only "y" or "Y" turns the flag on; "yes", "true" or "1" leave it false.
            inputModeOnly = configSetting.ToLower() == "y";
            return configSetting;
        }
        private string SetWriteXMLFiles(NameValueCollection appSettings)
        {
            string configSetting = !string.IsNullOrWhiteSpace(appSettings?.Get("WriteXMLFiles")) ? appSettings.Get("WriteXMLFiles") : string.Empty;
            writeXMLFilesSetting = configSetting.ToLower() == "y";
            return configSetting;
        }
        private string SetIncludeVendorJson(NameValueCollection appSettings)
        {
            string configSetting = !string.IsNullOrWhiteSpace(appSettings?.Get("IncludeVendorJson")) ? appSettings.Get("IncludeVendorJson") : string.Empty;
            includeVendorJson = configSetting.ToLower() == "y";
            return configSetting;
        }
        private string SetDebugFolder(NameValueCollection appSettings)
        {
            // Unlike the flag helpers this can return null, which both the summary concatenation
            // and the blank check in ReadAppSettings tolerate.
            debugFolder = appSettings?.Get("DebugFolder");
            return debugFolder;
        }

        /// <summary>
        /// ReviewTrackersMethod to handle input and output calls as XML
        /// </summary>
        /// <typeparam name="O"></typeparam>
        /// <typeparam name="I"></typeparam>
        /// <param name="inputXML"></param>
        /// <param name="action"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        private string CallTormeLorMethod<O, I>(string inputXML, Func<I, O> action, string caller) where O : BaseResponse, new() where I : BaseRequest, new()
        {
            // The guid property gives a new five-character value on every read, so it is captured
            // once here and the input and output debug files share the same suffix.
            string identifier = guid;
            string outputXML = string.Empty;
            try
            {
                // Re-reading settings before each call lets writeXMLFilesSetting and inputModeOnly
                // follow the current AppSettings values.
                ReadAppSettings();
                // The raw input XML is written before deserializing, so even input that fails to
                // parse leaves a debug file.
                if (writeXMLFilesSetting)
                    WriteDebugXMLFile(inputFileName(caller, identifier), inputXML);

                // A parse failure jumps to the catch, which answers with a serialized "F" output
                // instead of throwing to the caller.
                WebServicesInput zalreRoRequest = XMLUtility.Deserialize<WebServicesInput>(inputXML);
                // Passing false stops the object overload from reading settings again and writing
                // a second input/output file pair under a different identifier, since this
                // overload writes its own.
                outputXML = XMLUtility.Serialize(CallTormeLorMethod<O, I>(zalreRoRequest, action, caller, false));
            }
            catch (Exception ex)
            {
                // GetBaseException reaches the innermost error, so the description shows the root
                // cause, prefixed with "{TormeLor Error} ".
                outputXML = XMLUtility.Serialize(new WebServicesOutput { ResponseCode = "F", ErrorDescription = GetTormeLorError(ex.GetBaseException()?.Message ?? ex.Message) });
            }
            // Writing the output file is kept in its own try so a file error cannot replace a
            // finished response.
            try
            {
                // Regex.Unescape changes only the text written to the debug file; the XML returned
                // is left escaped.
                if (writeXMLFilesSetting)
                    WriteDebugXMLFile(outputFileName(caller, identifier), Regex.Unescape(outputXML));
            }
            catch (Exception) { }

            return outputXML;
        }

        /// <summary>
        /// TormeLorMethod to handle input and output calls as WebServicesInput and WebServicesOutput
        /// </summary>
        /// <typeparam name="O"></typeparam>
        /// <typeparam name="I"></typeparam>
        /// <param name="webServicesInput"></param>
        /// <param name="action"></param>
        /// <param name="caller"></param>
        /// <param name="writeXMLFiles"></param>
        /// <returns></returns>
        private WebServicesOutput CallTormeLorMethod<O, I>(WebServicesInput webServicesInput, Func<I, O> action, string caller, bool writeXMLFiles = true) where O : BaseResponse, new() where I : BaseRequest, new()
        {
            // Starts as an empty output so the method always has something to return, even if a
            // branch below leaves it unchanged.
            WebServicesOutput webServicesOutput = new WebServicesOutput();
            // An empty response of type O is needed so the validation branch has an object to set
            // "F" on when the handler never runs.
            O tormeLorResponse = new O();
            string identifier = guid;

            try
            {
                // True only for direct object callers; the XML overload passes false because it
                // already read settings and wrote the input file.
                if (writeXMLFiles)
                {
                    ReadAppSettings();
                    if (writeXMLFilesSetting)
                        WriteDebugXMLFile(inputFileName(caller, identifier), XMLUtility.Serialize(webServicesInput));
                }

                // In input-only mode the request is neither validated nor converted, and the fixed
                // message is returned without the "{TormeLor Error}" prefix.
                if (!inputModeOnly)
                {
                    // A non-blank result would stop the handler from running and return "F" with
                    // that message.
                    string validationError = GetZalreRoUserValidationError(webServicesInput);
                    if (!string.IsNullOrWhiteSpace(validationError))
                    {
                        tormeLorResponse.ResponseCode = "F";
                        tormeLorResponse.ErrorDescription = GetTormeLorError(validationError);
                    }
                    else
                    {
                        // Conversion can throw "Error Deserializing Request", which the catch
                        // below turns into an "F" response of type O.
                        I zalreRoRequest = ConvertToRequestType<I>(webServicesInput);
                        // The handler's response replaces the empty O, so whatever ResponseCode
                        // and ErrorDescription it sets pass straight through to the output.
                        tormeLorResponse = action(zalreRoRequest);
                    }

                    // Flattens the typed response, including its ResponseTypeAttribute properties,
                    // into the Property tree the caller receives.
                    webServicesOutput = ConvertToResponseType(tormeLorResponse, caller, identifier);
                }
                else
                    webServicesOutput = new WebServicesOutput { ResponseCode = "F", ErrorDescription = "Service is configured to run in Input Mode Only" };
            }
            catch (Exception ex)
            {
                // Errors from conversion or the handler still go through ConvertToResponseType, so
                // the caller sees the same output shape as on success, with empty defaults for
                // string and List<string> fields.
                tormeLorResponse = new O { ResponseCode = "F", ErrorDescription = GetTormeLorError(ex.GetBaseException()?.Message ?? ex.Message) };
                webServicesOutput = ConvertToResponseType(tormeLorResponse, caller, identifier);
            }

            try
            {
                // Both conditions are needed: the XML overload disables writing here even when the
                // setting is on, because it writes its own output file.
                if (writeXMLFiles && writeXMLFilesSetting)
                    WriteDebugXMLFile(outputFileName(caller, identifier), Regex.Unescape(XMLUtility.Serialize(webServicesOutput)));
            }
            catch (Exception) { }

            return webServicesOutput;
        }

        /// <summary>
        /// This is the main TormeLor method that interfaces with the external API that is used
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public WebServicesOutput SyncTormeLor(WebServicesInput input)
        {
            // Any failure here, including a null or unknown CallerMethod, comes back as an "F"
            // output rather than an exception.
            try
            {
                // This finds and calls the TormeLor method specified on the incoming input object
                var syncHandler = GetType().GetMethod(input?.WebServicesCriteria?.CallerMethod, BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(WebServicesInput) }, null);
                // Only a public instance method taking one WebServicesInput and returning
                // WebServicesOutput qualifies; SyncTormeLor itself is excluded so it cannot
                // dispatch to itself without end. Example: CallerMethod
                // "CreateReviewTrackerCampaign" matches, while "CreateReviewTrackerCampaignXML"
                // takes a string and is rejected.
                if (syncHandler == null || syncHandler.ReturnType != typeof(WebServicesOutput) || syncHandler.Name == nameof(SyncTormeLor))
                    throw new MissingMethodException("Method Not Found: " + input?.WebServicesCriteria?.CallerMethod);

                // Errors inside the invoked method arrive wrapped by reflection; GetBaseException
                // in the catch unwraps them to the original message.
                return (WebServicesOutput)syncHandler.Invoke(this, new object[] { input });
            }
            catch (Exception ex)
            {
                // A null CallerMethod makes GetMethod throw on the null name, so it ends here with
                // an "F" output rather than reaching the missing-method check.
                return new WebServicesOutput { ErrorDescription = GetTormeLorError(ex.GetBaseException()?.Message ?? ex.Message), ResponseCode = "F" };
            }
        }

        /// <summary>
        /// Static and called through the operations below; it returns its own "F" response on
        /// error, so the wrappers see a normal response object instead of an exception.
        /// </summary>
        public static CreateReviewTrackerCampaignResponse CreateReviewTrackerCampaignLocal(CreateReviewTrackerCampaignRequest requestItem)
        {
            try
            {
                // The list starts empty so ResponseCode can be "F" when no recipients were given.
                CreateReviewTrackerCampaignResponse createReviewTrackerCampaignResponse = new CreateReviewTrackerCampaignResponse { ResponseObjectList = new List<CampaignDetail>() };

                //Assumption: there could only be 1 email and 1 sms per campaign
                List<string> emails = requestItem.Recipients?.Where(x => x.Contains("@"))?.ToList();
                List<string> sms = requestItem.Recipients?.Where(x => x.Contains("@") == false)?.ToList();
                // One login token is shared by both campaign calls.
                DeserializedWebResponse<Models.ReviewTrackersAPI.Response.LogInResponse> loginResponse = API.Login(requestItem.APIUrl, requestItem.APIUserName, requestItem.APIUserPassword);
                // A transport error stored on the response is rethrown so the catch reports its
                // message; a missing token is reported separately just below.
                if (loginResponse?.LastException != null) throw loginResponse.LastException;
                if (string.IsNullOrWhiteSpace(loginResponse?.DeserializedResponse?.token))
                    throw new Exception("Unable to login to API");

                // Simulate mode still logs in, but skips the campaign API and fakes results.
                bool isSimulateTestModeEnabled = requestItem.SimulateTestMode?.ToLower() == "y";
                // Email recipients get one campaign using the email template, marked ReturnInd
                // "E".
                if (emails != null && emails.Count > 0)
                {
                    // The fake id is a 32-character hex GUID with status "publish", so simulated
                    // results count as successes in the ResponseCode check.
                    if (isSimulateTestModeEnabled)
                        createReviewTrackerCampaignResponse.ResponseObjectList.Add(new CampaignDetail { Recipients = emails, ReturnIds = Guid.NewGuid().ToString("N"), Status = "publish", ReturnInd = "E" });
                    else
                    {
                        // All email recipients go into a single campaign request, together with
                        // the shared account, location, sender and status fields.
                        DeserializedWebResponse<Models.ReviewTrackersAPI.Response.CreateReviewTrackerCampaignResponse> createReviewTrackerCampaignApiResponse = API.CreateReviewTrackerCampaign(
                            new Models.ReviewTrackersAPI.Request.CreateReviewTrackerCampaignRequest
                            {
                                account_id = requestItem.AccountId,
                                template_id = requestItem.EmailCampaignTemplateId,
                                recipients = emails.ToArray(),
                                status = requestItem.Status,
                                sender_email = requestItem.LocationEmail, 
                                sender_name = requestItem.StaffName,
                                auto_select_sources = true,
                                location_id = requestItem.LocationId
                            },
                            requestItem.APIUrl,
                            requestItem.APIUserName,
                            loginResponse?.DeserializedResponse?.token ?? ""
                        );

                        // An API response without a deserialized body leaves ReturnIds null, which
                        // makes the overall ResponseCode "F".
                        createReviewTrackerCampaignResponse.ResponseObjectList.Add(new CampaignDetail { Recipients = emails, ReturnIds = createReviewTrackerCampaignApiResponse?.DeserializedResponse?.id, Status = createReviewTrackerCampaignApiResponse?.DeserializedResponse?.status, ReturnInd = "E" });
                    }
                }
                // Non-email recipients get a separate campaign with the SMS template, marked
                // ReturnInd "S".
                if (sms != null && sms.Count > 0)
                {
                    if (isSimulateTestModeEnabled)
                        createReviewTrackerCampaignResponse.ResponseObjectList.Add(new CampaignDetail { Recipients = sms, ReturnIds = Guid.NewGuid().ToString("N"), Status = "publish", ReturnInd = "S" });
                    else
                    {
                        // Same request as for email except for the template id and recipient list.
                        DeserializedWebResponse<Models.ReviewTrackersAPI.Response.CreateReviewTrackerCampaignResponse> createReviewTrackerCampaignApiResponse = API.CreateReviewTrackerCampaign(
                            new Models.ReviewTrackersAPI.Request.CreateReviewTrackerCampaignRequest
                            {
                                account_id = requestItem.AccountId,
                                template_id = requestItem.SMSCampaignTemplateId,
                                recipients = sms.ToArray(),
                                status = requestItem.Status,
                                sender_email = requestItem.LocationEmail,
                                sender_name = requestItem.StaffName,
                                auto_select_sources = true,
                                location_id = requestItem.LocationId
                            },
                            requestItem.APIUrl,
                            requestItem.APIUserName,
                            loginResponse.DeserializedResponse.token
                        );
                        // As with email, a missing id here makes the overall result "F".
                        createReviewTrackerCampaignResponse.ResponseObjectList.Add(new CampaignDetail { Recipients = sms, ReturnIds = createReviewTrackerCampaignApiResponse?.DeserializedResponse?.id, Status = createReviewTrackerCampaignApiResponse?.DeserializedResponse?.status, ReturnInd = "S" });
                    }
                }

                // "S" only when at least one campaign was attempted and every one returned an id;
                // example, email succeeds but SMS returns no id gives "F" while both details are
                // still returned.
                createReviewTrackerCampaignResponse.ResponseCode = createReviewTrackerCampaignResponse.ResponseObjectList.Count > 0 && createReviewTrackerCampaignResponse.ResponseObjectList.All(x => !string.IsNullOrWhiteSpace(x.ReturnIds)) ? "S" : "F";

                return createReviewTrackerCampaignResponse;
            }
            catch (Exception ex)
            {
                // Unlike the wrapper errors, this description carries the stack trace and no
                // "{TormeLor Error}" prefix.
                return new CreateReviewTrackerCampaignResponse
                {
                    ErrorDescription = (ex.GetBaseException()?.Message ?? ex.Message) + " Stack Trace: " + ex.StackTrace,
                    ResponseCode = "F"
                };
            }
        }

        public string CreateReviewTrackerCampaignXML(string inputXML)
        {
            // XML entry point: the caller's name is used in debug file names and the handler
            // receives the typed request.
            return CallTormeLorMethod<CreateReviewTrackerCampaignResponse, CreateReviewTrackerCampaignRequest>(inputXML, x => CreateReviewTrackerCampaignLocal(x), nameof(CreateReviewTrackerCampaignXML));
        }
        
        public WebServicesOutput CreateReviewTrackerCampaign(WebServicesInput input)
        {
            // Reachable through SyncTormeLor because it is public, takes one WebServicesInput and
            // returns WebServicesOutput.
            return CallTormeLorMethod<CreateReviewTrackerCampaignResponse, CreateReviewTrackerCampaignRequest>(input, x => CreateReviewTrackerCampaignLocal(x), nameof(CreateReviewTrackerCampaign));
        }

        private string GetTormeLorError(string errorDescription)
        {
            // Prefix marks errors raised inside this client, e.g. "{TormeLor Error} Method Not
            // Found: X".
            return "{TormeLor Error} " + errorDescription;
        }
        private string GetVendorError(string errorDescription)
        {
            // Prefix with the same form as GetTormeLorError for errors attributed to the vendor.
            return "{Vendor Error} " + errorDescription;
        }
        private string GetZalreRoUserValidationError(WebServicesInput zalreRoRequest)
        {
            // Returns an empty string, so the validation branch in CallTormeLorMethod lets every
            // request through to the handler.
            return string.Empty;
        }
        private string GetZalreRoUserValidationError(string corpCode, string locCode)
        {
            // Returns an empty string.
            return string.Empty;
        }
        private string guid
        {
            // Five hex characters from a new GUID, different on every read; callers must store it
            // once to pair files.
            get { return Guid.NewGuid().ToString("N").Substring(0, 5); }
        }
        private string inputFileName(string caller, string identifier)
        {
            // Example: caller "CreateReviewTrackerCampaign" gives
            // "CreateReviewTrackerCampaignInput_" plus a month_day_year_hour_minute_second
            // timestamp, "_", the identifier and ".xml".
            return caller + "Input_" + DateTime.Now.ToString("MM_dd_yyyy_hh_mm_ss") + "_" + identifier + ".xml";
        }
        private string outputFileName(string caller, string identifier)
        {
            // Same pattern as inputFileName with "Output_", so a matching identifier pairs the two
            // files even if the timestamps differ by a second.
            return caller + "Output_" + DateTime.Now.ToString("MM_dd_yyyy_hh_mm_ss") + "_" + identifier + ".xml";
        }

        /// <summary>
        /// This will use reflection and convert the WebServicesInput request into the inputted TormeLor request type
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <param name="zalreRoRequest"></param>
        /// <returns></returns>
        private static I ConvertToRequestType<I>(WebServicesInput zalreRoRequest) where I : BaseRequest, new()
        {
            // Removes data from the request that would otherwise cause a custom activity in the requested workflow to crash
            zalreRoRequest = HardCodeValidation(zalreRoRequest);

            // HardCodeValidation above runs outside this try, so its errors are not wrapped in
            // "Error Deserializing Request".
            try
            {
                I request = new I();
                // The fixed connection and login fields are copied directly; only the PropertyList
                // below goes through reflection.
                WebServicesCriteria baseCriteria = zalreRoRequest?.WebServicesCriteria;
                request.APIUsername = baseCriteria?.APIUsername;
                request.APIPassword = baseCriteria?.APIPassword;
                request.VendorEndpoint = baseCriteria?.VendorEndpoint;
                request.LocationTimeZone = baseCriteria?.LocationTimeZone;
                request.CallerMethod = baseCriteria?.CallerMethod;
                request.JSONOutput = baseCriteria?.JSONOutput;
                request.JSONOutputFolder = baseCriteria?.JSONOutputFolder;
                request.LoginCorpCode = zalreRoRequest?.LoginCredentials?.LoginCorpCode;
                request.LoginLocCode = zalreRoRequest?.LoginCredentials?.LoginLocCode;
                // An empty or null PropertyList leaves the request with only the fixed fields set.
                if (baseCriteria?.PropertyList != null && baseCriteria.PropertyList.Length > 0)
                {
                    Property[] requestPropertyList = null;
                    // Two layouts are accepted: if the first property's key equals the request
                    // type name, e.g. "CreateReviewTrackerCampaignRequest", its children are the
                    // fields; otherwise the top-level list itself holds the fields.
                    if (typeof(I).Name == GetKeyFromValue(baseCriteria.PropertyList[0].Value))
                        requestPropertyList = baseCriteria.PropertyList[0].PropertyList.ToArray();
                    else
                        requestPropertyList = baseCriteria.PropertyList;

                    // Each field is matched by name on the request; unknown names are skipped, and
                    // a badly formatted known field throws and aborts the whole conversion.
                    foreach (Property baseRequestProperty in requestPropertyList)
                        SetRequestProperty(request, baseRequestProperty);
                }
                return request;
            }
            catch (Exception ex)
            {
                // The message is wrapped with a fixed prefix, and the original stack is not kept.
                throw new Exception("Error Deserializing Request; " + (ex.GetBaseException()?.Message ?? ex.Message));
            }
        }

        /// <summary>
        /// Removes a SyncCustomerContactRequest from a SyncCustomerRequest as this would cause a custom activity to fail
        /// </summary>
        /// <param name="zalreRoRequest"></param>
        /// <returns></returns>
        private static WebServicesInput HardCodeValidation(WebServicesInput zalreRoRequest)
        {
            // Only a request whose first property value is exactly "SyncCustomerRequest" is
            // changed.
            if (zalreRoRequest.WebServicesCriteria.PropertyList?.FirstOrDefault()?.Value == "SyncCustomerRequest")
            {
                // Removes only the first "SyncCustomerContactRequest" child; this changes the
                // input object itself, not a copy.
                if (zalreRoRequest.WebServicesCriteria.PropertyList[0].PropertyList.Any(x => x.Value == "SyncCustomerContactRequest"))
                    zalreRoRequest.WebServicesCriteria.PropertyList[0].PropertyList.Remove(zalreRoRequest.WebServicesCriteria.PropertyList[0].PropertyList.First(x => x.Value == "SyncCustomerContactRequest"));
            }
            return zalreRoRequest;
        }

        /// <summary>
        /// This does the real work of converting the base property request into the request property
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <param name="modelRequest"></param>
        /// <param name="baseRequestProperty"></param>
        private static void SetRequestProperty<I>(I modelRequest, Property baseRequestProperty)
        {
            // Example: "Tags:,:a,b" gives key "Tags", delimiter "," and value "a,b"; "Name::Bob"
            // gives key "Name", no delimiter and value "Bob".
            string key = GetKeyFromValue(baseRequestProperty.Value);
            string delimiter = GetDelimiterFromValue(baseRequestProperty.Value);
            string value = GetValueFromValue(baseRequestProperty.Value);

            // Find the property on the inputted request; if not there, just move to the next one
            PropertyInfo modelProperty = modelRequest.GetType().GetProperties().FirstOrDefault(x => x.Name == key);
            // Unknown keys are ignored, so extra input fields do not cause errors.
            if (modelProperty == null) return;

            // Validation runs before any value is set, so an invalid property leaves this target
            // untouched and throws with the raw property text.
            Exception propertyError = ValidateProperty(modelProperty, baseRequestProperty, key, delimiter, value);
            if (propertyError != null)
                throw new Exception(" Error: " + (propertyError.GetBaseException()?.Message ?? propertyError.Message) + "; Error Property: " + baseRequestProperty?.Value + ";");

            // A property with children is built as an object or list instead of being set from its
            // text value.
            if (baseRequestProperty.PropertyList != null && baseRequestProperty.PropertyList.Count > 0)
            {
                // The property type needs a public parameterless constructor, or this throws.
                object instance = Activator.CreateInstance(modelProperty.PropertyType);

                // List properties treat each child Property as one item, with that child's own
                // PropertyList holding the item's fields.
                if (typeof(IList).IsAssignableFrom(modelProperty.PropertyType))
                {
                    if (instance is IList listInstance)
                    {
                        foreach (Property innerPropList in baseRequestProperty.PropertyList)
                        {
                            // The item type is the list's first generic argument, so this expects
                            // a generic list such as List<T>; Add returns the index used to fill
                            // the new item.
                            var newItemIndex = listInstance.Add(Activator.CreateInstance(listInstance.GetType().GetGenericArguments()[0]));
                            // Recursion sets the item's fields by name, using the same rules as
                            // top-level fields.
                            foreach (Property innerProp in innerPropList.PropertyList)
                                SetRequestProperty(listInstance[newItemIndex], innerProp);
                        }
                    }
                }
                else
                {
                    // Non-list objects take their fields straight from the children.
                    foreach (Property innerProp in baseRequestProperty.PropertyList)
                        SetRequestProperty(instance, innerProp);
                }
                // The built object replaces any existing value on the property.
                modelProperty.SetValue(modelRequest, instance, null);
            }
            else
            {
                // A delimiter means a list-valued field; ValidateProperty has already ensured such
                // a field accepts IList<string>.
                if (!string.IsNullOrWhiteSpace(delimiter))
                {
                    // Converts the delimited text to a list with CommonFunctions; the result must
                    // be assignable to the property type.
                    modelProperty.SetValue(modelRequest, CommonFunctions.GetListFromCommaDeliminatedValue(value, delimiter), null);
                }
                else
                    modelProperty.SetValue(modelRequest, value, null);
            }
        }

        /// <summary>
        /// Checks for basic format errors like missing delimiter, inconsistent delimiter, and other type errors
        /// </summary>
        /// <param name="modelProperty"></param>
        /// <param name="baseRequestProperty"></param>
        /// <param name="key"></param>
        /// <param name="delimiter"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static Exception ValidateProperty(PropertyInfo modelProperty, Property baseRequestProperty, string key, string delimiter, string value)
        {
            // Test both delimiters should not be allowed to be populated and property list
            if (baseRequestProperty?.PropertyList != null && baseRequestProperty?.PropertyList.Count > 0)
            {
                // Children are rejected for string and List<string> targets, because those take
                // their value from the Key:Delimiter:Value text.
                if (modelProperty.PropertyType == typeof(string))
                    return new Exception("Property List not expected for property of type string");
                else if (modelProperty.PropertyType == typeof(List<string>))
                    return new Exception("Property List not expected for property of type List<string>");
            }
            else
            {
                // String and string list properties need a {NodeKey}:{Delimiter}:{NodeValue} value
                if (baseRequestProperty?.Value?.Count(x => x == ':') < 2 && (modelProperty.PropertyType == typeof(string) || typeof(IList<string>).IsAssignableFrom(modelProperty.PropertyType)))
                    return new Exception("Incorrect format {NodeKey}:{Delimiter}:{NodeValue}");
                else if (typeof(IList<string>).IsAssignableFrom(modelProperty.PropertyType) && string.IsNullOrWhiteSpace(delimiter))
                    return new Exception("Missing Delimiter for property of type List<string>");
                else if (modelProperty?.PropertyType == typeof(string) && !string.IsNullOrWhiteSpace(delimiter))
                    return new Exception("Delimiter '" + delimiter + "' not expected for property of type string");
            }

            // Rules traced: "Name:Bob" on a string fails the format check with only one colon;
            // "Tags::a,b" on a List<string> fails for a missing delimiter; "Name:,:Bob" on a
            // string fails for an unexpected delimiter; "Tags:,:a,b" passes. Properties of other
            // types skip these checks.
            return null;// satisfies null is being returned syntax to remind that this is used to detect an error
        }

        private static string GetValueFromValue(string value)
        {
            try
            {
                // A value with no colon has no value part, only a key.
                if (value.Contains(":"))
                {
                    value = value.Substring(value.IndexOf(':') + 1);
                    // With only one colon IndexOf returns -1, so this cut keeps the whole
                    // remainder: "Name:Bob" yields "Bob".
                    value = value.Substring(value.IndexOf(':') + 1);
                    return value;
                }
                else
                    return null;
            }
            catch (Exception) { }

            // A null input throws inside the try and ends here with null.
            return null;
        }
        private static string GetDelimiterFromValue(string value)
        {
            try
            {
                if (value.Contains(":"))
                {
                    // The delimiter exists only between the first two colons, so with one colon
                    // there is none.
                    if (value.Count(x => x == ':') > 1)
                    {
                        value = value.Substring(value.IndexOf(':') + 1);
                        // Example: "Tags:;:a;b" leaves ";:a;b" after the first cut, and this takes
                        // ";".
                        value = value.Substring(0, value.IndexOf(':'));
                        // An empty slot, as in "Name::Bob", counts as no delimiter.
                        return !string.IsNullOrWhiteSpace(value) ? value : null;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception) { }

            return null;
        }
        private static string GetKeyFromValue(string value)
        {
            try
            {
                // Everything before the first colon is the key; with no colon the whole text is
                // the key, which lets a bare type name such as the wrapper in ConvertToRequestType
                // match.
                if (value.Contains(":"))
                    return value.Substring(0, value.IndexOf(":"));
                else
                    return value;
            }
            catch (Exception) { }

            // Reached only when value is null, since that is when Contains throws.
            return null;
        }

        /// <summary>
        /// Converts the output response into a WebServicesOutput objects
        /// </summary>
        /// <typeparam name="O"></typeparam>
        /// <param name="response"></param>
        /// <param name="caller"></param>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public WebServicesOutput ConvertToResponseType<O>(O response, string caller, string identifier) where O : BaseResponse, new()
        {
            try
            {
                // Only ErrorDescription, ResponseCode, Vendor and the marked properties are
                // carried over; the response is wrapped under its type name because isRoot is
                // true.
                return new WebServicesOutput
                {
                    ErrorDescription = response.ErrorDescription,
                    ResponseCode = response.ResponseCode,
                    Vendor = response.Vendor,
                    PropertyList = GetPropertyList(response, true),
                };
            }
            catch (Exception ex)
            {
                // Failures while reading response properties surface with this prefix and reach
                // the caller's catch.
                throw new Exception("Error Serializing Response: " + (ex.GetBaseException()?.Message ?? ex.Message));
            }
        }

        /// <summary>
        /// Processes outgoing WebServicesResponse setting objects to properties on the Property object 
        /// </summary>
        /// <param name="response"></param>
        /// <param name="isRoot"></param>
        /// <returns></returns>
        private List<Property> GetPropertyList(object response, bool isRoot = false)
        {
            // The result follows the same Key:Delimiter:Value form that ConvertToRequestType
            // reads.
            List<Property> basePropertyList = new List<Property>();

            // Lists of reference types match here, and each item becomes an unnamed Property
            // holding its fields; strings do not match because they enumerate chars.
            if (response is IEnumerable<object> responseList)
            {
                // This method assumes that it will receive either a list object, parent object, or child object
                // if it is a list object it will loop through the item(S) and call it again (child objects)
                foreach (object responseItem in responseList)
                    basePropertyList.Add(new Property { PropertyList = GetPropertyList(responseItem) });
            }
            else if (isRoot) // if it is the root, set the parent instance name as the first parent item in the property list then call is again (parent objects)
            {
                // Example: a CreateReviewTrackerCampaignResponse becomes one Property with Value
                // "CreateReviewTrackerCampaignResponse" whose children are its marked properties.
                basePropertyList.Add(new Property { Value = response.GetType().Name, PropertyList = GetPropertyList(response) });
            }
            else
            {
                // this loops through the properties on the inputted object that have a specific attribute we created to decorate the object properties 
                // so we don't send everything back as type output that we don;t want to
                foreach (PropertyInfo wsOutProperty in response?.GetType()?.GetProperties()?.Where(x => Attribute.IsDefined(x, typeof(ResponseTypeAttribute))))
                {
                    // this pulls the information out of each propert on the retrieved instance of the object
                    object responseItem = wsOutProperty.GetValue(response, null);

                    // if there is no object assigned to the object, assigned default values
                    if (responseItem == null)
                    {
                        // Null strings and string lists still appear in the output, as "Name::"
                        // and "Name:,:", so callers see every marked field; null values of other
                        // types are left out.
                        if (wsOutProperty.PropertyType == typeof(List<string>))
                            responseItem = new List<string>();
                        else if (wsOutProperty.PropertyType == typeof(string))
                            responseItem = "";
                    }

                    // Null values of any other type reach here as null and are skipped.
                    if (responseItem != null)
                    {
                        // Checked before the string case: "a" and "b" give "Name:,:a,b", using
                        // responseDelimiter.
                        if (responseItem is IEnumerable<string> responseStrList)
                            basePropertyList.Add(new Property { Value = wsOutProperty.Name + ":" + responseDelimiter + ":" + CreateDeliminatedList(responseStrList) });
                        else if (responseItem is string responseStr)
                            basePropertyList.Add(new Property { Value = wsOutProperty.Name + "::" + responseStr });
                        else
                            basePropertyList.Add(new Property { Value = wsOutProperty.Name ?? "", PropertyList = GetPropertyList(responseItem) });
                    }
                }
            }
            // Always a list, empty when the object has no marked properties.
            return basePropertyList;
        }

        private string CreateDeliminatedList(IEnumerable<string> stringList)
        {
            // An empty list gives an empty string, so the value ends after the delimiter.
            return String.Join(responseDelimiter, stringList);
        }
        private void WriteDebugXMLFile(string fileName, string xml)
        {
            try
            {
                // Without the folder nothing is written, and write errors are ignored so debug
                // output never affects the response.
                if (Directory.Exists(rootPath))
                    File.WriteAllText(Path.Combine(rootPath, fileName), xml);
            }
            catch (Exception) { }
        }
    }
}
