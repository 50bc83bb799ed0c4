/*
 * Holds only the list_worker_pools/ endpoint; instances carry no data.
 */
namespace PelleRa.Models.GetWorkerPools
{
	public class GetWorkerPoolsRequest
	{
		public const string endpoint = "list_worker_pools/";

	}
}
