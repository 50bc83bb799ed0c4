/*
 * Request body for reject_interested_order_workers/, naming an order and the provider IDs in
 * provider_list.
 */
using System.Collections.Generic;

namespace PelleRa.Models.RejectInterestedWorkers
{
	public class RejectInterestedWorkersRequest
	{
		public const string endpoint = "reject_interested_order_workers/";

		/// <remarks/>
		public int? job_id { get; set; }

		/// <remarks/>
		public int? job_instance { get; set; }

		/// <remarks/>
		public string ext_order_id { get; set; }

		/// <remarks/>
		public List<int> provider_list { get; set; }
	}
}
