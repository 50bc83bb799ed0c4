using System.Collections.Generic;
using PelleRa.Models.Common;
using Newtonsoft.Json;
using PelleRa.Models.Mapping;

namespace PelleRa.Models.GetJobOrderTimePay
{
	/// <summary>
	/// Same as GetOrderShiftsTimePayResponse, except that custom_data is typed and the base class
	/// comes from PelleRa.Models.Common.
	/// </summary>
	public class GetJobOrderTimePayResponse : BaseResponse
	{
		#region FromJSON Variables
		/// <remarks/>
		public OrderInfo order_info { get; set; }

		/// <remarks/>
		public List<Request> request_list { get; set; }

		/// <summary>
		/// custom_data is deserialized into GetJobOrderTimePayCustomData.
		/// </summary>
		public class OrderInfo
		{
			/// <remarks/>
			public int? job_id { get; set; }

			/// <remarks/>
			public int? job_instance { get; set; }

			/// <remarks/>
			public string ext_order_id { get; set; }

			/// <remarks/>
			public bool? verified { get; set; }

			/// <remarks/>
			public GetJobOrderTimePayCustomData custom_data { get; set; }
		}

		/// <summary>
		/// One worker shift; every location field, checkout_lon included, is nullable here.
		/// </summary>
		public class Request
		{
			/// <remarks/>
			public int? request_id { get; set; }

			/// <remarks/>
			public int? request_status { get; set; }

			/// <remarks/>
			public string checkin_datetime { get; set; }

			/// <remarks/>
			public decimal? checkin_lat { get; set; }

			/// <remarks/>
			public decimal? checkin_lon { get; set; }

			/// <remarks/>
			public string checkout_datetime { get; set; }

			/// <remarks/>
			public decimal? checkout_lat { get; set; }

			/// <remarks/>
			public decimal? checkout_lon { get; set; }

			/// <remarks/>
			public int? request_total_time { get; set; }

			/// <remarks/>
			public string planned_checkin { get; set; }

			/// <remarks/>
			public string planned_checkout { get; set; }

			/// <remarks/>
			public int? estimated_duration { get; set; }
		
			/// <remarks/>
			public bool? verified { get; set; }

			/// <remarks/>
			public string verifier_name { get; set; }

			/// <remarks/>
			public int? verified_user_id { get; set; }

			/// <remarks/>
			public string verified_datetime { get; set; }

			/// <remarks/>
			public List<Break> break_list { get; set; }

			/// <summary>
			/// One break within a shift, with start and end times and locations.
			/// </summary>
			public class Break
			{
				/// <remarks/>
				public int? break_type { get; set; }

				/// <remarks/>
				public string break_start_datetime { get; set; }

				/// <remarks/>
				public decimal? break_start_lat { get; set; }

				/// <remarks/>
				public decimal? break_start_lon { get; set; }

				/// <remarks/>
				public string break_end_datetime { get; set; }

				/// <remarks/>
				public decimal? break_end_lat { get; set; }

				/// <remarks/>
				public decimal? break_end_lon { get; set; }

				/// <remarks/>
				public int? break_time { get; set; }
			}
		}
		#endregion
	}
}
