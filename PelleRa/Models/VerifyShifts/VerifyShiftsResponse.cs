/*
 * Reply of verify_shifts/. verified_orders lists orders by job_id, job_instance and ext_order_id,
 * and shift_errors groups per-field errors by request_id.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.VerifyShifts
{
	public class VerifyShiftsResponse : BaseResponse
	{
		/// <remarks/>
		public List<VerifiedOrder> verified_orders { get; set; }

		/// <remarks/>
		public List<ShiftError> shift_errors { get; set; }

		public class VerifiedOrder
		{
			/// <remarks/>
			public int? job_id { get; set; }

			/// <remarks/>
			public int? job_instance { get; set; }

			/// <remarks/>
			public string ext_order_id { get; set; }
		}

		public class ShiftError
		{
			/// <remarks/>
			public int? request_id { get; set; }

			/// <remarks/>
			public List<Error> errors { get; set; }

			/// <summary>
			/// Each Error pairs a field name with its error text.
			/// </summary>
			public class Error
			{
				/// <remarks/>
				public string field { get; set; }

				/// <remarks/>
				public string error { get; set; }
			}
		}
	}
}
