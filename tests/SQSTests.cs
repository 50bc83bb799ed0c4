/*
 * Runs the SQS jobs through NorsaVexLocal with the queue URL and keys passed as properties. xUnit
 * makes a new instance for each test, so each test gets its own freshly named queue, and Dispose
 * removes it. The last test calls Client directly, reaching its private WriteSQSMessagestoODBC by
 * reflection, and reads the table rows back over the same ODBC connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using Amazon.Runtime;
using Amazon.SQS;
using AWS_SQS;
using NorsaVex.ClassLibrary;
using NorsaVex.Common.Models.SQS;
using PelleRa;
using Xunit;

namespace NorsaVex.Tests
{
    /// <summary>
    /// SQS jobs against moto_server on the SQSServiceURL of App.config, and the database writing
    /// behind the licence check on the ZalreRo DSN, both started by .ci/run.
    /// </summary>
    public class SQSTests : IDisposable
    {
        /// <summary>
        /// Plain DSN login values. The licence test sends them Base64-encoded.
        /// </summary>
        private const string Dsn = "ZalreRo", DsnUser = "zalrero", DsnPassword = "zalrero-pw";
        /// <summary>
        /// Points the SDK at the local server instead of the AWS service.
        /// </summary>
        private readonly AmazonSQSClient sqs = new AmazonSQSClient(new BasicAWSCredentials("test", "test"), new AmazonSQSConfig { ServiceURL = "http://127.0.0.1:5001" });
        private readonly string queueUrl;

        public SQSTests()
        {
            // A Guid in the queue name keeps the queues of different tests apart.
            queueUrl = sqs.CreateQueue("events-" + Guid.NewGuid().ToString("N")).QueueUrl;
        }

        public void Dispose()
        {
            sqs.DeleteQueue(queueUrl);
            sqs.Dispose();
        }

        private void Send(int count)
        {
            // Every message is the same event except ext_order_id, which is WO-0, WO-1 and so on
            // by index.
            for (var i = 0; i < count; i++)
                sqs.SendMessage(queueUrl, "{\"event_type\":\"12\",\"event_datetime\":\"2026-12-13T15:00:00Z\",\"job_id\":\"501\",\"job_instance\":\"2\",\"provider_id\":\"1002\",\"ext_order_id\":\"WO-" + i + "\"}");
        }

        /// <summary>
        /// Counts only visible messages. Messages received but not yet deleted are counted under
        /// ApproximateNumberOfMessagesNotVisible instead.
        /// </summary>
        private int Waiting() =>
            int.Parse(sqs.GetQueueAttributes(queueUrl, new List<string> { "All" }).Attributes["ApproximateNumberOfMessages"]);

        /// <summary>
        /// VisibilityTimeout 0 lets a received message show up again at once, and WaitTimeSeconds 0
        /// makes each receive return without long polling.
        /// </summary>
        private string Run(string callerMethod, string requestType, params string[] properties) =>
            new NorsaVexLocal().SyncNorsaVex(NorsaVexLocalTests.Input(callerMethod, requestType,
                new[] { $"QueueURL::{queueUrl}", "AccessKey::test", "SecretKey::test", "VisibilityTimeout::0", "WaitTimeSeconds::0" }.Concat(properties).ToArray()));

        [Fact]
        public void ValidateOfficeSQSReceivesButLeavesTheMessages()
        {
            Send(2);

            // The validation job answers DownloadedMessagesCount 0 and deletes nothing, so both
            // messages are still waiting afterwards.
            var output = Run("ValidateOfficeSQS", "GetSQSEventMessagesRequest");

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            Assert.Contains("<Value>DownloadedMessagesCount::0</Value>", output);
            Assert.Equal(2, Waiting());
            // The queue URL with "-gone" appended names no queue, and the SQS error text comes
            // through in the output.
            Assert.Contains("The specified queue does not exist", new NorsaVexLocal().SyncNorsaVex(NorsaVexLocalTests.Input("ValidateOfficeSQS", "GetSQSEventMessagesRequest",
                $"QueueURL::{queueUrl}-gone", "AccessKey::test", "SecretKey::test")));
        }

        [Fact]
        public void GetSQSEventMessagesStopsAtTheRefusedLicenceAndLeavesTheMessages()
        {
            Send(3);

            var output = Run("GetSQSEventMessages", "GetSQSEventMessagesRequest", "RequestMaxNumberofMessages::10", "ReturnMaxNumberofMessages::10",
                $"ZalreRoDSN::{Dsn}", $"DSNUserId::{Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(DsnUser))}",
                $"DSNUserPassword::{Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(DsnPassword))}");

            // The database rejects the licence-check SQL at OPTION. So nothing is inserted and all
            // three messages stay on the queue.
            Assert.Contains("syntax error at or near \"OPTION\"", output);
            Assert.Contains("<Value>DBInsertedMessagesCount::0</Value>", output);
            Assert.Equal(3, Waiting());
        }

        [Fact]
        public void DeleteSQSEventMessagesDeletesEachHandle()
        {
            Send(2);
            // These are received with the queue's default visibility timeout, so the two messages
            // stay in flight until deleted.
            var handles = sqs.ReceiveMessage(new Amazon.SQS.Model.ReceiveMessageRequest { QueueUrl = queueUrl, MaxNumberOfMessages = 10 }).Messages.Select(x => x.ReceiptHandle).ToList();
            // Splices a DeleteSQSReceiptHandleRequest property in before the closing tags that
            // Input writes, with one nested PropertyList for each handle.
            var input = NorsaVexLocalTests.Input("DeleteSQSEventMessages", "DeleteSQSEventMessagesRequest", $"QueueURL::{queueUrl}", "AccessKey::test", "SecretKey::test")
                .Replace("</PropertyList></Property></PropertyList></WebServicesCriteria>",
                    "<Property><Value>DeleteSQSReceiptHandleRequest</Value><PropertyList>" +
                    string.Concat(handles.Select(x => $"<Property><PropertyList><Property><Value>ReceiptHandle::{x}</Value></Property></PropertyList></Property>")) +
                    "</PropertyList></Property></PropertyList></Property></PropertyList></WebServicesCriteria>");

            var output = new NorsaVexLocal().SyncNorsaVex(input);

            Assert.Contains("<ResponseCode>S</ResponseCode>", output);
            // Splitting on the marker gives one more part than it has occurrences, so a result of
            // 2 means one NULL error for each handle.
            Assert.Equal(2, output.Split(new[] { "<Value>ErrorDescription::NULL</Value>" }, StringSplitOptions.None).Length - 1);
            // Visible plus in-flight must be zero, meaning both messages are gone.
            Assert.Equal(0, Waiting() + int.Parse(sqs.GetQueueAttributes(queueUrl, new List<string> { "All" }).Attributes["ApproximateNumberOfMessagesNotVisible"]));
            // With no handles at all the job still answers S.
            Assert.Contains("<ResponseCode>S</ResponseCode>", Run("DeleteSQSEventMessages", "DeleteSQSEventMessagesRequest"));
        }

        [Fact]
        public void ReceivedMessagesAreInsertedThenUpdatedAndTheirDeleteIsWrittenBack()
        {
            Send(2);
            var client = new Client();
            // The private method is reached by reflection. Its "1" and "2" arguments reappear as
            // the 1-2- prefix of lfc_sqs_message_id below.
            var write = typeof(Client).GetMethod("WriteSQSMessagestoODBC", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var connection = new OdbcConnection($"DSN={Dsn};UID={DsnUser};PWD={DsnPassword}"))
            {
                connection.Open();
                var database = new GenericResponse<OdbcConnection>(connection);
                GetMessagesResponse Receive() => new SQSClient().GetSQSMessages(queueUrl, "test", "test", "10", "0", "0");
                Client.InsertResult Write(GetMessagesResponse messages) =>
                    ((GenericResponse<Client.InsertResult>)write.Invoke(client, new object[] { database, messages, Dsn, "1", "2", DsnUser, DsnPassword })).Response;
                // Returns null when no row matches, because ExecuteScalar gives null and ?. passes
                // it on.
                string Column(string column, string messageId) =>
                    new OdbcCommand($"select {column} from lfc_sqs_messages where message_id = '{messageId}'", connection).ExecuteScalar()?.ToString();

                var first = Receive();
                Assert.Equal(2, first.MessageList.Count);
                var inserted = Write(first);
                Assert.Equal(2, inserted.RowsInserted);
                var message = first.MessageList[0];
                // The event time, sent in UTC, comes back five hours earlier, as "yyyy-MM-dd
                // HH:mm:ss" with no T or Z.
                Assert.Equal("2026-12-13 10:00:00", message.EventDateTime);
                // job_id 501 and job_instance 2 are joined with '#'.
                Assert.Equal("501#2", Column("vendor_wo_position_sync_id", message.MessageID));
                Assert.StartsWith("1-2-", Column("lfc_sqs_message_id", message.MessageID));

                // The same two messages come back with new receipt handles. Writing them again
                // updates the two rows instead of inserting, and stores the new handle.
                var again = Receive();
                var updated = Write(again);
                Assert.Equal(0, updated.RowsInserted);
                Assert.Equal(2, updated.RowsUpdated);
                var newHandle = again.MessageList.First(x => x.MessageID == message.MessageID).ReceiptHandle;
                Assert.Equal(newHandle, Column("receipt_handle_id", message.MessageID));

                var deleted = client.DeleteSQSEventMessages(new DeleteSQSEventMessagesRequest
                {
                    QueueURL = queueUrl, AccessKey = "test", SecretKey = "test",
                    DeleteSQSReceiptHandleRequest = new List<RecieptHandleObject> { new RecieptHandleObject { ReceiptHandle = newHandle } }
                });
                // Writing the delete result back marks only the deleted message: Y, with the text
                // NULL as its error. The other message keeps N.
                client.UpdateSQSDeleteAction(database, deleted);
                Assert.Equal("Y", Column("sqs_delete_action_performed", message.MessageID));
                Assert.Equal("NULL", Column("sqs_delete_action_error", message.MessageID));
                Assert.Equal("N", Column("sqs_delete_action_performed", again.MessageList.First(x => x.MessageID != message.MessageID).MessageID));
            }
        }
    }
}
