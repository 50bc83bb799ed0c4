/*
 * Shapes the custom_data block of GetJobOrderTimePayResponse.OrderInfo: date and time strings,
 * worker count, comment, repeat flags and a nested Repeat_Data block.
 */
namespace PelleRa.Models.GetJobOrderTimePay
{
	public class GetJobOrderTimePayCustomData
	{
		#region Mapped Variables
		/// <remarks/>
		public bool repeat_order { get; set; }

		/// <remarks/>
		public string date { get; set; }

		/// <remarks/>
		public string time { get; set; }

		/// <remarks/>
		public int? worker_cnt { get; set; }

		/// <remarks/>
		public string comment { get; set; }

		/// <remarks/>
		public Repeat_Data repeat_data { get; set; }

		/// <remarks/>
		public bool repeat_event_sent { get; set; }

		/// <summary>
		/// Holds the outer scheduling fields again, but worker_cnt is a plain int here, so it reads
		/// 0 when absent.
		/// </summary>
		public class Repeat_Data
		{
			/// <remarks/>
			public string date { get; set; }

			/// <remarks/>
			public string comment { get; set; }

			/// <remarks/>
			public bool repeat_order { get; set; }

			/// <remarks/>
			public int worker_cnt { get; set; }

			/// <remarks/>
			public string time { get; set; }
		}
		#endregion
	}
}
