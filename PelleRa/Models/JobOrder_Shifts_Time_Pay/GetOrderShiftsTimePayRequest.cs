/*
 * Request for get_order_shifts_timepay/ that matches GetJobOrderTimePayRequest in its endpoint
 * string and in every field name and type; all members are nullable and stay null when unset.
 */
namespace PelleRa.Models.JobOrder_Shifts_Time_Pay
{
	public class GetOrderShiftsTimePayRequest
	{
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
