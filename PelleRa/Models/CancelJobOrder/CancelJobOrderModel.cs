/*
 * Request for cancel_job_assignment/ with optional job, instance, provider and external assignment
 * ids and a string cancel_date. Its response adds nothing to BaseResponse.
 */
using System;
using PelleRa.Models.Common;

namespace PelleRa.Models.CancelJobOrder
{
    public class CancelJobAssignmentResponse : BaseResponse
    {
    }

    public class CancelJobAssignmentRequest
    {
        public const string endpoint = "cancel_job_assignment/";
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public Int32? provider_id { get; set; }
        public string ext_assignment_id { get; set; }
        public string cancel_date { get; set; }
    }
}
