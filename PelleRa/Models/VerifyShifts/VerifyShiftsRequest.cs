/*
 * Request body for verify_shifts/: a request_list where each entry names a request_id and carries
 * its changes.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.VerifyShifts
{
	public class VerifyShiftsRequest
	{
		public const string endpoint = "verify_shifts/";

		/// <remarks/>
		public List<Request> request_list { get; set; }

		public class Request
		{
			/// <remarks/>
			public int? request_id { get; set; }

			/// <remarks/>
			public RequestChange changes { get; set; }

			/// <summary>
			/// Every change is nullable, so unset ones stay null; datetimes travel as strings and
			/// total_amt as a decimal.
			/// </summary>
			public class RequestChange
			{
				/// <remarks/>
				public int? worker_rating { get; set; }

				/// <remarks/>
				public string checkin_datetime { get; set; }

				/// <remarks/>
				public string checkout_datetime { get; set; }

				/// <remarks/>
				public int? request_total_time { get; set; }
				
				/// <remarks/>
				public int? break_total_time { get; set; }

				/// <remarks/>
				public decimal? total_amt { get; set; }
			}
		}
	}
}
