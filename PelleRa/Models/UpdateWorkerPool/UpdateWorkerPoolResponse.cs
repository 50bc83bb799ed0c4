/*
 * Reply of the pool update, giving pool_id and name with market_place_id, enterprise_id and
 * provider_total, all nullable.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models.UpdateWorkerPool
{
	public class UpdateWorkerPoolResponse : BaseResponse
	{
		/// <remarks/>
		public int? market_place_id { get; set; }

		/// <remarks/>
		public int? enterprise_id { get; set; }

		/// <remarks/>
		public int? pool_id { get; set; }

		/// <remarks/>
		public string name { get; set; }

		/// <remarks/>
		public int? provider_total { get; set; }
	}
}
