/*
 * Availability reply with one Worker per entry: provider_id, ext_employee_id, a nullable available
 * flag and login_status.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.GetWorkerAvailability
{
	public class GetWorkerAvailabilityResponse : BaseResponse
	{
		/// <remarks/>
		public List<Worker> worker_list { get; set; }

		public class Worker
		{
			/// <remarks/>
			public int? provider_id { get; set; }

			/// <remarks/>
			public string ext_employee_id { get; set; }

			/// <remarks/>
			public bool? available { get; set; }

			/// <remarks/>
			public int? login_status { get; set; }
		}
	}
}
