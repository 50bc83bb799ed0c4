/*
 * Adds worker-related vendor calls and SQS queue processing to the client. The notified and
 * interested lookups call the vendor once per requested position ID and flatten each returned
 * worker list into one employee list. The assignment call sends a single worker with a pay rate.
 * GetSQSEventMessages repeatedly receives a batch, writes it through ODBC, deletes it through
 * DeleteSQSEventMessages and records the delete outcome, until a short batch, the return cap or an
 * error stops it. ValidateOfficeSQS runs one receive only to report whether it fails. All counters
 * are kept as strings and are parsed and re-stringified on each update.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

using RestAPI;
using PelleRa.Models;
using PelleRa.Models.Common;
using NorsaVex.Common;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models.WorkOrder;
using NorsaVex.Common.Models.SQS;
using Newtonsoft.Json;
using PelleRa.Models.GetJobOrderTimePay;
using PelleRa.Models.GetInterestedWorkers;
using AWS_SQS;
using RestAPI.Models;
using PelleRa.Models.AssignWorkersToJobOrder;
using static PelleRa.Models.CreateJobOrderRequest;
using PelleRa.Models.GetJobOrderAssignments;
using TimeZoneConverter;

using NorsaVex.Common.Interfaces;

namespace PelleRa
{
    public partial class Client : INorsaVexServices
    {
        /// <summary>
        /// Fetches tracking info for each position ID in turn and merges every returned worker into
        /// one list. When WoPositionId is null no vendor call is made, and SetResponse gets the
        /// freshly constructed empty response with an empty list.
        /// </summary>
        public GetWorkOrderNotifiedEmployeesResponse GetWorkOrderNotifiedEmployees(GetWorkOrderNotifiedEmployeesRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var employeeList = new List<GetWorkOrderNotifiedEmployeesResponse.Employee>();
                // Declared outside the loop so the final SetResponse receives the response of the
                // last vendor call rather than one per ID.
                var response = new DeserializedWebResponse<GetJobOrderTrackingInfoResponse>();
                var res = new GetWorkOrderNotifiedEmployeesResponse();
                if (input.WoPositionId != null)
                {
                    foreach (var woPositionId in input.WoPositionId)
                    {
                        var request = new GetJobOrderTrackingInfoRequest
                        {
                            ext_order_id = woPositionId
                        };
                        // loginResponse?.token passes null when no login response is held, so the
                        // call is still made.
                        response = api.GetTrackingInfo(loginResponse?.token, request);
                        var errorString = GetErrorsFromWebResponse(response, "GetWorkOrderNotifiedEmployees");
                        // The first non-blank error ends the whole request. Employees already
                        // gathered for earlier IDs are dropped and an empty response is built from
                        // the failing call.
                        if (errorString != null && !string.IsNullOrWhiteSpace(errorString))
                        {
                            return SetResponse(response, () => new GetWorkOrderNotifiedEmployeesResponse { }, "GetWorkOrderNotifiedEmployees");
                        }
                        if (response?.DeserializedResponse?.worker_list != null)
                        {
                            // Each worker becomes one Employee tagged with the current position
                            // ID, and null fields become empty strings. For example, two IDs
                            // returning three workers each yield six entries.
                            List<GetWorkOrderNotifiedEmployeesResponse.Employee> tmpemployeelist = response.DeserializedResponse.worker_list.Select(x => new GetWorkOrderNotifiedEmployeesResponse.Employee
                            {
                                WoPositionId = woPositionId ?? "",
                                EmployeeId = x.ext_employee_id ?? "",
                                NotifiedTimeStamp = GetConvertedTime(x.notify_datetime) ?? "",
                                Score = x.score?.ToString() ?? "",
                                Status = x.status?.ToString() ?? ""
                            }).ToList();
                            employeeList.AddRange(tmpemployeelist);
                        }
                    }
                }
                // The last argument is the comma-joined list of requested IDs, such as "A1,B2", or
                // an empty string when the list is null.
                return SetResponse(response, () => new GetWorkOrderNotifiedEmployeesResponse { EmployeeList = employeeList ?? new List<GetWorkOrderNotifiedEmployeesResponse.Employee>() }, "GetWorkOrderNotifiedEmployees", string.Join(",", input.WoPositionId ?? new List<string>()));
            }, "GetWorkOrderNotifiedEmployees");
        }
        /// <summary>
        /// Follows the same loop, early error exit and flattening as the notified lookup, but
        /// against the interested-workers call. It adds InterestedTimeStamp and has no Status.
        /// </summary>
        public GetWorkOrderInterestedEmployeesResponse GetWorkOrderInterestedEmployees(GetWorkOrderInterestedEmployeesRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var employeeList = new List<GetWorkOrderInterestedEmployeesResponse.Employee>();
                var response = new DeserializedWebResponse<GetInterestedWorkersResponse>();
                var res = new GetWorkOrderInterestedEmployeesResponse();
                if (input.WoPositionId != null)
                {
                    foreach (var woPositionId in input.WoPositionId)
                    {
                        var request = new GetInterestedWorkersRequest
                        {
                            ext_order_id = woPositionId
                        };
                        response = api.GetInterestedWorkers(loginResponse?.token, request);
                        var errorString = GetErrorsFromWebResponse(response, "GetWorkOrderInterestedEmployees");
                        if (errorString != null && !string.IsNullOrWhiteSpace(errorString))
                        {
                            return SetResponse(response, () => new GetWorkOrderInterestedEmployeesResponse { }, "GetWorkOrderInterestedEmployees");
                        }
                        if (response?.DeserializedResponse?.worker_list != null)
                        {
                            List<GetWorkOrderInterestedEmployeesResponse.Employee> tmpemployeelist = response.DeserializedResponse.worker_list.Select(x => new GetWorkOrderInterestedEmployeesResponse.Employee
                            {
                                WoPositionId = woPositionId ?? "",
                                EmployeeId = x.ext_employee_id ?? "",
                                NotifiedTimeStamp = GetConvertedTime(x.notify_datetime) ?? "",
                                Score = x.score?.ToString() ?? "",
                                InterestedTimeStamp = GetConvertedTime(x.interest_datetime) ?? ""
                            }).ToList();
                            employeeList.AddRange(tmpemployeelist);
                        }
                    }
                }
                return SetResponse(response, () => new GetWorkOrderInterestedEmployeesResponse { EmployeeList = employeeList ?? new List<GetWorkOrderInterestedEmployeesResponse.Employee>() }, "GetWorkOrderInterestedEmployees", string.Join(",", input.WoPositionId ?? new List<string>()));
            }, "GetWorkOrderInterestedEmployees");
        }

        /// <summary>
        /// Builds an assignment request holding exactly one worker for one position and returns the
        /// position ID on success.
        /// </summary>
        public AssignEmployeetoWorkOrderResponse AssignEmployeetoWorkOrder(AssignEmployeetoWorkOrderRequest input)
        {
            return APIMethodWrapper(input, () =>
            {
                var res = new AssignEmployeetoWorkOrderResponse();
                var request = new AssignWorkersToJobOrderRequest()
                {
                    ext_order_id = input?.WoPositionId,
                    worker_assignments = new List<Worker_Assignments>()
                    {
                        new Worker_Assignments()
                        {
                            // Only the secondary part of VendorEmployeeId is used as the vendor
                            // provider ID, after being parsed to an integer.
                            provider_id = ParseInt(GetSecondaryID(input.VendorEmployeeId)),
                            service_attributes = new ServiceRequestJobOrderRealm()
                            {
                                manual_pay_hourly = input.EmployeePayRate,
                            }
                        }
                    }
                };
                // The mapped variant also receives attributeListResponse along with the request.
                var response = api.AssignWorkersToJobOrderMapped(loginResponse?.token, attributeListResponse, request);
                return SetResponse(response, () => new AssignEmployeetoWorkOrderResponse() { WoPositionId = input.WoPositionId }, "AssignEmployeetoWorkOrder", input.WoPositionId);
            }, "AssignEmployeetoWorkOrder");
        }
        /// <summary>
        /// Unlike the wrapped methods, this returns the raw vendor response. It calls the vendor
        /// only when TryInitialize is true, and it returns the empty new response when that is
        /// false or when the call throws.
        /// </summary>
        public DeserializedWebResponse<GetRejectedWorkersResponse> GetRejectedWorkers(GetRejectedWorkersRequest input)
        {
            var response = new DeserializedWebResponse<GetRejectedWorkersResponse>();
            try
            {
                if (TryInitialize)
                {
                    response = api.GetRejectedWorkers(loginResponse?.token, input);
                }
            }
            catch (Exception)
            {
                //do nothing
            }
            return response;
        }
        /// <summary>
        /// Performs a single receive against the queue and reports only success or failure. The
        /// received messages are not stored, written or deleted, and all counts stay "0".
        /// </summary>
        public GetSQSEventMessagesResponse ValidateOfficeSQS(GetSQSEventMessagesRequest input)
        {
            var output = new GetSQSEventMessagesResponse()
            {
                ResponseCode = "S",
                DownloadedMessagesCount = "0",
                DBInsertedMessagesCount = "0",
                DBUpdatedMessagesCount = "0",
                DeletedMessagesCount = "0"
            };
            // The JSON debug folder is configured once per client instance. The flag makes later
            // calls skip this step.
            if (!jsonOutputFolderSet)
            {
                var jsonOutputFolder = SetJsonOutputFolder(input.JSONOutput, input.JSONOutputFolder, input.CallerMethod);
                api.SetJsonDebug(input.JSONOutput, jsonOutputFolder, attributeListResponse);
                jsonOutputFolderSet = true;
            }
            var sqsClient = new SQSClient();
            try
            {
                int returnMax = ParseInt(input.ReturnMaxNumberofMessages);
                var requestMax = ParseInt(input.RequestMaxNumberofMessages);
                var messages = new List<SQSMessage>();
                var receivedBatch = sqsClient.GetSQSMessages(input?.QueueURL, input?.AccessKey, input?.SecretKey, input?.RequestMaxNumberofMessages, input?.VisibilityTimeout, input?.WaitTimeSeconds);
                if (receivedBatch != null)
                {
                    // A batch carrying a non-blank Error turns the result into "F" with that error
                    // mapped through GetNorsaVexError.
                    if (!string.IsNullOrWhiteSpace(receivedBatch.Error))
                    {
                        output.ErrorDescription = GetNorsaVexError(receivedBatch.Error);
                        output.ResponseCode = "F";
                        return output;
                    }
                }
                else
                {
                    // A null batch is also treated as a failure, with a generic message.
                    output.ErrorDescription = GetNorsaVexError("Error retrieving sqs messages");
                    output.ResponseCode = "F";
                    return output;
                }
            }
            catch (Exception ex)
            {
                // The exception path replaces the whole output, so the "0" counts set above are
                // not present on failure.
                output = new GetSQSEventMessagesResponse()
                {
                    ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message),
                    ResponseCode = "F"
                };
            }
            return output;
        }
        /// <summary>
        /// Drains the queue in batches. Each batch is received, written to the database, deleted
        /// from the queue by receipt handle, and then its delete outcome is recorded back in the
        /// database.
        /// </summary>
        public GetSQSEventMessagesResponse GetSQSEventMessages(GetSQSEventMessagesRequest input)
        {
            var output = new GetSQSEventMessagesResponse()
            {
                ResponseCode = "S",
                DownloadedMessagesCount = "0",
                DBInsertedMessagesCount = "0",
                DBUpdatedMessagesCount = "0",
                DeletedMessagesCount = "0"
            };
            var sqsClient = new SQSClient();
            string dataSourceName = input.ZalreRoDSN;
            // Built once and reused for every batch. Only the receipt-handle list is replaced on
            // each pass.
            var deleteRequest = new DeleteSQSEventMessagesRequest
            {
                AccessKey = input.AccessKey,
                APIPassword = input.APIPassword,
                APIUsername = input.APIUsername,
                CallerMethod = "DeleteSQSEventMessages",
                JSONOutput = input.JSONOutput,
                JSONOutputFolder = input.JSONOutputFolder,
                LocationTimeZone = input.LocationTimeZone,
                QueueURL = input.QueueURL,
                SecretKey = input.SecretKey,
                VendorEndpoint = input.VendorEndpoint
            };
            // Starts with a null connection so the finally block can test it even when
            // getConnection throws.
            var connectionObject = new GenericResponse<OdbcConnection>(null);
            try
            {
                var done = false;
                int returnMax = ParseInt(input.ReturnMaxNumberofMessages);
                var requestMax = ParseInt(input.RequestMaxNumberofMessages);
                // The DSN credentials arrive Base64-encoded and are decoded before connecting.
                string dsnUserId = ConvertFromBase64(input.DSNUserId);
                string dsnPassword = ConvertFromBase64(input.DSNUserPassword);
                // One connection is opened for the whole run and shared by every batch's write and
                // delete-status update.
                connectionObject = getConnection(dataSourceName, dsnUserId, dsnPassword);
                var messages = new List<SQSMessage>();
                while (!done)
                {
                    var receivedBatch = sqsClient.GetSQSMessages(input?.QueueURL, input?.AccessKey, input?.SecretKey, input?.RequestMaxNumberofMessages, input?.VisibilityTimeout, input?.WaitTimeSeconds);
                    if (receivedBatch != null)
                    {
                        // An empty batch with no error still goes on to the write and delete
                        // steps. The delete step returns at once for an empty list, and the
                        // short-batch check then ends the loop.
                        if (receivedBatch?.MessageList != null && receivedBatch?.MessageList.Count > 0)
                        {
                            messages.AddRange(receivedBatch?.MessageList);
                            // The counts are strings, so each update parses, adds and formats
                            // again; for example "10" plus a batch of 10 gives "20".
                            output.DownloadedMessagesCount = (int.Parse(output.DownloadedMessagesCount) + receivedBatch.MessageList.Count).ToString();
                        }
                        else if (!string.IsNullOrWhiteSpace(receivedBatch.Error))
                        {
                            output.ErrorDescription = GetNorsaVexError(receivedBatch.Error);
                            done = true;
                            break;
                        }
                        var odbcInsertResult = WriteSQSMessagestoODBC(connectionObject, receivedBatch, dataSourceName, input.LoginCorpCode, input.LoginLocCode, dsnUserId, dsnPassword);
                        output.DBInsertedMessagesCount = ((int.Parse(output.DBInsertedMessagesCount) + (odbcInsertResult?.Response?.RowsInserted)) ?? 0).ToString();
                        output.DBUpdatedMessagesCount = ((int.Parse(output.DBUpdatedMessagesCount) + (odbcInsertResult?.Response?.RowsUpdated)) ?? 0).ToString();
                        // A failed database write stops the loop before the delete step, so that
                        // batch's messages are not removed from the queue.
                        if (odbcInsertResult.Exception != null)
                        {
                            output.ErrorDescription = odbcInsertResult.Exception.Message;
                            done = true;
                            break;
                        }

                        // Only this batch's receipt handles are sent for deletion.
                        deleteRequest.DeleteSQSReceiptHandleRequest = receivedBatch.MessageList.Select(x => new RecieptHandleObject()
                        {
                            ReceiptHandle = x.ReceiptHandle
                        }).ToList();
                        var deleteResponse = DeleteSQSEventMessages(deleteRequest);
                        // Counts just the per-handle results that DeletedSuccessfully accepts, and
                        // uses 0 when no list comes back.
                        var deletedSQSMessagesCount = deleteResponse?.ReceiptHandleResponseList?.Count(y => DeletedSuccessfully(y)) ?? 0;
                        output.DeletedMessagesCount = (int.Parse(output.DeletedMessagesCount) + deletedSQSMessagesCount).ToString();
                        UpdateSQSDeleteAction(connectionObject, deleteResponse);
                        if (deleteResponse == null)
                        {
                            output.ErrorDescription = GetNorsaVexError("Error deleting sqs messages");
                            done = true;
                            break;
                        }
                        else if(!string.IsNullOrWhiteSpace(deleteResponse.ErrorDescription))
                        {
                            output.ErrorDescription = deleteResponse.ErrorDescription;
                            done = true;
                            break;
                        }

                        // A batch smaller than the requested size is taken to mean the queue is
                        // drained. For example, with requestMax 10 a batch of 4 ends the loop.
                        if (receivedBatch?.MessageList?.Count < requestMax)
                        {
                            done = true;
                            break;
                        }
                        // The cap is checked only after a full batch, so the total can pass it.
                        // With returnMax 25 and full batches of 10, the loop stops after 30
                        // messages.
                        done = messages.Count >= returnMax;
                    }
                    else
                    {
                        output.ErrorDescription = GetNorsaVexError("Error retrieving sqs messages");
                        done = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards the counts accumulated so far and returns only the error
                // with "F".
                output = new GetSQSEventMessagesResponse()
                {
                    ErrorDescription = GetNorsaVexError(ex.GetBaseException()?.Message ?? ex.Message),
                    ResponseCode = "F"
                };
            }
            finally
            {
                // Closes the connection only if one was obtained and is still open, which covers
                // both normal exits and exceptions.
                if (connectionObject.Response != null && connectionObject.Response.State == System.Data.ConnectionState.Open)
                {
                    connectionObject.Response.Close();
                }
            }
            return output;
        }

        /// <summary>
        /// Deletes each receipt handle with its own call and reports a result per handle. A failing
        /// handle sets the overall code to "F" while the remaining handles are still attempted.
        /// </summary>
        public DeleteSQSEventMessagesResponse DeleteSQSEventMessages(DeleteSQSEventMessagesRequest input)
        {
            var output = new DeleteSQSEventMessagesResponse()
            {
                ReceiptHandleResponseList = new List<ReceiptHandleResponse>(),
                ResponseCode = "S"
            };
            // A null or empty handle list returns "S" with an empty result list, and no SQS client
            // is created.
            if ((input.DeleteSQSReceiptHandleRequest == null || input.DeleteSQSReceiptHandleRequest.Count == 0))
            {
                return output;
            }
            var sqsClient = new SQSClient();
            try
            {
                foreach (var receiptHandle in input.DeleteSQSReceiptHandleRequest)
                {
                    var responseObject = new ReceiptHandleResponse
                    {
                        ReceiptHandle = receiptHandle.ReceiptHandle
                    };
                    var response = sqsClient.DeleteSQSMessage(input?.QueueURL, input?.AccessKey, input?.SecretKey, receiptHandle.ReceiptHandle);
                    if (response == null)
                    {
                        responseObject.ErrorDescription = GetNorsaVexError("Error deleting sqs message");
                        output.ResponseCode = "F";
                    }
                    else if (!string.IsNullOrWhiteSpace(response.Error))
                    {
                        // The receipt handle is removed from the error text, and commas are
                        // replaced by spaces, before the text is passed to GetVendorError.
                        response.Error = response.Error.Replace(receiptHandle.ReceiptHandle, "");
                        output.ResponseCode = "F";
                        responseObject.ErrorDescription = GetVendorError(response.Error.Replace(',', ' '), "DeleteSQSEventMessages");
                    }
                    else
                    {
                        // A successful delete is marked with the literal string "NULL" rather than
                        // a null value.
                        responseObject.ErrorDescription = "NULL";
                    }
                    output.ReceiptHandleResponseList.Add(responseObject);
                }
            }
            catch (Exception ex)
            {
                // An exception drops the per-handle results built so far, and the raw exception
                // message is used without GetNorsaVexError. The caller then counts 0 deletions
                // because the result list is absent.
                output = new DeleteSQSEventMessagesResponse()
                {
                    ErrorDescription = ex.GetBaseException()?.Message ?? ex.Message,
                    ResponseCode = "F"
                };
            }
            return output;
        }
    }
}
