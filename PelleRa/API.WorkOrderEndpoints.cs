using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net;
using PelleRa.Models.AssignWorkersToJobOrder;
using RestAPI;
using RestAPI.Models;
using System.Reflection;
using PelleRa.Models;
using PelleRa.Models.GetJobOrderAssignments;
using PelleRa.Models.VerifyShifts;
using PelleRa.Models.GetJobOrderTimePay;
using Newtonsoft.Json;
using PelleRa.Models.AddUpdateAdminUser;
using PelleRa.Models.GetInterestedWorkers;
using PelleRa.Models.RejectInterestedWorkers;
using PelleRa.Models.UpdateJobOrderPickList;
using PelleRa.Models.GetWorkerAvailability;

namespace PelleRa
{
    /// <summary>
    /// PelleRa API    /// <para>Purpose: PelleRa API related implementation</para>
    /// </summary>
    public partial class API
    {
        /// <summary>
        /// Validates that every Job_Services attribute is mapped, builds attribute entries from
        /// each assignment's non-null service attributes, then sends the request through
        /// AssignWorkersToJobOrder.
        /// </summary>
        public DeserializedWebResponse<AssignWorkersToJobOrderResponse> AssignWorkersToJobOrderMapped(string token, GetAttributeListResponse attributeList, AssignWorkersToJobOrderRequest input)
        {
            // A non-blank result lists the attributes that have no mapping, and any such result
            // stops the call before a request is built or sent.
            var checkMapped = CheckMappedAttributes(typeof(ServiceRequestJobOrderRealm), GetAttributeListRequest.Realm.Job_Services, attributeList);

            if (!string.IsNullOrWhiteSpace(checkMapped))
            {
                // Unmapped attributes are reported through LastException on the returned response
                // rather than thrown, so callers must check it; no web call is made in this case.
                return new DeserializedWebResponse<AssignWorkersToJobOrderResponse> { LastException = new Exception("Attributes not mapped: " + checkMapped) };
            }
            // When input or its worker_assignments is null, no entries are built and the request
            // is still passed on unchanged.
            if (input?.worker_assignments != null)
            {
                foreach (var wa in input.worker_assignments)
                {
                    // Reflection reads the runtime type of service_attributes, so properties of a
                    // derived type are included; a null service_attributes gives an empty array
                    // and that assignment gets no entries.
                    foreach (var serviceAttribProp in wa?.service_attributes?.GetType().GetProperties() ?? new PropertyInfo[0])
                    {
                        var value = serviceAttribProp.GetValue(wa?.service_attributes, null);
                        // A null property counts as not set and produces no attribute entry.
                        if (value != null)
                        {
                            // Properties whose names are in NorsaVexAttributesMissing are left
                            // out of the request even when they hold a value.
                            if (!NorsaVexAttributesMissing.Contains(serviceAttribProp.Name))
                            {
                                wa.attrib_list = wa.attrib_list ?? new List<Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list>();
                                // profileData is dynamic, so its members are resolved at run time;
                                // a member it lacks fails with a binder exception here rather than
                                // at compile time.
                                dynamic profileData = GetProfileInfo(wa?.service_attributes, serviceAttribProp, attributeList);
                                Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list newAtt = new Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list();
                                // Casting to dynamic makes the CopyPropertyValues overload be
                                // chosen at run time from the actual profile type.
                                newAtt = CopyPropertyValues(newAtt, (dynamic)profileData);
                                // Set after the copy so a copied action value cannot replace it.
                                newAtt.action = (int)Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Action.AddChange;
                                // The nested location is copied into a new instance only when
                                // present; otherwise value_location stays null on the entry.
                                if (profileData.value_location != null)
                                {
                                    newAtt.value_location = new Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Value_location();
                                    newAtt.value_location = CopyPropertyValues(newAtt.value_location, (dynamic)profileData.value_location);
                                }

                                // Same rule as the location: value_place is filled only when the
                                // profile has one.
                                if (profileData.value_place != null)
                                {
                                    newAtt.value_place = new Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Value_place();
                                    newAtt.value_place = CopyPropertyValues(newAtt.value_place, (dynamic)profileData.value_place);
                                }

                                // A null list stays null through the null-conditional calls;
                                // otherwise each id becomes one choice, e.g. {4, 7} gives two
                                // entries with choice_id 4 and 7. A non-null value that is not an
                                // int[] makes the cast throw.
                                newAtt.value_multi_list = ((int[])profileData.value_multi_list)?.Select(x => new Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Value_multi_list { choice_id = x })?.ToList();
                                wa.attrib_list.Add(newAtt);
                            }
                        }
                    }
                }
            }
            // The built entries travel on the same input object, which is sent through the plain
            // overload.
            return AssignWorkersToJobOrder(token, input);
        }


        /// <summary>
        /// Get Rejected Workers for a job
        /// <para>Purpose: Get Job Rejected Workers</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">GetRejectedWorkersRequest</param>
        /// <returns>Job Rejected Workers</returns>
        public DeserializedWebResponse<GetRejectedWorkersResponse> GetRejectedWorkers(string token, GetRejectedWorkersRequest request)
        {
            // Endpoint paths keep the trailing slash used by every call in this class.
            return WebRequest<GetRejectedWorkersResponse, GetRejectedWorkersRequest>(token, "get_job_order_rejected_workers/", request);
        }

        /// <summary>
        /// Get Un Paid Shifts
        /// <para>Purpose: Get Un Paid Shifts by worker</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">VerifyShiftsRequest</param>
        /// <returns>UnPaid Shifts</returns>
        public DeserializedWebResponse<VerifyShiftsResponse> VerifyShifts(string token, VerifyShiftsRequest request)
        {
            return WebRequest<VerifyShiftsResponse, VerifyShiftsRequest>(token, "verify_shifts/", request);
        }

        /// <summary>
        /// Get Job Order Time and Pay
        /// <para>Purpose: Get Job Order Time and Pay</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">GetJobOrderTimePayRequest</param>
        /// <returns>Job Order Time and Pay</returns>
        public DeserializedWebResponse<GetJobOrderTimePayResponse> GetJobOrderTimePay(string token, GetJobOrderTimePayRequest request)
        {
            return WebRequest<GetJobOrderTimePayResponse, GetJobOrderTimePayRequest>(token, "get_order_shifts_timepay/", request);
        }

        /// <summary>
        /// Create Admin User Credentials
        /// <para>Purpose: Create Admin User Credentials</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">AddUpdateAdminUserCredentialsRequest</param>
        /// <returns>Admin User Credentials</returns>
        public DeserializedWebResponse<AddUpdateAdminUserResponse> AddUpdateAdminUserCredentials(string token, AddUpdateAdminUserCredentialsRequest request)
        {
            // Shares the add_update_admin_user/ endpoint with AddUpdateAdminUser; only the request
            // type, and so the serialized body, differs.
            return WebRequest<AddUpdateAdminUserResponse, AddUpdateAdminUserCredentialsRequest>(token, "add_update_admin_user/", request);
        }

        /// <summary>
        /// Assign Admin User 
        /// <para>Purpose: Assign Admin User</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">AddUpdateAdminUserRequest</param>
        /// <returns>Assign Admin User</returns>
        public DeserializedWebResponse<AddUpdateAdminUserResponse> AddUpdateAdminUser(string token, AddUpdateAdminUserRequest request)
        {
            // Same endpoint as AddUpdateAdminUserCredentials, sent with the assignment request
            // body instead of the credentials body.
            return WebRequest<AddUpdateAdminUserResponse, AddUpdateAdminUserRequest>(token, "add_update_admin_user/", request);
        }

        /// <summary>
        /// Get Admin User Info
        /// <para>Purpose: Get Admin User Info</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">GetAdminUserInfoRequest</param>
        /// <returns>Admin User Info</returns>
        public DeserializedWebResponse<GetAdminUserInfoResponse> GetAdminUserInfo(string token, GetAdminUserInfoRequest request)
        {
            return WebRequest<GetAdminUserInfoResponse, GetAdminUserInfoRequest>(token, "get_admin_user_info/", request);
        }

        /// <summary>
        /// Get Interested Workers
        /// <para>Purpose: Get Interested Workers</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">GetInterestedWorkersRequest</param>
        /// <returns>Interested Workers</returns>
        public DeserializedWebResponse<GetInterestedWorkersResponse> GetInterestedWorkers(string token, GetInterestedWorkersRequest request)
        {
            return WebRequest<GetInterestedWorkersResponse, GetInterestedWorkersRequest>(token, "get_order_interested_workers/", request);
        }

        /// <summary>
        /// Get Job Order Tracking Info
        /// <para>Purpose: Get Job Order Tracking Info</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">Job Order Tracking Info Request</param>
        /// <returns>Job Order Tracking Info</returns>
        public DeserializedWebResponse<GetJobOrderTrackingInfoResponse> GetTrackingInfo(string token, GetJobOrderTrackingInfoRequest request)
        {
            return WebRequest<GetJobOrderTrackingInfoResponse, GetJobOrderTrackingInfoRequest>(token, "get_order_tracking_info/", request);
        }

        /// <summary>
        /// Reject Interested Workers
        /// <para>Purpose: Reject Interested Workers</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">Reject Interested Workers Request</param>
        /// <returns>Rejected Interested Workers</returns>
        public DeserializedWebResponse<RejectInterestedWorkersResponse> RejectInterestedWorkers(string token, RejectInterestedWorkersRequest request)
        {
            return WebRequest<RejectInterestedWorkersResponse, RejectInterestedWorkersRequest>(token, "reject_interested_order_workers/", request);
        }

        /// <summary>
        /// Update Job Order Pick List
        /// <para>Purpose: Update Job Order Pick List</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">Update Job Order Pick List Request</param>
        /// <returns>Updated Job Order Pick List</returns>
        public DeserializedWebResponse<UpdateJobOrderPickListResponse> UpdateJobOrderPickList(string token, UpdateJobOrderPickListRequest request)
        {
            return WebRequest<UpdateJobOrderPickListResponse, UpdateJobOrderPickListRequest>(token, "update_job_pick_list/", request);
        }

        /// <summary>
        /// Get Worker Availability
        /// <para>Purpose: Get Worker Availability</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">Get Worker Availability Request</param>
        /// <returns>Worker Availability</returns>
        public DeserializedWebResponse<GetWorkerAvailabilityResponse> GetWorkerAvailability(string token, GetWorkerAvailabilityRequest request)
        {
            return WebRequest<GetWorkerAvailabilityResponse, GetWorkerAvailabilityRequest>(token, "get_worker_availability/", request);
        }

        /// <summary>
        /// Get Change Job Assignment
        /// <para>Purpose: Get Change Job Assignment</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">Get Change Job Assignment Request</param>
        /// <returns>Get Change Job Assignment</returns>
        public DeserializedWebResponse<ChangeJobAssignmentResponse> ChangeJobAssignment(string token, ChangeJobAssignmentRequest request)
        {
            return WebRequest<ChangeJobAssignmentResponse, ChangeJobAssignmentRequest>(token, "change_job_assignment/", request);
        }

        /// <summary>
        /// Create Smart Link
        /// <para>Purpose: Create Smart Link</para>
        /// </summary>
        /// <param name="token">Authentication Token</param>
        /// <param name="request">Create Smart Link Request</param>
        /// <returns>Create Smart Link</returns>
        public DeserializedWebResponse<CreateSmartLinkResponse> CreateSmartLink(string token, CreateSmartLinkRequest request)
        {
            // The endpoint creates a welcome smart link, while the method name keeps the shorter
            // CreateSmartLink.
            return WebRequest<CreateSmartLinkResponse, CreateSmartLinkRequest>(token, "create_welcome_smartlink/", request);
        }

    }
}
