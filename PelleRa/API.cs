/*
 * Exposes a remote public API as one typed method per endpoint. Each method hands a token, a
 * relative endpoint path and a request object to the generic WebRequest, then returns its
 * DeserializedWebResponse typed to the matching response model. LogIn passes an empty token, while
 * every other method takes the token as a parameter from the caller. All calls on one instance
 * share its jsonRestServices object and rootUrl field. The methods differ only in their type
 * arguments and path string, so a new endpoint is one more wrapper of the same shape.
 */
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
        /// Both base URLs end in a slash, and every endpoint path below is relative and also ends
        /// in a slash, so the two are written to be joined without adding a separator.
        /// </summary>
        public const string devUrl = "http://dev.platform-api.example/public-api/";
        public const string prodUrl = "https://prod1.platform-api.example/public-api/";

        /// <summary>
        /// Being static, this one list is shared by every API instance, and it is null until
        /// something assigns it.
        /// </summary>
        public static List<string> pelleRaAttributesMissing { get; set; }

        /// <summary>
        /// Starts empty, and the constructor leaves it that way.
        /// </summary>
        private string rootUrl = string.Empty;
        /// <summary>
        /// Created by the field initializer, so each API instance owns its own JSONRestServices,
        /// and every wrapper call on that instance goes through the same object.
        /// </summary>
        private JSONRestServices jsonRestServices = new JSONRestServices();

        /// <summary>
        /// Does nothing, since the field initializers above already set up jsonRestServices and
        /// rootUrl.
        /// </summary>
        public API()
        {
        }
        /// <summary>
        /// Forwards the debug settings unchanged to this instance's jsonRestServices, so they
        /// belong to that shared object rather than to any single request.
        /// </summary>
        public void SetJsonDebug(string jsonOutput, string jsonOutputFolder, GetAttributeListResponse attributeList)
        {
            this.jsonRestServices.SetJsonDebug(jsonOutput, jsonOutputFolder, attributeList);
        }
        public DeserializedWebResponse<LogInResponse> LogIn(LogInRequest request)
        {
            // Passes string.Empty as the token because this call takes no token parameter, unlike
            // every other method here.
            return WebRequest<LogInResponse, LogInRequest>(string.Empty, "user_login/", request);
        }
        public DeserializedWebResponse<LogOutResponse> LogOut(string token)
        {
            // Sends null as the request body while still naming LogOutRequest as the request type,
            // so the token is the only input this call carries.
            return WebRequest<LogOutResponse, LogOutRequest>(token, "user_logout/", null);
        }
        public DeserializedWebResponse<GetAttributeListResponse> GetAttributeList(string token, GetAttributeListRequest request)
        {
            // GetAttributeListResponse is also the type SetJsonDebug accepts, so a result of this
            // call can be handed on to the debug settings.
            return WebRequest<GetAttributeListResponse, GetAttributeListRequest>(token, "list_attributes/", request);
        }
        public DeserializedWebResponse<AddWorkerResponse> AddWorker(string token, AddWorkerRequest request)
        {
            return WebRequest<AddWorkerResponse, AddWorkerRequest>(token, "add_worker/", request);
        }
        public DeserializedWebResponse<UpdateUserProfileResponse> UpdateUserProfile(string token, UpdateUserProfileRequest request)
        {
            return WebRequest<UpdateUserProfileResponse, UpdateUserProfileRequest>(token, "update_profile/", request);
        }
        public DeserializedWebResponse<WorkerListResponse> WorkerList(string token, WorkerListRequest request)
        {
            return WebRequest<WorkerListResponse, WorkerListRequest>(token, "list_workers/", request);
        }
        public DeserializedWebResponse<CreateEnterpriseResponse> CreateEnterprise(string token, CreateEnterpriseRequest request)
        {
            // The path names don't always match the method names, so search by the path string
            // rather than the method name: this one uses add_enterprise, and CreateWorkerPool uses
            // add_worker_pool.
            return WebRequest<CreateEnterpriseResponse, CreateEnterpriseRequest>(token, "add_enterprise/", request);
        }
        public DeserializedWebResponse<UpdateEnterpriseResponse> UpdateEnterprise(string token, UpdateEnterpriseRequest request)
        {
            return WebRequest<UpdateEnterpriseResponse, UpdateEnterpriseRequest>(token, "update_enterprise/", request);
        }
        public DeserializedWebResponse<CreateJobOrderResponse> CreateJobOrder(string token, CreateJobOrderRequest request)
        {
            return WebRequest<CreateJobOrderResponse, CreateJobOrderRequest>(token, "create_job_order/", request);
        }
        public DeserializedWebResponse<ChangeJobOrderResponse> ChangeJobOrder(string token, ChangeJobOrderRequest request)
        {
            return WebRequest<ChangeJobOrderResponse, ChangeJobOrderRequest>(token, "change_job_order/", request);
        }
        public DeserializedWebResponse<AddRequesterResponse> AddRequester(string token, AddRequesterRequest request)
        {
            return WebRequest<AddRequesterResponse, AddRequesterRequest>(token, "add_requester/", request);
        }
        public DeserializedWebResponse<QualifiedWorkersResponse> GetQualifiedWorkers(string token, QualifiedWorkersRequest request)
        {
            // The path asks for preliminary qualified workers, a detail the method name leaves
            // out.
            return WebRequest<QualifiedWorkersResponse, QualifiedWorkersRequest>(token, "get_prelim_qualified_workers/", request);
        }
        public DeserializedWebResponse<CancelJobAssignmentResponse> CancelJobAssignment(string token, CancelJobAssignmentRequest request)
        {
            return WebRequest<CancelJobAssignmentResponse, CancelJobAssignmentRequest>(token, "cancel_job_assignment/", request);
        }
        public DeserializedWebResponse<CreateWorkerPoolResponse> CreateWorkerPool(string token, CreateWorkerPoolRequest request)
        {
            return WebRequest<CreateWorkerPoolResponse, CreateWorkerPoolRequest>(token, "add_worker_pool/", request);
        }
        public DeserializedWebResponse<UpdateWorkerPoolResponse> UpdateWorkerPool(string token, UpdateWorkerPoolRequest request)
        {
            return WebRequest<UpdateWorkerPoolResponse, UpdateWorkerPoolRequest>(token, "update_worker_pool/", request);
        }
        public DeserializedWebResponse<DeleteWorkerPoolResponse> DeleteWorkerPool(string token, DeleteWorkerPoolRequest request)
        {
            return WebRequest<DeleteWorkerPoolResponse, DeleteWorkerPoolRequest>(token, "delete_worker_pool/", request);
        }
        public DeserializedWebResponse<GetWorkerPoolsResponse> GetWorkerPools(string token, GetWorkerPoolsRequest request)
        {
            return WebRequest<GetWorkerPoolsResponse, GetWorkerPoolsRequest>(token, "list_worker_pools/", request);
        }

        public DeserializedWebResponse<PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsResponse> GetJobOrderAssignments(string token, PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsRequest request)
        {
            // From here on, the model types are written with full namespaces because their
            // namespaces are not among the using directives at the top.
            return WebRequest<PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsResponse, PelleRa.Models.GetJobOrderAssignments.GetJobOrderAssignmentsRequest>(token, "get_job_order_assignments/", request);
        }
        public DeserializedWebResponse<PelleRa.Models.GetSessions.GetSessionsResponse> GetSessions(string token, PelleRa.Models.GetSessions.GetSessionsRequest request)
        {
            return WebRequest<PelleRa.Models.GetSessions.GetSessionsResponse, PelleRa.Models.GetSessions.GetSessionsRequest>(token, "list_sessions/", request);
        }

        public DeserializedWebResponse<PelleRa.Models.GetSessions.CheckInResponse> CheckIn(string token, PelleRa.Models.GetSessions.CheckInRequest request)
        {
            // CheckIn and CheckOut use request and response types from the GetSessions model
            // namespace, even though they post to worker_checkin and worker_checkout.
            return WebRequest<PelleRa.Models.GetSessions.CheckInResponse, PelleRa.Models.GetSessions.CheckInRequest>(token, "worker_checkin/", request);
        }

        public DeserializedWebResponse<PelleRa.Models.GetSessions.CheckOutResponse> CheckOut(string token, PelleRa.Models.GetSessions.CheckOutRequest request)
        {
            return WebRequest<PelleRa.Models.GetSessions.CheckOutResponse, PelleRa.Models.GetSessions.CheckOutRequest>(token, "worker_checkout/", request);
        }


        public DeserializedWebResponse<PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderResponse> AssignWorkersToJobOrder(string token, PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderRequest request)
        {
            // Posts to assign_job_workers, whose name differs from the method name.
            return WebRequest<PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderResponse, PelleRa.Models.AssignWorkersToJobOrder.AssignWorkersToJobOrderRequest>(token, "assign_job_workers/", request);
        }

    }
}
