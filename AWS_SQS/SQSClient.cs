/*
 * Reads and deletes messages on an SQS queue, using access keys passed in on each call.
 * GetSQSMessages and DeleteSQSMessage each build a new client from GetSQSConfig and GetSQSClient
 * and send one request. Each turns the result, or any exception thrown by the request, into a
 * response that has Error set on failure, then disposes the client. Message bodies are parsed as
 * event details and flattened into SQSMessage objects, with the event time passed through
 * GetESTTime. The receipt handle copied into each message is what DeleteSQSMessage later needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Amazon;
using Amazon.SQS;
using Amazon.Runtime;
using System.Configuration;
using System.Globalization;
using System.Net;
using Amazon.SQS.Model;
using Newtonsoft.Json;
using RestAPI.Utility;

namespace AWS_SQS
{
    public class SQSClient
    {
        /// <summary>
        /// Read once for each SQSClient instance; if the SQSServiceURL app setting is missing, the
        /// us-east-1 endpoint over plain http is used.
        /// </summary>
        private string _serviceURL = ConfigurationManager.AppSettings["SQSServiceURL"] ?? "http://sqs.us-east-1.amazonaws.com";

        public AmazonSQSConfig GetSQSConfig()
        {
            var sqsConfig = new AmazonSQSConfig();
            sqsConfig.ServiceURL = _serviceURL;
            return sqsConfig;
        }

        /// <summary>
        /// Wraps the key pair as static credentials; the caller owns the returned client and must
        /// dispose it.
        /// </summary>
        public AmazonSQSClient GetSQSClient(AmazonSQSConfig sqsConfig, string accessKey, string secretKey)
        {
            var awsCredentials = new BasicAWSCredentials(accessKey, secretKey);
            return new AmazonSQSClient(awsCredentials, sqsConfig);
        }

        /// <summary>
        /// The three numeric settings arrive as text. A failure while building the client reaches
        /// the caller, because it happens before the try block.
        /// </summary>
        public GetMessagesResponse GetSQSMessages(string queueURL, string accessKey, string secretKey, string maxNumberOfMessages, string visibilityTimeOut, string waitTimeInSeconds)
        {
            GetMessagesResponse response = null;
            var client = GetSQSClient(GetSQSConfig(), accessKey, secretKey);
            // Text that doesn't parse as an integer, including null, falls back to a default: "5"
            // gives a 5 second wait and "abc" gives 20. Max messages defaults to 10 and visibility
            // to 30. Parsed values are not range-checked.
            var sqsRequest = new ReceiveMessageRequest
            {
                AttributeNames = { "SentTimestamp", "MessageGroupId" },
                MessageAttributeNames = { "All" },
                QueueUrl = queueURL,
                WaitTimeSeconds = int.TryParse(waitTimeInSeconds, out int waitSeconds) ? waitSeconds : 20,
                MaxNumberOfMessages = int.TryParse(maxNumberOfMessages, out int maxMessages) ? maxMessages : 10,
                VisibilityTimeout = int.TryParse(visibilityTimeOut, out int visibilitySeconds) ? visibilitySeconds : 30
            };

            try
            {
                var receiveResponse = client.ReceiveMessage(sqsRequest);

                // A null result gives an Error and no list; otherwise there is always a list,
                // which is empty when the queue had nothing.
                if (receiveResponse == null)
                {
                    response = new GetMessagesResponse() { Error = "Error retrieving new events" };
                }
                else
                {
                    response = new GetMessagesResponse()
                    {
                        MessageList = new List<SQSMessage>()
                    };
                    if (receiveResponse.Messages != null && receiveResponse.Messages.Count > 0)
                    {
                        foreach (var m in receiveResponse.Messages)
                        {
                            // A blank body skips parsing, so eventDetails is null and every mapped
                            // field becomes empty text through the ?. and ?? fallbacks.
                            var eventDetails = !string.IsNullOrWhiteSpace(m.Body) ? JSONUtility.Deserialize<PelleRaEventDetails>(m.Body) : null;
                            // VendorWoPositionId joins job_id and job_instance with '#', so "77"
                            // and "2" give "77#2"; it is empty when job_id is blank. job_orders is
                            // passed through as it is and may be null.
                            response.MessageList.Add(new SQSMessage()
                            {
                                MessageID = m.MessageId ?? "",
                                Body = m.Body ?? "",
                                ReceiptHandle = m.ReceiptHandle ?? "",
                                EventDateTime = GetESTTime(eventDetails?.event_datetime) ?? "",
                                EventTypeId = eventDetails?.event_type ?? "",
                                VendorCorpLocCode = eventDetails?.branch_id ?? "",
                                VendorWoPositionId = !string.IsNullOrWhiteSpace(eventDetails?.job_id) ? eventDetails?.job_id + "#" + eventDetails?.job_instance : "",
                                VendorEmployeeId = eventDetails?.provider_id ?? "",
                                ShiftRequestId = eventDetails?.request_id ?? "",
                                ZalreRoWoPositionId = eventDetails?.ext_order_id ?? "",
                                CancelTypeId = eventDetails?.cancel_type ?? "",
                                CancelUserId = eventDetails?.canceler_user_id ?? "",
                                VendorCustomerNo = eventDetails?.ent_id ?? "",
                                mkt_id = eventDetails?.mkt_id ?? "",
                                job_orders = eventDetails?.job_orders
                            });
                        }
                    }

                }

            }
            catch (Exception e)
            {
                // Replaces the whole response, so messages already added are dropped; a blank
                // exception message gets fixed text.
                response = new GetMessagesResponse() { Error = !string.IsNullOrWhiteSpace(e.Message) ? e.Message : "Error retrieving SQS messages" };
            }
            // Runs after success and after a caught exception alike.
            client.Dispose();
            return response;

        }

        /// <summary>
        /// Unparsable or missing text leaves DateTime.MinValue, which still converts and prints, so
        /// an empty event time never yields "". Text with a zone designator is read as UTC.
        /// </summary>
        private string GetESTTime(string dateText)
        {
            // Parsing follows the server's current culture, so the order of a numeric day and
            // month depends on it. A value with no zone keeps its time, with unspecified kind, and
            // is then treated as UTC.
            DateTime.TryParse(dateText, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out DateTime dt);
            dt = ConvertUTCtoEST(dt);
            return ConvertTimeStampToString(dt);
        }
        /// <summary>
        /// Converts Date from UTC to EST.
        /// </summary>
        /// <param name="startDate"></param>
        /// <returns>System.Datetime</returns>
        public static DateTime ConvertUTCtoEST(DateTime startDate)
        {
            // The zone's daylight rules apply, so despite the name, 12:00 UTC becomes 08:00 in
            // summer and 07:00 in winter.
            string timeZone = "Eastern Standard Time";
            // TZConvert knows the Windows name on every system, where FindSystemTimeZoneById may not.
            startDate = TimeZoneInfo.ConvertTimeFromUtc(startDate, TimeZoneConverter.TZConvert.GetTimeZoneInfo(timeZone));
            return startDate;
        }

        public string ConvertTimeStampToString(DateTime date)
        {
            // Uses a 24-hour clock with no zone suffix, so nothing in the text marks it as Eastern
            // time.
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public BaseResponse DeleteSQSMessage(string queueURL, string accessKey, string secretKey, string receiptHandle)
        {
            BaseResponse response = null;
            // Built outside the try, so a failure here reaches the caller instead of becoming an
            // Error.
            var client = GetSQSClient(GetSQSConfig(), accessKey, secretKey);
            var sqsRequest = new DeleteMessageRequest
            {
                QueueUrl = queueURL,
                ReceiptHandle = receiptHandle
            };


            try
            {
                var deleteResponse = client.DeleteMessage(sqsRequest);

                if (deleteResponse == null)
                {
                    response = new BaseResponse() { Error = "Error deleting SQS message" };
                }
                else
                {
                    // Only status 200 counts as success; any other status, even another 2xx, is
                    // reported as an error.
                    response = new BaseResponse() { Error = deleteResponse.HttpStatusCode == HttpStatusCode.OK ? null : "Error deleting SQS message" };

                }

            }
            catch (Exception e)
            {
                // Passes the exception text through, without the fallback text the receive path
                // uses.
                response = new BaseResponse() { Error = e.Message };
            }
            client.Dispose();
            return response;

        }

        private void ProcessMessage(Message message)
        {

            foreach (KeyValuePair<string, string> kvp in message.Attributes)
            {
                string attributeName = kvp.Key;
                string attributeValue = kvp.Value;
            }
            return;
        }

    }
}
