/*
 * Pick-list reply adds no members beyond the inherited status.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models.UpdateJobOrderPickList
{
	public class UpdateJobOrderPickListResponse : BaseResponse
	{
	}
}
