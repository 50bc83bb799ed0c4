/*
 * Turns a deserialized web-service response into one error string, or null when there is none, and
 * holds small helpers that split '#'-joined ids and parse numbers. When the response body exists,
 * the vendor's error_info or message supplies the text; otherwise the captured exception does.
 * SetLoginCredentials keeps the cached login response only while the username and password stay
 * unchanged.
 */
using NorsaVex.Common.Interfaces;
using RestAPI;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using PelleRa.Models;
using PelleRa.Models.Common;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        #region PrivateFunctions

        /// <summary>
        /// Deserializes the web response, gets any validation errors and returns a custom error based on the exception/validation error
        /// </summary>
        public string GetErrorsFromWebResponse<I>(DeserializedWebResponse<I> webResponse, [System.Runtime.CompilerServices.CallerMemberName] string caller = "", string id = "") where I : BaseResponse
        {
            var err = string.Empty;

            // A missing body means the call itself failed, so the innermost exception message is
            // used, falling back to a fixed text.
            if (webResponse?.DeserializedResponse is not null)
            {
                // Checks run in order: a non-empty error_info wins over success == false, and a
                // successful response without error_info leaves err empty.
                if (webResponse?.DeserializedResponse?.GetType()?.GetProperties()?.Any(x => x.Name == "error_info") == true
                    && webResponse?.DeserializedResponse?.error_info != null
                    && webResponse?.DeserializedResponse?.error_info?.Count > 0)
                    err = GetVendorError($" {{Id:{id}}} " + GetErrorFromErrorInfo(webResponse.DeserializedResponse.error_info), caller);
                else if (webResponse?.DeserializedResponse?.GetType()?.GetProperties()?.Any(x => x.Name == "success") == true
                    && webResponse?.DeserializedResponse?.success == false)
                    err = GetVendorError($" {{Id:{id}}} " + webResponse.DeserializedResponse.message, caller) ?? GetNorsaVexError("Web Service call unsuccessful");
            }
            else
                err = GetNorsaVexError(webResponse?.LastException?.GetBaseException()?.Message ?? webResponse?.LastException?.Message ?? "Web Service call unsuccessful");

            // An empty or whitespace result becomes null, so a successful response yields null
            // rather than an empty string.
            return string.IsNullOrWhiteSpace(err) ? null : err;
        }

        /// <summary>
        /// Gets the error from errorinfo object
        /// </summary>
        private string GetErrorFromErrorInfo(dynamic error_info)
        {
            try
            {
                // A single string is returned as is and a List<string> is joined, so ["a","b"]
                // gives "a; b"; any other shape gets the placeholder.
                switch (error_info)
                {
                    case string msg:
                        return msg;
                    case List<string> msgs:
                        {
                            return string.Join("; ", msgs);
                        }
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                return "{NorsaVex unable to get error info from vendor}";
            }

            return "{NorsaVex unable to get error info from vendor}";
        }

        public string GetUserId(string id)
        {
            // Ids are expected as "first#second", e.g. "12#7" gives "12"; an id without '#' gives
            // an empty string.
            if (string.IsNullOrWhiteSpace(id) || !id.Contains("#"))
                return "";

            return id.Split('#')[0];
        }

        public string GetSecondaryID(string id)
        {
            if (string.IsNullOrWhiteSpace(id) || !id.Contains("#"))
                return "";

            // "12#7" gives "7", and "a#b#c" gives "b", because only the second segment is taken.
            return id.Split('#')[1];
        }

        private int[] GetIntArrayFromStringList(params string[] stringList)
        {
            if (stringList is null)
                return null;

            try
            {
                // Each entry goes through ParseInt, so "5" gives 5 while non-numeric entries
                // become 0 instead of failing.
                return Array.ConvertAll(stringList?.ToArray(), s => ParseInt(s));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public static int ParseInt(string s)
        {
            // TryParse leaves i at 0 on failure, so "abc" or null both give 0.
            int.TryParse(s, out int i);
            return i;
        }

        private int? ParseNullableInt(string s)
        {
            // Unlike ParseInt, unparsable input returns null, keeping a missing value apart from a
            // real 0.
            if (int.TryParse(s, out int i))
                return i;

            return null;
        }

        private decimal? ParseNullableDecimal(string s)
        {
            if (decimal.TryParse(s, out decimal d))
                return d;

            return null;
        }

        #endregion PrivateFunctions

        public void SetLoginCredentials(NorsaVex.Common.Models.Common.BaseRequest request)
        {
            string username = request?.APIUsername ?? string.Empty;
            string password = request?.APIPassword ?? string.Empty;
            // The comparison must run before the fields are overwritten; any change of username or
            // password drops the cached login.
            loginResponse = _username == username && _password == password ? loginResponse : null;
            _username = username;
            _password = password;
        }
    }
}
