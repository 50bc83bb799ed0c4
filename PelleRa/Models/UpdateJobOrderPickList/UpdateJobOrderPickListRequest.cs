/*
 * Request body for update_job_pick_list/: an ext_order_id and the provider IDs to pick.
 */
using System.Collections.Generic;

namespace PelleRa.Models.UpdateJobOrderPickList
{
	public class UpdateJobOrderPickListRequest
	{
		public const string endpoint = "update_job_pick_list/";

		/// <remarks/>
		public string ext_order_id { get; set; }

		/// <remarks/>
		public List<int> provider_list { get; set; }
	}
}
