/*
 * Reply of the qualified-workers query, giving job_order_id, job_instance and an array of Provider
 * entries.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models.QualifiedWorkers
{
	public class QualifiedWorkersResponse : BaseResponse
	{
		#region FromJSON Variables
		/// <remarks/>
		public Provider[] provider_list { get; set; }

		/// <remarks/>
		public int job_instance { get; set; }

		/// <remarks/>
		public int job_order_id { get; set; }

		/// <summary>
		/// Provider numbers are non-nullable ints, so absent ones read as 0.
		/// </summary>
		public class Provider
		{
			/// <remarks/>
			public int user_id { get; set; }

			/// <remarks/>
			public int provider_id { get; set; }

			/// <remarks/>
			public string ext_employee_id { get; set; }

			/// <remarks/>
			public string full_name { get; set; }

			/// <remarks/>
			public int login_status { get; set; }

			/// <remarks/>
			public int vetting_status { get; set; }
		}
		#endregion
	}
}
