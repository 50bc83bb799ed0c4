using System;
using System.Collections.Generic;
using RestAPI;
using PelleRa.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using RestAPI.Models;

namespace PelleRa
{
    public partial class API
    {
        //////////////////////////////////
        // Restful web service callers
        //////////////////////////////////
        #region WebRequestAsync
        /// <summary>
        /// Helper utility to walk through the process of calling a web service, and encapsulating all request details and response.
        /// It must deserialize the response into an object of the reponse type.
        /// </summary>
        /// <typeparam name="O">The response type being returned.</typeparam>
        /// <typeparam name="I">The request data type being sent to the webservice.</typeparam>
        /// <param name="token">The authorization token; when empty no Authorization header is sent.</param>
        /// <param name="endpoint">The actual endpoint from the parent Url, i.e. https://www.domain.com/(endpoint)</param>
        /// <param name="request">The request data to be sent in the body as JSON.</param>
        /// <returns>The result of the call:
        ///  `response.DeserializedResponse = the deserialized response`
        ///  `response.RawRequest = the raw request sent to the service` useful for debuggin
        ///  `response.RawResponse =the raw response sent from the service` useful for debugging
        ///  `response.LastException = the exception raised, if any`
        /// </returns>
        private DeserializedWebResponse<O> WebRequestAsync<O, I>(string token, string endpoint, I request) where O : class, new()
        {
            DeserializedWebResponse<O> response = new DeserializedWebResponse<O>();
            try
            {
                // SetUrl sets rootUrl; until then every call returns an error in LastException and
                // no request is sent.
                if (string.IsNullOrWhiteSpace(rootUrl))
                {
                    response.LastException = new Exception("Initialization method must be called before calling any services.");
                }
                else
                {
                    // A null header list means the request goes out with no Authorization header,
                    // as used by unauthenticated calls; otherwise the value is "Token " plus the
                    // token.
                    var headerList = string.IsNullOrWhiteSpace(token) ? null : new Dictionary<string, string> { { "Authorization", "Token " + token } };

                    // Build the RestFul Web Request
                    //   - Headers:
                    //      - Authenticated calls send the Authorization header with the token
                    var webRequest = new RestAPI.WebRequest
                    {
                        URL = rootUrl,
                        Endpoint = endpoint,
                        HeaderList = headerList,
                        ContentType = "application/json",
                        Accept = "application/json",
                    };
                    // The call is synchronous despite the method name; the caller gets back this
                    // result object directly.
                    response = jsonRestServices.POSTWebService<O, I>(webRequest, request);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the failed result and keeps any request, response text or partial
                // result already gathered, so a deserialization failure still leaves both raw
                // bodies for debugging.
                response = new DeserializedWebResponse<O>
                {
                    LastException = ex,
                    DeserializedResponse = (response == null ? default(O) : response.DeserializedResponse), //If a response is carried a long then default to it. This happnes when the deserialization fails.
                    RawRequest = response == null ? null : response.RawRequest,
                    RawResponse = response == null ? null : response.RawResponse,
                };
            }
            return response;
        }
        #endregion
        //////////////////////////////////
        // Public methods
        //////////////////////////////////
        #region Public Utility methods
        /// <summary>
        /// Call to prepare the API environment to call the webservice end points.
        /// </summary>
        /// <param name="url">The configuration service base URL.</param>
        public void SetUrl(string url)
        {
            // A null URL is stored as empty, so the check in WebRequestAsync still treats the API
            // as uninitialized.
            rootUrl = url ?? "";
            if (!String.IsNullOrWhiteSpace(rootUrl))
            {
                if (rootUrl[rootUrl.Length - 1] != '/')
                {
                    rootUrl += '/';
                }
            }
        }
        private static void PrintClassDefinition(IEnumerable<IGrouping<GetAttributeListRequest.Realm, GetAttributeListResponse.Attrib_list>> realmAttributes)
        {
            // Keys are arrays, so lookup scans each entry with Contains rather than indexing; a
            // type name listed twice would take the first match.
            var mappingTypes = new Dictionary<string[], string>
            {
                { new[] { "text", "password", "image" }, "string" },
                { new[] { "single_list", "count"}, "int?" },
                { new[] { "multi_list" }, "int[]" },
                { new[] { "date", "time", "date_time" }, "DateTime?" },
                { new[] { "flag" }, "bool?" },
                { new[] { "decimal" }, "decimal?" },
                { new[] { "location" }, "Value_Location" },
                { new[] { "place" }, "Value_Place" },
            };
            // Prints the marker attribute class first, since every generated property below is
            // tagged with it.
            Console.WriteLine("public class AttributeTypeAttribute: System.Attribute {\r\n\tpublic AttributeTypeAttribute(string attributeType){\r\n\t\tAttributeType = attributeType;\r\n\t}\r\n\tpublic string AttributeType {\r\n\t\tget;set;\r\n\t}\r\n}");
            foreach (var realm in realmAttributes)
            {
                // Each realm becomes one class named after the realm key plus "Realm".
                Console.WriteLine($"\r\npublic class {realm.Key}Realm {{");
                foreach (var attribute in realm)
                {
                    // Attribute types with no mapping give null and are skipped, so the printed
                    // class holds only the mapped fields.
                    var mappedType = mappingTypes.Any(x => x.Key.Contains(attribute.type)) ? mappingTypes.First(x => x.Key.Contains(attribute.type)).Value : null;
                    if (mappedType != null)
                    {
                        // Prints a tab-only line that separates one property from the next.
                        Console.WriteLine("\t");
                        Console.WriteLine("\t[AttributeType(\"" + attribute.type + "\")]");
                        Console.WriteLine("\tpublic " + mappedType + " " + attribute.name + " { get;set; }");
                    }
                }
                Console.WriteLine("}");
            }
        }
        #endregion
    }
}
