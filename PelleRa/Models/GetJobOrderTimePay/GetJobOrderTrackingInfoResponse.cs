/*
 * Deserialized reply of the order tracking request. Job start date, start time and end date arrive
 * as DateTime? values rather than strings. worker_list holds Worker entries with identity,
 * notification time, score and status.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetJobOrderTimePay
{
	public class GetJobOrderTrackingInfoResponse : BaseResponse
	{
		#region FromJSON Variables
		/// <remarks/>
		public DateTime? job_start_date { get; set; }
		
		/// <remarks/>
		public DateTime? job_start_time { get; set; }

		/// <remarks/>
		public DateTime? job_end_date { get; set; }
		
		/// <remarks/>
		public List<Worker> worker_list { get; set; }

		/// <summary>
		/// Worker does not derive from BaseResponse, so its status is separate from the inherited
		/// response status.
		/// </summary>
		public class Worker
		{
			/// <remarks/>
			public int? user_id { get; set; }

			/// <remarks/>
			public int? provider_id { get; set; }

			/// <remarks/>
			public string ext_employee_id { get; set; }

			/// <remarks/>
			public string first_name { get; set; }

			/// <remarks/>
			public string last_name { get; set; }

			/// <remarks/>
			public DateTime? notify_datetime { get; set; }

			/// <remarks/>
			public decimal? score { get; set; }

			/// <remarks/>
			public int? status { get; set; }
		}
		#endregion
	}
}
