using System;
using NorsaVex.Common.Models.Common;
using PelleRa.Models.Common;

namespace PelleRa.Models.DeleteWorkerPool
{
    public class DeleteWorkerPoolRequest
    {
        public const string endpoint = "delete_worker_pool/";
        public Int32? pool_id { get; set; }
    }

    /// <summary>
    /// Derives from the NorsaVex BaseResponse, not the PelleRa one that the sibling responses use.
    /// </summary>
    public class DeleteWorkerPoolResponse : NorsaVex.Common.Models.Common.BaseResponse
    {
    }
}
