/*
 * Helpers shared by the partial Client class: generic wrappers that turn a deserialized vendor
 * response into an output object coded "S" or "F", and a switch that picks the add or update path.
 * They also map employee and requester fields to vendor codes and back, convert times between UTC
 * and the zone named in zalreRoTimeZone, and split '#'-joined compound IDs. Several methods read
 * the attributeListResponse field to resolve attribute names and choice IDs. That field must be
 * loaded before GetAttributeFilter, CommentJsonAttributes or CommentJsonChoiceIds is called.
 */
using NorsaVex.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using NorsaVex.Common.Models.SyncEmployee;
using System.Data;
using RestAPI.Models;
using PelleRa.Models;
using RestAPI;
using System.Data.SqlClient;
using System.Net.Mail;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        #region Generic Methods

        /// <summary>
        /// Produce Api's responses
        /// </summary>
        /// <typeparam name="O">Lf Separate API Response Class.</typeparam>
        /// <typeparam name="O2">Vendor API Response Class.</typeparam>
        /// <param name="webResponse">Deserialized Web Response from Vendor API.</param>
        /// <param name="SetResponseProperties">Lambda expression to set the properties of the object O</param>
        /// <param name="caller">Api name.</param>
        private O SetResponse<O, O2>(DeserializedWebResponse<O2> webResponse, Func<O> SetResponseProperties, [System.Runtime.CompilerServices.CallerMemberName] string caller = "", string id = "")
            where O : NorsaVex.Common.Models.Common.BaseResponse, new()
            where O2 : PelleRa.Models.Common.BaseResponse
        {
            // Created up front so an error from the check or the catch has an object to hold it;
            // on success the lambda's result replaces it entirely.
            var response = new O();
            try
            {
                // caller defaults, through CallerMemberName, to the name of the calling method.
                // Non-blank text means the vendor call failed, and SetResponseProperties is then
                // never run.
                var errorMsg = GetErrorsFromWebResponse(webResponse, caller, id);
                if (!string.IsNullOrWhiteSpace(errorMsg))
                {
                    response.ErrorDescription = errorMsg;
                }
                else
                {
                    response = SetResponseProperties();
                }
            }
            catch (Exception ex)
            {
                // Also catches exceptions thrown inside SetResponseProperties; the innermost
                // exception's message is preferred.
                response.ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message);
            }
            // ResponseCode is derived only from ErrorDescription, overwriting anything the lambda
            // set: blank gives "S", any text gives "F".
            response.ResponseCode = string.IsNullOrWhiteSpace(response?.ErrorDescription) ? "S" : "F";
            return response;
        }

        /// <summary>
        /// Same flow as SetResponse, for outputs derived from MultiResponse instead of
        /// BaseResponse.
        /// </summary>
        private O SetMultiResponse<O, O2>(DeserializedWebResponse<O2> webResponse, Func<O> SetResponseProperties, [System.Runtime.CompilerServices.CallerMemberName] string caller = "", string id = "")
            where O : NorsaVex.Common.Models.Common.MultiResponse, new()
            where O2 : PelleRa.Models.Common.BaseResponse
        {
            var response = new O();
            try
            {
                var errorMsg = GetErrorsFromWebResponse(webResponse, caller, id);
                if (!string.IsNullOrWhiteSpace(errorMsg))
                {
                    response.ErrorDescription = errorMsg;
                }
                else
                {
                    response = SetResponseProperties();
                }
            }
            catch (Exception ex)
            {
                response.ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message);
            }
            response.ResponseCode = string.IsNullOrWhiteSpace(response?.ErrorDescription) ? "S" : "F";
            return response;
        }

        /// <summary>
        /// A blank vendorID or the marker "RESYNC" takes the add path; any other value is treated
        /// as an existing vendor record and updated. Both delegates get the input, the caller's
        /// name and false.
        /// </summary>
        private O SyncEntity<O, I>(string vendorID, I input, Func<I, string, bool, O> AddMethod, Func<I, string, bool, O> UpdateMethod, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            if (string.IsNullOrWhiteSpace(vendorID) || vendorID == "RESYNC")
            {
                return AddMethod(input, caller, false);
            }
            else
            {
                return UpdateMethod(input, caller, false);
            }
        }

        #endregion

        #region Employees
        /// <summary>
        /// Copies a sync request into the vendor worker registration shape. Blank user names and
        /// passwords become null. MaxTravelDistance that is not an integer gives a null radius, and
        /// unparsable dates give null. Parsed dates are read as local to the configured zone and
        /// stored as UTC.
        /// </summary>
        private WorkerRegistrationRealm GetEmployeeProfileAttributes(SyncEmployeeRequest input)
        {
            WorkerRegistrationRealm requestWorkerData = new WorkerRegistrationRealm()
            {
                lf_mvp = ParseNullableInt(input?.PreferredEmployee),
                provider_vetting_status = GetEmployeeVettingStatusVendor(input?.Status),
                username = !string.IsNullOrWhiteSpace(input.AppUserName) ? input.AppUserName : null,
                password = !string.IsNullOrWhiteSpace(input.AppPassword) ? input.AppPassword : null,
                first_name = input?.FirstName,
                last_name = input?.LastName,
                mobile_phone = input?.MobilePhone,
                email_address = input?.Email,
                pref_contact = GetContactPreferenceVendor(input?.CommunicationPreference),
                address_line_1 = input?.Address1,
                city = input?.City,
                state = Models.Mapping.Mapper.MapDescription(input?.StateDesc, typeof(Models.Mapping.StateMapping)),
                zip_code = input?.PostalCode,
                lf_skills = GetIntArrayFromStringList(input?.PositionsList?.ToArray()),
                radius = int.TryParse(input?.MaxTravelDistance, out int radiusValue) ? radiusValue : (int?)null,
                ext_employee_id = input?.EmployeeId,
                address_line_2 = input?.Address2,
                lf_credentials = GetIntArrayFromStringList(input?.CredentialsList?.ToArray()),
                application_date = DateTime.TryParse(input?.RecentApplicationDate, out DateTime appDate) ? ConvertTimeZonetoUTC(appDate) : (DateTime?)null,
                last_worked_date = DateTime.TryParse(input?.RecentWorkedDate, out DateTime wrkDate) ? ConvertTimeZonetoUTC(wrkDate) : (DateTime?)null,
                lf_franchise = ParseNullableInt(input.VendorCorpCode)
            };
            return requestWorkerData;
        }

        /// <summary>
        /// Case-insensitive letter codes: "n" gives 0, "t" gives 1, "e" gives 2 and "b" gives 3.
        /// Blank or unknown input falls back to 0, so "E" gives 2 and "x" gives 0.
        /// </summary>
        private int? GetContactPreferenceVendor(string communicationPreference)
        {
            if (string.IsNullOrWhiteSpace(communicationPreference))
            {
                return 0;
            }
            switch (communicationPreference.ToLower())
            {
                case "n":
                    return 0;
                case "t":
                    return 1;
                case "e":
                    return 2;
                case "b":
                    return 3;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Case-sensitive: only exactly "A" gives 0; null, "a" and every other value give 101.
        /// </summary>
        public int GetEmployeeVettingStatusVendor(string input)
        {
            if (input == "A")
            {
                return 0;
            }
            else
            {
                return 101;
            }
        }
        #endregion



        #region Common
        /// <summary>
        /// Reverse of GetContactPreferenceVendor: "0" to "3" give "N", "T", "E", "B". Null or
        /// whitespace comes back unchanged, and any other value gives an empty string.
        /// </summary>
        private string GetContactPreferenceZalreRo(string communicationPreference)
        {
            if (string.IsNullOrWhiteSpace(communicationPreference))
            {
                return communicationPreference;
            }
            switch (communicationPreference.ToLower())
            {
                case "0":
                    return "N";
                case "1":
                    return "T";
                case "2":
                    return "E";
                case "3":
                    return "B";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only "0" maps back to "A", so a status sent as "A" returns as "A" and every other status
        /// returns as "I".
        /// </summary>
        public string GetEmployeeVettingStatusZalreRo(string input)
        {
            if (input == "0")
            {
                return "A";
            }
            else
            {
                return "I";
            }
        }
        /// <summary>
        /// Looks up the attribute's metadata by name and fills only the value field matching its
        /// type. Text and password use input.ToString(). date, time and date_time expect a DateTime
        /// and give MMddyyyy, HHmm or both, separated by a space. single_list and multi_list expect
        /// a List&lt;string&gt; of integers. A flag is true only for "Y". count and decimal are
        /// null when the text does not parse.
        /// </summary>
        private WorkerListRequest.Attrib_filters GetAttributeFilter(Object input, string attributeName)
        {
            // When attributeListResponse or its attrib_list is null, the null-conditional yields
            // null and the method returns null.
            var attribObject = attributeListResponse?.attrib_list?.First(x => x.name == attributeName);
            if (attribObject == null)
            {
                return null;
            }
            string type = attribObject.type;
            WorkerListRequest.Attrib_filters attribFilterObject = new WorkerListRequest.Attrib_filters()
            {
                attrib_id = attribObject?.attrib_id ?? 0,
                value_text = type == "text" ? input.ToString() : type == "password" ? input.ToString() : type == "date" ? ((DateTime?)input)?.ToString("MMddyyyy") : type == "time" ? ((DateTime?)input)?.ToString("HHmm") : type == "date_time" ? ((DateTime?)input)?.ToString("MMddyyyy HHmm") : null,
                value_list = type == "single_list" || type == "multi_list" ? ((List<string>)input)?.Select(int.Parse)?.ToList() : null,
                value_flag = type == "flag" ? (input.ToString() == "Y") : (bool?)null,
                value_count = type == "count" ? int.TryParse(input.ToString(), out int valueCount) ? valueCount : (int?)null : (int?)null,
                value_decimal = type == "decimal" ? decimal.TryParse(input.ToString(), out decimal valueDecimal) ? valueDecimal : (decimal?)null : (decimal?)null,
            };
            return attribFilterObject;
        }

        /// <summary>
        /// Returns the data of the first profile entry with this name as text, or null when the
        /// list is null or no entry has that name.
        /// </summary>
        private static string GetEmployeeAttribute(IList<WorkerListResponse.Provider_list.Profile_info> profile_info, string attributeName)
        {
            if (profile_info == null || profile_info.All(x => x.name != attributeName))
            {
                return null;
            }
            return profile_info.First(x => x.name == attributeName).data?.ToString();
        }
        /// <summary>
        /// Returns the choice IDs of the first entry with this name as strings. The result is null
        /// when the list is null, no entry matches, or that entry has no choice_list.
        /// </summary>
        private static List<string> GetEmployeeAttributeList(IList<WorkerListResponse.Provider_list.Profile_info> profile_info, string attributeName)
        {
            if (profile_info == null || profile_info.All(x => x.name != attributeName))
            {
                return null;
            }
            var choiceIds = profile_info.First(x => x.name == attributeName).choice_list;
            if (choiceIds == null)
            {
                return null;
            }
            var ids = choiceIds.Select(x => x.choice_id.ToString());
            if (ids == null)
            {
                return null;
            }

            return ids.ToList();
        }
        /// <summary>
        /// Requester counterpart of GetEmployeeVettingStatusVendor: exactly "A" gives 3, anything
        /// else gives 102.
        /// </summary>
        public int GetRequesterVettingStatus(string input)
        {
            if (input == "A")
            {
                return 3;
            }
            else
            {
                return 102;
            }
        }

        /// <summary>
        /// Times are dropped, and both end dates are included. The result has one entry per
        /// calendar day, sorted by enum value with Sunday first, so a range longer than a week
        /// repeats days. Friday to Monday gives Sunday, Monday, Friday, Saturday. An end date
        /// before the start date gives an empty list.
        /// </summary>
        public List<DayOfWeek> GetDaysOfWeek(DateTime startDate, DateTime endDate)
        {
            startDate = startDate.Date;
            endDate = endDate.Date;

            List<DayOfWeek> DowList = new List<DayOfWeek>();

            while (endDate >= startDate)
            {
                DowList.Add(startDate.DayOfWeek);
                startDate = startDate.AddDays(1);
            }
            return DowList.OrderBy(x => x).ToList();
        }
        /// <summary>
        /// Reads startDate as wall-clock time in the zone named by zalreRoTimeZone, resolved
        /// through TimeZoneConverter, and returns the UTC equivalent. TimeZoneInfo.ConvertTimeToUtc
        /// rejects a Kind of Local or Utc that disagrees with the source zone, so callers pass
        /// values parsed without an offset.
        /// </summary>
        public static DateTime ConvertTimeZonetoUTC(DateTime startDate)
        {
            var etZone = TimeZoneConverter.TZConvert.GetTimeZoneInfo(zalreRoTimeZone);
            startDate = TimeZoneInfo.ConvertTimeToUtc(startDate, etZone);
            return startDate;
        }
        /// <summary>
        /// Treats the parsed text as UTC, shifts it into the configured zone and formats it with
        /// ConvertTimeStampToString; blank text gives null.
        /// </summary>
        private string GetTimeZoneTime(string dateText, string format = "")
        {
            if (string.IsNullOrWhiteSpace(dateText))
            {
                return null;
            }
            DateTime.TryParse(dateText, out DateTime date);
            date = ConvertUTCtoTimeZone(date);
            return ConvertTimeStampToString(date);
        }

        /// <summary>
        /// Like GetTimeZoneTime, but the text must match format exactly under the invariant
        /// culture.
        /// </summary>
        private string GetTimeZoneTimeWithFormat(string dateText, string format = "")
        {
            if (string.IsNullOrWhiteSpace(dateText))
            {
                return null;
            }
            DateTime.TryParseExact(dateText, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date);
            date = ConvertUTCtoTimeZone(date);
            return ConvertTimeStampToString(date);
        }
        /// <summary>
        /// Inverse of ConvertTimeZonetoUTC: UTC in, wall-clock time of the configured zone out.
        /// </summary>
        public static DateTime ConvertUTCtoTimeZone(DateTime startDate)
        {
            var etZone = TimeZoneConverter.TZConvert.GetTimeZoneInfo(zalreRoTimeZone);
            startDate = TimeZoneInfo.ConvertTimeFromUtc(startDate, etZone);
            return startDate;
        }

        /// <summary>
        /// A 24-hour, year-first layout, so the strings sort in time order.
        /// </summary>
        public string ConvertTimeStampToString(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Builds the '#'-joined IDs that GetJobID and its siblings split again; "12" and "3" give
        /// "12#3".
        /// </summary>
        public string CombineIDValues(string id, string id2)
        {
            return id + "#" + id2;
        }

        /// <summary>
        /// Codes outside 0 to 5 give null.
        /// </summary>
        private string GetCancelledReason(int cancelled_reason)
        {
            switch (cancelled_reason)
            {
                case 0:
                    return "Not Cancelled";
                case 1:
                    return "Cancelled by Admin";
                case 2:
                    return "Request Timed Out";
                case 3:
                    return "All available workers declined request";
                case 4:
                    return "Cancelled by Requesters";
                case 5:
                    return "Cancelled by Worker";
            }
            return null;
        }

        /// <summary>
        /// Null gives an empty string rather than null; otherwise the UTC value is shown in the
        /// configured zone.
        /// </summary>
        private string GetConvertedTime(DateTime? notify_datetime)
        {
            if (notify_datetime == null)
            {
                return string.Empty;
            }
            return ConvertTimeStampToString(ConvertUTCtoTimeZone((DateTime)notify_datetime));
        }

        /// <summary>
        /// Sums every break's end minus start. An empty or null list gives "0", and any break
        /// missing either time makes the whole result null. Breaks of 12:00–12:30 and 15:00–15:15
        /// give "45".
        /// </summary>
        private string GetTotalMinutesBreak(List<Models.GetJobOrderTimePay.GetJobOrderTimePayResponse.Request.Break> break_list)
        {
            var total = new TimeSpan(0, 0, 0);
            if (break_list == null || break_list.Count == 0)
            {
                return total.TotalMinutes.ToString();
            }
            foreach (var b in break_list)
            {
                if (b?.break_end_datetime == null || b?.break_start_datetime == null)
                {
                    return null;
                }
                var differece = DateTime.Parse(b.break_end_datetime) - DateTime.Parse(b.break_start_datetime);
                total += differece;
            }
            return total.TotalMinutes.ToString();
        }
        /// <summary>
        /// Splits a flat list into groups: the first item is a position ID and the items up to the
        /// next item containing '-' are its employees. The caller's list is emptied in the process.
        /// ["1-a","e1","e2","2-b","e3"] gives 1-a with [e1,e2] and 2-b with [e3].
        /// </summary>
        private List<WorkOrderEmployees> GetWorkOrderEmployeeList(List<string> vendorEmployeeId)
        {
            List<WorkOrderEmployees> response = new List<WorkOrderEmployees>();
            if (vendorEmployeeId != null && vendorEmployeeId.Count > 0)
            {
                while (vendorEmployeeId.Count > 0)
                {
                    var vendorWoPositionId = vendorEmployeeId.First();
                    vendorEmployeeId.RemoveAt(0);
                    var partialList = new List<string>();
                    // Position of the next group header in what remains, or the remaining count
                    // when no header is left, so the last group takes everything.
                    var indexOfSplit = vendorEmployeeId.Any(x => x.Contains("-")) ? vendorEmployeeId.IndexOf(vendorEmployeeId.First(x => x.Contains('-'))) : vendorEmployeeId.Count;
                    partialList = vendorEmployeeId.GetRange(0, indexOfSplit)?.ToList();
                    vendorEmployeeId.RemoveRange(0, indexOfSplit);
                    response.Add(new WorkOrderEmployees
                    {
                        VendorWorkOrderPositionId = vendorWoPositionId,
                        VendorEmployeeList = partialList
                    });
                }
            }
            return response;
        }

        /// <summary>
        /// Same grouping as GetWorkOrderEmployeeList, but a header is an item with exactly two '#',
        /// the job#instance#position form. ["10#2#5","e1","11#1#7","e2"] gives 10#2#5 with [e1] and
        /// 11#1#7 with [e2].
        /// </summary>
        private List<WorkOrderEmployees> GetVendorWorkOrderEmployeeList(List<string> vendorEmployeeId)
        {
            List<WorkOrderEmployees> response = new List<WorkOrderEmployees>();
            if (vendorEmployeeId != null && vendorEmployeeId.Count > 0)
            {
                while (vendorEmployeeId.Count > 0)
                {
                    var vendorWoPositionId = vendorEmployeeId.First();
                    vendorEmployeeId.RemoveAt(0);
                    var partialList = new List<string>();
                    var indexOfSplit = vendorEmployeeId.Any(x => (x.Count(y => y == '#') == 2)) ? vendorEmployeeId.IndexOf(vendorEmployeeId.First(x => (x.Count(y => y == '#') == 2))) : vendorEmployeeId.Count;
                    partialList = vendorEmployeeId.GetRange(0, indexOfSplit)?.ToList();
                    vendorEmployeeId.RemoveRange(0, indexOfSplit);
                    response.Add(new WorkOrderEmployees
                    {
                        VendorWorkOrderPositionId = vendorWoPositionId,
                        VendorEmployeeList = partialList
                    });
                }
            }
            return response;
        }

        /// <summary>
        /// Joins the start date and start time and adds a duration given in minutes. Both ends are
        /// converted from the configured zone to UTC and returned as Key = start, Value = end. It
        /// throws when the date or time does not parse, or the duration is blank.
        /// </summary>
        private KeyValuePair<DateTime, DateTime> GetUTCStartEndDate(string stringStartDate, string stringStartTime, string stringDuration)
        {
            if (!DateTime.TryParse(stringStartDate, out DateTime reqStartDate))
            {
                throw new Exception("Unable to parse ShiftStartDate");
            }
            if (!TimeSpan.TryParse(stringStartTime, out TimeSpan reqStartTime))
            {
                throw new Exception("Unable to parse ShiftStartTime");
            }

            if (string.IsNullOrWhiteSpace(stringDuration))
            {
                throw new Exception("ShiftDuration cannot be empty");
            }
            // Minutes are split into whole hours and the remainder: "150" gives 2 hours and 30
            // minutes.
            var hours = ParseInt(stringDuration) / 60;
            var mins = ParseInt(stringDuration) % 60;
            TimeSpan shiftDuration = new TimeSpan(hours, mins, 0);
            reqStartDate = reqStartDate + reqStartTime;
            // The end is computed on wall-clock time and each end is converted on its own, so
            // across a daylight-saving change the UTC span can differ from the duration.
            var reqEndDate = reqStartDate + shiftDuration;
            reqStartDate = ConvertTimeZonetoUTC(reqStartDate);
            reqEndDate = ConvertTimeZonetoUTC(reqEndDate);
            return new KeyValuePair<DateTime, DateTime>(reqStartDate, reqEndDate);
        }


        /// <summary>
        /// First segment of a job#instance#position ID: "10#2#5" gives 10. Blank input gives null,
        /// and a segment that is not an integer gives 0.
        /// </summary>
        public int? GetJobID(string vendorWoPositionId)
        {
            if (string.IsNullOrWhiteSpace(vendorWoPositionId))
            {
                return null;
            }
            int.TryParse(vendorWoPositionId.Split('#')[0], out int jobOrderId);
            return jobOrderId;
        }
        /// <summary>
        /// Second segment: "10#2#5" gives 2, and a non-integer segment gives 0.
        /// </summary>
        public int? GetJobInstance(string vendorWoPositionId)
        {
            if (string.IsNullOrWhiteSpace(vendorWoPositionId))
            {
                return null;
            }
            int.TryParse(vendorWoPositionId.Split('#')[1], out int jobOrderInstance);
            return jobOrderInstance;
        }

        /// <summary>
        /// Third segment: "10#2#5" gives 5, and a non-integer segment gives 0.
        /// </summary>
        public int? GetJobOrderId(string vendorWoPositionId)
        {
            if (string.IsNullOrWhiteSpace(vendorWoPositionId))
            {
                return null;
            }
            int.TryParse(vendorWoPositionId.Split('#')[2], out int positionId);
            return positionId;
        }

        /// <summary>
        /// Annotates JSON text for reading. After the comma that ends each attrib_id value, it
        /// inserts an "attribute_display_name" property holding the name from
        /// attributeListResponse, or "Unknown" when no attribute has that ID. It then tags
        /// choice_id and value_single_list numbers with their choice names.
        /// </summary>
        private string CommentJsonAttributes(string json)
        {
            List<int> attributeIDIndexes = AllIndexesOf(json, "attrib_id");
            if (attributeIDIndexes == null || attributeIDIndexes.Count == 0)
            {
                return json;
            }
            List<int> insertIndexes = new List<int>();
            List<string> commentsToInject = new List<string>();
            foreach (int i in attributeIDIndexes)
            {

                var endI = json.IndexOf(",", i);
                insertIndexes.Add(endI);
                string subJson = json.Substring(i, endI - i);

                // Drops every non-digit, so the slice attrib_id":17 becomes 17.
                subJson = Regex.Replace(subJson, @"\D", "");
                var attributeId = int.Parse(subJson);
                if (attributeListResponse.attrib_list.Any(x => x.attrib_id == attributeId))
                {
                    var attributeName = attributeListResponse.attrib_list.First(x => x.attrib_id == attributeId).display_name;
                    var commentToInject = @"""attribute_display_name"":""" + attributeName + @""",";
                    commentsToInject.Add(commentToInject);
                }
                else
                {
                    commentsToInject.Add(@"""attribute_display_name"":""Unknown"",");
                }
            }
            // Inserts run from last to first so the text added later in the string never shifts
            // the earlier positions still waiting.
            for (int i = insertIndexes.Count - 1; i > -1; i--)
            {
                json = json.Insert(insertIndexes[i] + 1, commentsToInject[i]);
            }
            // Runs after the attribute names are in place, because inserting them moves every
            // later position; the choice pass then finds its own positions in the updated text.
            json = CommentJsonChoiceIds(json, "choice_id");
            json = CommentJsonChoiceIds(json, "value_single_list");
            return json;
        }
        /// <summary>
        /// Appends ~name~ right after each number that follows identifier, so "choice_id":4,
        /// becomes "choice_id":4~Small~, when choice 4 is named Small. The name is taken from the
        /// first attribute whose choice list contains that ID.
        /// </summary>
        private string CommentJsonChoiceIds(string json, string identifier)
        {
            List<int> choiceIDIndexes = AllIndexesOf(json, identifier);
            if (choiceIDIndexes == null || choiceIDIndexes.Count == 0)
            {
                return json;
            }
            List<int> insertIndexes = new List<int>();
            List<string> commentsToInject = new List<string>();
            foreach (var i in choiceIDIndexes)
            {

                var endI = json.IndexOf(",", i);
               
                string subJson = json.Substring(i, endI - i);
                subJson = Regex.Replace(subJson, @"\D", "");
                var valueSingleId = int.Parse(subJson);


                // Finds the position by searching for the text again from i, so each value lands
                // right after its own occurrence.
                insertIndexes.Add((json.IndexOf(identifier + "\":" + valueSingleId, i))+(identifier + "\":" + valueSingleId).Length);
                if (attributeListResponse.attrib_list.Any(x => x.choice_list != null&&x.choice_list.Any(y => y.choice_id == valueSingleId)))
                {
                    var attributeDescription = attributeListResponse.attrib_list.First(x => x.choice_list != null && x.choice_list.Any(y => y.choice_id == valueSingleId)).choice_list.First(x => x.choice_id == valueSingleId).name;
                   
                    
                    var commentToInject = @"~" + attributeDescription + @"~";
                    commentsToInject.Add(commentToInject);
                }
                else
                {
                    // An empty entry keeps this list aligned with insertIndexes.
                    commentsToInject.Add(string.Empty);
                }
            }
            // Reverse order again keeps the stored positions valid, and the empty entries from
            // unmatched IDs insert nothing.
            for (int i = insertIndexes.Count - 1; i > -1; i--)
            {
                json = json.Insert(insertIndexes[i], commentsToInject[i]);
            }
            return json;
        }
        /// <summary>
        /// Finds non-overlapping occurrences: after each match the search resumes past its end, so
        /// "aaaa" searched for "aa" gives 0 and 2, not 0, 1 and 2.
        /// </summary>
        public List<int> AllIndexesOf(string entireString, string subString)
        {
            List<int> allIndexes = new List<int> { };
            int i = 0;
            while (true)
            {
                i = entireString.IndexOf(subString, i);
                if (i == -1)
                {
                    return allIndexes;
                }
                allIndexes.Add(i);
                i += subString.Length;
            }
        }

        private System.Random random = new System.Random();
        private API api = new API();
        private static string _username = "<username>";
        private static string _password = "<password>";
        /// <summary>
        /// Zone ID read by both conversion directions; static, so every Client instance shares it.
        /// </summary>
        private static string zalreRoTimeZone = "";
        #endregion

    }

}
