/*
 * Defines AttributeTypeAttribute, a property-only tag that holds a kind string. It is applied to
 * every property of two realm classes: worker registration fields and a worker's review of a
 * requester. The kinds pair with property types consistently: single_list and count tag int?,
 * multi_list tags int[], date tags DateTime?, and text, password and image tag strings. Reading
 * the tags requires reflection over the properties.
 */
using System;
using PelleRa.Models.Common;

/// <remarks/>
[AttributeUsage(AttributeTargets.Property)]
public class AttributeTypeAttribute : Attribute {

	/// <summary>
	/// Attributes the type.
	/// </summary>
	/// <param name="type">The type.</param>
	public AttributeTypeAttribute(string type) {
		// Stores the constructor argument as given; nothing limits it to the kinds used below.
		Type = type;
	}

	public string Type { get; set; }

}



namespace PelleRa.Models
{
	#region WorkerRegistrationRealm

	/// <summary>
	/// Worker registration attributes: vetting, skills, credentials and languages as list choices,
	/// login and contact details, address, radius, external employee ID, picture and dates. Every
	/// property is nullable or a reference, so unset ones stay null. The tags text, image,
	/// single_list, multi_list and count match the value_ slots of
	/// UpdateUserProfileRequest.Profile_info.
	/// </summary>
	public class WorkerRegistrationRealm
	{
		/// <remarks/>
		[AttributeType("single_list")]
		public int? provider_vetting_status { get; set; }

		/// <remarks/>
		[AttributeType("single_list")]
		public int? lf_mvp { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string username { get; set; }


		/// <remarks/>
		[AttributeType("password")]
		public string password { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string first_name { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string last_name { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string mobile_phone { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string email_address { get; set; }

		/// <remarks/>
		[AttributeType("single_list")]
		public int? pref_contact { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string address_line_1 { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string city { get; set; }

		/// <remarks/>
		[AttributeType("single_list")]
		public int? state { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string zip_code { get; set; }

		/// <remarks/>
		[AttributeType("multi_list")]
		public int[] lf_skills { get; set; }

		/// <remarks/>
		[AttributeType("count")]
		public int? radius { get; set; }


		/// <remarks/>
		[AttributeType("text")]
		public string ext_employee_id { get; set; }

		/// <remarks/>
		[AttributeType("image")]
		public string profile_picture { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string address_line_2 { get; set; }

		/// <remarks/>
		[AttributeType("multi_list")]
		public int[] lf_credentials { get; set; }

		/// <remarks/>
		[AttributeType("multi_list")]
		public int[] to_language { get; set; }

		/// <remarks/>
		[AttributeType("date")]
		public DateTime? application_date { get; set; }

		/// <remarks/>
		[AttributeType("date")]
		public DateTime? last_worked_date { get; set; }

		/// <remarks/>
		[AttributeType("single_list")]
		public int? lf_franchise { get; set; }
	}

	#endregion

	#region WorkerReviewofRequesterRealm

	/// <summary>
	/// A worker's review of a requester: count fields for time, review and late arrival, an injury
	/// choice, an issue list and free-text comments.
	/// </summary>
	public class WorkerReviewofRequesterRealm
	{
		/// <remarks/>
		[AttributeType("count")]
		public int? service_total_time { get; set; }


		/// <remarks/>
		[AttributeType("single_list")]
		public int? workplace_injury { get; set; }

		/// <remarks/>
		[AttributeType("multi_list")]
		public int[] service_issues { get; set; }

		/// <remarks/>
		[AttributeType("count")]
		public int? requester_review { get; set; }

		/// <remarks/>
		[AttributeType("count")]
		public int? service_issue_late_arrival { get; set; }

		/// <remarks/>
		[AttributeType("text")]
		public string service_comments { get; set; }
	}

	#endregion
}
