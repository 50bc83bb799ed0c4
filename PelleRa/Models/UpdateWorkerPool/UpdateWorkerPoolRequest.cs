/*
 * Request body for update_worker_pool/: a pool_id and name, plus provider ID arrays to add and to
 * remove.
 */
namespace PelleRa.Models.UpdateWorkerPool
{
	public class UpdateWorkerPoolRequest
	{
		public const string endpoint = "update_worker_pool/";

		/// <remarks/>
		public int? pool_id { get; set; }
		
		/// <remarks/>
		public string name { get; set; }
		
		/// <remarks/>
		public int[] remove_provider_list { get; set; }
		
		/// <remarks/>
		public int[] add_provider_list { get; set; }
	}
}
