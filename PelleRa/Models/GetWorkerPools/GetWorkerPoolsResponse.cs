/*
 * Adds no members, so only the inherited status deserializes.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models.GetWorkerPools
{
	public class GetWorkerPoolsResponse : BaseResponse
	{
	}
}
