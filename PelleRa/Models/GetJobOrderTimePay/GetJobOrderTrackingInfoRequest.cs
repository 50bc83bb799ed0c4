/*
 * Request body for get_order_tracking_info/, naming an order by three nullable identifiers.
 */
using Newtonsoft.Json;

namespace PelleRa.Models.GetJobOrderTimePay
{
	public class GetJobOrderTrackingInfoRequest
	{
		public const string endpoint = "get_order_tracking_info/";
	
		#region ToJSON Variables
		/// <remarks/>
		public int? job_id { get; set; }

		/// <remarks/>
		public int? job_instance { get; set; }

		/// <remarks/>
		public string ext_order_id { get; set; }
		#endregion
	}
}
