/*
 * Request for add_worker_pool/ that names a pool in an enterprise and lists its provider ids. The
 * response carries the pool's marketplace, enterprise and pool ids, its name, and a
 * provider_total.
 */
using System;
using PelleRa.Models.Common;

namespace PelleRa.Models.CreateWorkerPool
{
    public class CreateWorkerPoolRequest
    {
        public const string endpoint = "add_worker_pool/";
        public Int32? enterprise_id { get; set; }
        public string name { get; set; }
        public Int32[] provider_list { get; set; }
    }

    public class CreateWorkerPoolResponse : BaseResponse
    {
        public Int32? market_place_id { get; set; }
        public Int32? enterprise_id { get; set; }
        public Int32? pool_id { get; set; }
        public string name { get; set; }
        public Int32 provider_total { get; set; }
    }
}
