/*
 * Reply carries only the inherited status, as no members are added.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models.RejectInterestedWorkers
{
	public class RejectInterestedWorkersResponse : BaseResponse
	{
	}
}
