/*
 * Request and response models for update_enterprise/. The request carries identifiers, name,
 * contact emails, support phone, time zone, pricing and check-in settings, and branch identifiers,
 * all nullable so unset ones stay null. The response returns the enterprise_id.
 */
using PelleRa.Models.Common;

namespace PelleRa.Models
{
	public class UpdateEnterpriseRequest
	{
		public const string endpoint = "update_enterprise/";

		/// <remarks/>
		public int? enterprise_id { get; set; }
		
		/// <remarks/>
		public string ext_customer_id { get; set; }

		/// <remarks/>
		public string name { get; set; }

		/// <remarks/>
		public string return_email { get; set; }

		/// <remarks/>
		public string contact_email { get; set; }

		/// <remarks/>
		public string bcc_email { get; set; }

		/// <remarks/>
		public string support_email { get; set; }

		/// <remarks/>
		public string support_phone { get; set; }

		/// <remarks/>
		public string time_zone { get; set; }

		/// <remarks/>
		public bool? zero_staff_pricing { get; set; }

		/// <remarks/>
		public int? pellera_checkin { get; set; }

		/// <remarks/>
		public int? peoplenet_checkin { get; set; }
		
		/// <remarks/>
		public int? branch_id { get; set; }

		/// <remarks/>
		public string ext_branch_id { get; set; }
	}

	/// <summary>
	/// enterprise_id is a plain int here, so a missing value reads 0.
	/// </summary>
	public class UpdateEnterpriseResponse : BaseResponse
	{
		/// <remarks/>
		public int enterprise_id { get; set; }
	}
}
