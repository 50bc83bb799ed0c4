using RestAPI;
using RestAPI.Models;
using System.Collections.Generic;
using PelleRa.Models;
using PelleRa.Models.CreateEnterprise;
using PelleRa.Models.ChangeJobOrder;
using PelleRa.Models.QualifiedWorkers;
using PelleRa.Models.CancelJobOrder;
using PelleRa.Models.CreateWorkerPool;
using PelleRa.Models.UpdateWorkerPool;
using PelleRa.Models.DeleteWorkerPool;
using PelleRa.Models.GetWorkerPools;


namespace PelleRa
{
    public partial class API
    {
        /// <summary>
        /// Each base URL ends with a slash and each endpoint path below is relative with a trailing
        /// slash, so a new base URL or endpoint should keep the same form. The dev URL uses plain
        /// http and the prod URL uses https.
        /// </summary>
        public const string devUrl = "http://dev.platform-api.example/public-api/";
        public const string prodUrl = "https://prod1.platform-api.example/public-api/";

        /// <summary>
        /// These lists are static, so every API instance shares them and a change made through one
        /// is seen by all.
        /// </summary>
        public static List<string> pelleRaAttributesMissing { get; set; }

        /// <summary>
        /// Starts empty and is never assigned in this file.
        /// </summary>
        private string rootUrl = string.Empty;
        /// <summary>
        /// Each API instance owns its own JSON helper, so debug settings apply per instance and not
        /// to other instances.
        /// </summary>
        private JSONRestServices jsonUtility = new JSONRestServices();

        public API()
        {
        }
        /// <summary>
        /// Only forwards to the helper. The settings affect calls made after this on the same
        /// instance.
        /// </summary>
        public void SetJsonDebug(string jsonOutput, string jsonOutputFolder, GetAttributeListResponse attributeList)
        {
            this.jsonUtility.SetJsonDebug(jsonOutput, jsonOutputFolder, attributeList);
        }
        /// <summary>
        /// The class keeps no session state. Callers take the token from this response and pass it
        /// to every later call, including LogOut.
        /// </summary>
        public DeserializedWebResponse<LogInResponse> LogIn(LogInRequest request)
        {
            // No session exists before sign-in, so an empty token is passed instead of null.
            var response = WebRequest<LogInResponse, LogInRequest>(string.Empty, "user_login/", request);

            return response;
        }
        public DeserializedWebResponse<LogOutResponse> LogOut(string token)
        {
            // No request body is sent. The LogOutRequest type argument only fills the generic
            // parameter.
            var response = WebRequest<LogOutResponse, LogOutRequest>(token, "user_logout/", null);

            return response;
        }
        public DeserializedWebResponse<GetAttributeListResponse> GetAttributeList(string token, GetAttributeListRequest request)
        {
            var response = WebRequest<GetAttributeListResponse, GetAttributeListRequest>(token, "list_attributes/", request);

            return response;
        }
        public DeserializedWebResponse<AddWorkerResponse> AddWorker(string token, AddWorkerRequest request)
        {
            var response = WebRequest<AddWorkerResponse, AddWorkerRequest>(token, "add_worker/", request);

            return response;
        }
        public DeserializedWebResponse<UpdateUserProfileResponse> UpdateUserProfile(string token, UpdateUserProfileRequest request)
        {
            var response = WebRequest<UpdateUserProfileResponse, UpdateUserProfileRequest>(token, "update_profile/", request);

            return response;
        }
        public DeserializedWebResponse<WorkerListResponse> WorkerList(string token, WorkerListRequest request)
        {
            var response = WebRequest<WorkerListResponse, WorkerListRequest>(token, "list_workers/", request);

            return response;
        }
        public DeserializedWebResponse<CreateEnterpriseResponse> CreateEnterprise(string token, CreateEnterpriseRequest request)
        {
            // The endpoint is named "add_enterprise" although the method is CreateEnterprise.
            // Search by path, not by method name, when matching server routes.
            var response = WebRequest<CreateEnterpriseResponse, CreateEnterpriseRequest>(token, "add_enterprise/", request);

            return response;
        }
        public DeserializedWebResponse<UpdateEnterpriseResponse> UpdateEnterprise(string token, UpdateEnterpriseRequest request)
        {
            var response = WebRequest<UpdateEnterpriseResponse, UpdateEnterpriseRequest>(token, "update_enterprise/", request);

            return response;
        }
        public DeserializedWebResponse<CreateJobOrderResponse> CreateJobOrder(string token, CreateJobOrderRequest request)
        {
            var response = WebRequest<CreateJobOrderResponse, CreateJobOrderRequest>(token, "create_job_order/", request);

            return response;
        }
        public DeserializedWebResponse<ChangeJobOrderResponse> ChangeJobOrder(string token, ChangeJobOrderRequest request)
        {
            var response = WebRequest<ChangeJobOrderResponse, ChangeJobOrderRequest>(token, "change_job_order/", request);

            return response;
        }
        public DeserializedWebResponse<AddRequesterResponse> AddRequester(string token, AddRequesterRequest request)
        {
            var response = WebRequest<AddRequesterResponse, AddRequesterRequest>(token, "add_requester/", request);

            return response;
        }
        public DeserializedWebResponse<QualifiedWorkersResponse> GetQualifiedWorkers(string token, QualifiedWorkersRequest request)
        {
            // This endpoint returns preliminary qualified workers, as its path says, even though
            // the method name drops "prelim".
            var response = WebRequest<QualifiedWorkersResponse, QualifiedWorkersRequest>(token, "get_prelim_qualified_workers/", request);

            return response;
        }
        public DeserializedWebResponse<CancelJobAssignmentResponse> CancelJobAssignment(string token, CancelJobAssignmentRequest request)
        {
            var response = WebRequest<CancelJobAssignmentResponse, CancelJobAssignmentRequest>(token, "cancel_job_assignment/", request);

            return response;
        }
        public DeserializedWebResponse<CreateWorkerPoolResponse> CreateWorkerPool(string token, CreateWorkerPoolRequest request)
        {
            // The method is named Create, but it maps to the "add_worker_pool" endpoint.
            var response = WebRequest<CreateWorkerPoolResponse, CreateWorkerPoolRequest>(token, "add_worker_pool/", request);

            return response;
        }
        public DeserializedWebResponse<UpdateWorkerPoolResponse> UpdateWorkerPool(string token, UpdateWorkerPoolRequest request)
        {
            var response = WebRequest<UpdateWorkerPoolResponse, UpdateWorkerPoolRequest>(token, "update_worker_pool/", request);

            return response;
        }
        public DeserializedWebResponse<DeleteWorkerPoolResponse> DeleteWorkerPool(string token, DeleteWorkerPoolRequest request)
        {
            var response = WebRequest<DeleteWorkerPoolResponse, DeleteWorkerPoolRequest>(token, "delete_worker_pool/", request);

            return response;
        }
        public DeserializedWebResponse<GetWorkerPoolsResponse> GetWorkerPools(string token, GetWorkerPoolsRequest request)
        {
            var response = WebRequest<GetWorkerPoolsResponse, GetWorkerPoolsRequest>(token, "list_worker_pools/", request);

            return response;
        }

        /// <summary>
        /// Fully qualified type names are used from here on because these model namespaces are not
        /// imported by the using directives above.
        /// </summary>
        public DeserializedWebResponse<PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsResponse> GetJobOrderAssignments(string token, PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsRequest request)
        {
            var response = WebRequest<PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsResponse, PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsRequest>(token, "get_job_order_assignments/", request);

            return response;

        }
        public DeserializedWebResponse<PelleRa.Models.GetSessions.GetSessionsResponse> GetSessions(string token, PelleRa.Models.GetSessions.GetSessionsRequest request)
        {
            var response = WebRequest<PelleRa.Models.GetSessions.GetSessionsResponse, PelleRa.Models.GetSessions.GetSessionsRequest>(token, "list_sessions/", request);
            return response;
        }

        /// <summary>
        /// The check-in and check-out models live in the GetSessions namespace, not in a namespace
        /// of their own.
        /// </summary>
        public DeserializedWebResponse<PelleRa.Models.GetSessions.CheckInResponse> CheckIn(string token, PelleRa.Models.GetSessions.CheckInRequest request)
        {
            var response = WebRequest<PelleRa.Models.GetSessions.CheckInResponse, PelleRa.Models.GetSessions.CheckInRequest>(token, "worker_checkin/", request);
            return response;
        }

        public DeserializedWebResponse<PelleRa.Models.GetSessions.CheckOutResponse> CheckOut(string token, PelleRa.Models.GetSessions.CheckOutRequest request)
        {
            var response = WebRequest<PelleRa.Models.GetSessions.CheckOutResponse, PelleRa.Models.GetSessions.CheckOutRequest>(token, "worker_checkout/", request);
            return response;
        }


        public DeserializedWebResponse<PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderResponse> AssignWorkersToJobOrder(string token, PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderRequest request)
        {
            // The method is named AssignWorkersToJobOrder, but the endpoint path is
            // "assign_job_workers".
            var response = WebRequest<PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderResponse, PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderRequest>(token, "assign_job_workers/", request);

            return response;
        }

    }
}
