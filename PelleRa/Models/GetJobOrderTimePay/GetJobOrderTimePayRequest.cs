/*
 * Request body for get_order_shifts_timepay/, carrying order identifiers, a request_id and
 * start_date/end_date strings, all nullable.
 */
using Newtonsoft.Json;

namespace PelleRa.Models.GetJobOrderTimePay
{
	public class GetJobOrderTimePayRequest
	{
		/// <summary>
		/// Being const, endpoint is static and not serialized with the instance.
		/// </summary>
		public const string endpoint = "get_order_shifts_timepay/";

		#region ToJSON Variables

		/// <remarks/>
		public int? request_id { get; set; }

		/// <remarks/>
		public int? job_id { get; set; }

		/// <remarks/>
		public int? job_instance { get; set; }

		/// <remarks/>
		public string ext_order_id { get; set; }

		/// <remarks/>
		public string start_date { get; set; }

		/// <remarks/>
		public string end_date { get; set; }	
		#endregion
	}
}
