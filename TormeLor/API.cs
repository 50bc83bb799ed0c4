/*
 * Wraps calls to the ReviewTrackers REST API. Each public method supplies a request model, a
 * response type and that model's endpoint, then hands off to a private helper. The helpers build a
 * Basic Authorization header from a username and a password or token, set JSON content and accept
 * types, and send through one shared JSONRestServices instance. Login and the create calls are
 * sent as POST with the request as body, and GetLocations as GET. Failures inside the helpers' try
 * blocks come back in LastException on the returned DeserializedWebResponse rather than being
 * thrown, so callers must check it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using RestAPI;
using RestAPI.Models;
using TormeLor.Models.ReviewTrackersAPI;
using Request = TormeLor.Models.ReviewTrackersAPI.Request;
using Response = TormeLor.Models.ReviewTrackersAPI.Response;

namespace TormeLor
{
    public static class API
    {
        public const string prodUrl = "https://api.reviewtrackers.com";
        /// <summary>
        /// One instance is reused by every helper and so by every call made through this class,
        /// including concurrent ones.
        /// </summary>
        private static JSONRestServices jsonRestServices = new JSONRestServices();

        public static DeserializedWebResponse<Response.LogInResponse> Login(string url, string username, string password)
        {
            // The credentials travel only in the Authorization header; the body is a freshly
            // constructed, empty LogInRequest.
            return LoginWebRequest<Response.LogInResponse, Request.LogInRequest>(url, username, password, Request.LogInRequest.endpoint, new Request.LogInRequest());
        }

        public static DeserializedWebResponse<Response.CreateTemplateResponse> CreateTemplate(Request.CreateTemplateRequest request, string url, string username, string token)
        {
            return WebRequest<Response.CreateTemplateResponse, Request.CreateTemplateRequest>(url, username, token, Request.CreateTemplateRequest.endpoint, request);
        }

        public static DeserializedWebResponse<Response.CreateReviewTrackerCampaignResponse> CreateReviewTrackerCampaign(Request.CreateReviewTrackerCampaignRequest request, string url, string username, string token)
        {
            return WebRequest<Response.CreateReviewTrackerCampaignResponse, Request.CreateReviewTrackerCampaignRequest>(url, username, token, Request.CreateReviewTrackerCampaignRequest.endpoint, request);
        }

        /// <summary>
        /// The result is typed as Object, so callers receive whatever untyped value the JSON
        /// service produces and must inspect its shape themselves.
        /// </summary>
        public static DeserializedWebResponse<Object> GetLocations(Request.GetLocationsRequest request, string url, string username, string token)
        {
            return GetWebRequest<Object, Request.GetLocationsRequest>(url, username, token, Request.GetLocationsRequest.endpoint, request);
        }

        private static DeserializedWebResponse<O> LoginWebRequest<O, I>(string url, string username, string password, string endpoint, I request) where O : class, new()
        {
            // This assigns a process-wide setting, so every later HTTPS connection in the process
            // is limited to TLS 1.2, not just this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var deserializedResponse = new DeserializedWebResponse<O>();

            try
            {
                // Example: username "ann" and password "pw" join as "ann:pw", whose Latin-1 bytes
                // encode to "YW5uOnB3". Characters outside Latin-1 are replaced by a fallback
                // character before encoding.
                var authorization = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + password));
                // A null, empty or whitespace url skips the network call entirely and reports the
                // error through LastException instead of throwing.
                if (string.IsNullOrWhiteSpace(url))
                    deserializedResponse.LastException = new Exception("Initialization method must be called before calling any services.");
                else
                {
                    // The joined text always contains a colon, so its Base64 form is never blank
                    // and the header is attached whenever this line is reached.
                    var headers = string.IsNullOrWhiteSpace(authorization) ? null : new Dictionary<string, string> { { "Authorization", "Basic " + authorization } };
                    var webRequest = new RestAPI.WebRequest
                    {
                        URL = url,
                        Endpoint = endpoint,
                        HeaderList = headers,
                        ContentType = "application/json",
                        Accept = "application/json"
                    };
                    // Replaces the placeholder result with the object returned by the service.
                    deserializedResponse = jsonRestServices.POSTWebService<O, I>(webRequest, request);
                }
            }
            catch (Exception e)
            {
                // If POSTWebService itself throws, the assignment above never completes, so these
                // copied fields come from the empty placeholder and usually only LastException
                // carries information.
                deserializedResponse = new DeserializedWebResponse<O>
                {
                    LastException = e,
                    DeserializedResponse = deserializedResponse?.DeserializedResponse,
                    RawRequest = deserializedResponse?.RawRequest,
                    RawResponse = deserializedResponse?.RawResponse
                };
            }
            return deserializedResponse;
        }

        /// <summary>
        /// Same flow as LoginWebRequest, but for calls after login, with the token in the password
        /// position of the credential pair.
        /// </summary>
        private static DeserializedWebResponse<O> WebRequest<O, I>(string url, string username, string token, string endpoint, I request) where O : class, new()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var deserializedResponse = new DeserializedWebResponse<O>();

            try
            {
                // ReviewTrackers follows Basic-auth conventions here: username followed by the issued bearer/auth token.
                var authorization = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + token));
                if (string.IsNullOrWhiteSpace(url))
                    deserializedResponse.LastException = new Exception("Initialization method must be called before calling any services.");
                else
                {
                    // Unlike the login helper, this checks the token itself: a blank token sends
                    // the request with no Authorization header at all.
                    var headers = string.IsNullOrWhiteSpace(token) ? null : new Dictionary<string, string> { { "Authorization", "Basic " + authorization } };
                    var webRequest = new RestAPI.WebRequest
                    {
                        URL = url,
                        Endpoint = endpoint,
                        HeaderList = headers,
                        ContentType = "application/json",
                        Accept = "application/json"
                    };
                    // The request object is serialized as the POST body by the shared service.
                    deserializedResponse = jsonRestServices.POSTWebService<O, I>(webRequest, request);
                }
            }
            catch (Exception e)
            {
                deserializedResponse = new DeserializedWebResponse<O>
                {
                    LastException = e,
                    DeserializedResponse = deserializedResponse?.DeserializedResponse,
                    RawRequest = deserializedResponse?.RawRequest,
                    RawResponse = deserializedResponse?.RawResponse
                };
            }
            return deserializedResponse;
        }

        /// <summary>
        /// Mirrors WebRequest, including the token-dependent header and the error handling, but
        /// sends a GET with no body.
        /// </summary>
        private static DeserializedWebResponse<O> GetWebRequest<O, I>(string url, string username, string token, string endpoint, I request) where O : class, new()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var deserializedResponse = new DeserializedWebResponse<O>();

            try
            {
                // ReviewTrackers follows Basic-auth conventions here: username followed by the issued bearer/auth token.
                var authorization = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + token));
                if (string.IsNullOrWhiteSpace(url))
                    deserializedResponse.LastException = new Exception("Initialization method must be called before calling any services.");
                else
                {
                    var headers = string.IsNullOrWhiteSpace(token) ? null : new Dictionary<string, string> { { "Authorization", "Basic " + authorization } };
                    var webRequest = new RestAPI.WebRequest
                    {
                        URL = url,
                        Endpoint = endpoint,
                        HeaderList = headers,
                        ContentType = "application/json",
                        Accept = "application/json"
                    };
                    // Only the URL, endpoint and headers reach this call, and the response is
                    // deserialized into O.
                    deserializedResponse = jsonRestServices.GETWebService<O>(webRequest);
                }
            }
            catch (Exception e)
            {
                // As in the other helpers, a throw from GETWebService leaves the placeholder in
                // place, so the copied fields are those of an empty result.
                deserializedResponse = new DeserializedWebResponse<O>
                {
                    LastException = e,
                    DeserializedResponse = deserializedResponse?.DeserializedResponse,
                    RawRequest = deserializedResponse?.RawRequest,
                    RawResponse = deserializedResponse?.RawResponse
                };
            }
            return deserializedResponse;
        }
    }
}
