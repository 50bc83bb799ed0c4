/*
 * Sends one request, a JSON body or none, over a shared HttpClient and returns the outcome as a
 * DeserializedWebResponse instead of throwing. POSTWebService serializes the body; GETWebService
 * sends none. Both hand the work to Send, which builds the URL and headers, waits for the answer,
 * keeps the raw text and parses it into O. SetJsonDebug turns on optional logging. WriteJsonDebug
 * then writes both directions to files and records the file names in the static lists of
 * RestServices.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using RestAPI.Models;

namespace RestAPI
{
    /// <summary>
    /// Sends JSON over HTTP. It never throws: a failure is set as LastException on the answer.
    /// </summary>
    public class JSONRestServices
    {
        /// <summary>
        /// Static, so every instance and every thread shares one client and its connections.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();
        private string jsonOutputPrefix;

        public DeserializedWebResponse<O> POSTWebService<O, I>(WebRequest webRequest, I request)
        {
            var response = new DeserializedWebResponse<O>();
            try
            {
                response.RawRequest = JsonConvert.SerializeObject(request);
                WriteJsonDebug(webRequest, "Input", response.RawRequest, RestServices.InputJSONFile);
                // A null ContentType falls back to application/json, and the body is encoded as
                // UTF-8.
                Send(webRequest, HttpMethod.Post, new StringContent(response.RawRequest, Encoding.UTF8, webRequest.ContentType ?? "application/json"), response);
            }
            catch (Exception e)
            {
                // Any failure ends here, including a serialization error or a network error thrown
                // out of Send. RawRequest and RawResponse keep whatever was set before the
                // failure.
                response.LastException = e;
            }
            return response;
        }

        public DeserializedWebResponse<O> GETWebService<O>(WebRequest webRequest)
        {
            var response = new DeserializedWebResponse<O>();
            try
            {
                Send(webRequest, HttpMethod.Get, null, response);
            }
            catch (Exception e)
            {
                response.LastException = e;
            }
            return response;
        }

        /// <summary>
        /// With "Y", every request and response body is written to a file named from the prefix.
        /// </summary>
        public void SetJsonDebug(string jsonOutput, string jsonOutputFolder, GetAttributeListResponse attributeList)
        {
            // Any value other than "Y", in any letter case, sets the prefix to null, and a null
            // prefix turns logging off.
            jsonOutputPrefix = string.Equals(jsonOutput, "Y", StringComparison.OrdinalIgnoreCase) ? jsonOutputFolder : null;
        }

        private void Send<O>(WebRequest webRequest, HttpMethod method, HttpContent content, DeserializedWebResponse<O> response)
        {
            // Exactly one slash joins the parts: a URL ending in "api/" with Endpoint "/users"
            // gives "api/users". A null Endpoint leaves the URL with one trailing slash.
            var message = new HttpRequestMessage(method, webRequest.URL.TrimEnd('/') + "/" + (webRequest.Endpoint ?? "").TrimStart('/')) { Content = content };
            // A null HeaderList adds nothing. TryAddWithoutValidation returns false instead of
            // throwing for a name that cannot be a request header, such as Content-Type, which
            // comes from ContentType instead.
            foreach (var header in webRequest.HeaderList ?? new System.Collections.Generic.Dictionary<string, string>())
                message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            // Accept is appended to any Accept value that HeaderList already gave.
            if (!string.IsNullOrWhiteSpace(webRequest.Accept))
                message.Headers.TryAddWithoutValidation("Accept", webRequest.Accept);

            // Blocks until the answer arrives. GetAwaiter().GetResult() rethrows the task's own
            // exception, and the public callers catch it.
            using (var answer = httpClient.SendAsync(message).GetAwaiter().GetResult())
            {
                response.RawResponse = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                WriteJsonDebug(webRequest, "Output", response.RawResponse, RestServices.OutputJSONFile);
                try
                {
                    // A body that does not parse as O leaves RawResponse set and records the parse
                    // error.
                    response.DeserializedResponse = JsonConvert.DeserializeObject<O>(response.RawResponse);
                }
                catch (Exception e)
                {
                    response.LastException = e;
                }
                // A non-success status replaces any parse error with "code reason: body", for
                // example "404 Not Found: ...". DeserializedResponse may still hold an error body
                // that did parse.
                if (!answer.IsSuccessStatusCode)
                    response.LastException = new Exception($"{(int)answer.StatusCode} {answer.ReasonPhrase}: {response.RawResponse}");
            }
        }

        private void WriteJsonDebug(WebRequest webRequest, string direction, string json, System.Collections.Generic.List<string> files)
        {
            if (jsonOutputPrefix == null)
                return;
            // Calls run in parallel, so the name carries a unique part besides the time.
            var fileName = $"{jsonOutputPrefix}_{(webRequest.Endpoint ?? "").Trim('/').Replace('/', '_')}_{direction}_{DateTime.Now:yyyyMMddHHmmssfff}_{Guid.NewGuid():N}.json";
            File.WriteAllText(fileName, json);
            // The lists are static and shared by all callers, so each add locks on the list
            // itself.
            lock (files)
                files.Add(fileName);
        }
    }
}
