/*
 * Request and response models for update_profile/. A request names one user_id and lists
 * Profile_info entries. Each entry is keyed by attrib_id, has a delete_flag, and has one value
 * slot per kind: text, image, single choice, multiple choices, flag, count, decimal, location or
 * place. The response returns error_info as strings.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
	public class UpdateUserProfileRequest
	{
		public const string endpoint = "update_profile/";

		/// <remarks/>
		public int user_id { get; set; }

		/// <remarks/>
		public IList<Profile_info> profile_info { get; set; }

		/// <summary>
		/// attrib_id is a non-nullable int, so every entry has one, 0 if never set; all value slots
		/// are nullable or references and stay null unless filled.
		/// </summary>
		public  class Profile_info
		{
			/// <remarks/>
			public int attrib_id { get; set; }

			/// <remarks/>
			public bool? delete_flag { get; set; }

			/// <remarks/>
			public string value_text { get; set; }

			/// <remarks/>
			public string value_image { get; set; }

			/// <remarks/>
			public int? value_single_list { get; set; }

			/// <remarks/>
			public IList<Value_multi_list> value_multi_list { get; set; }

			/// <remarks/>
			public bool? value_flag { get; set; }

			/// <remarks/>
			public int? value_count { get; set; }

			/// <remarks/>
			public decimal? value_decimal { get; set; }

			/// <remarks/>
			public Value_location value_location { get; set; }

			/// <remarks/>
			public Value_place value_place { get; set; }

			/// <summary>
			/// Describes a location by coordinates and address fields, with an optional
			/// location_id.
			/// </summary>
			public class Value_location
			{
				/// <remarks/>
				public int? location_id { get; set; }

				/// <remarks/>
				public decimal? latitude { get; set; }

				/// <remarks/>
				public decimal? longitude { get; set; }

				/// <remarks/>
				public string name { get; set; }

				/// <remarks/>
				public string address_line_1 { get; set; }

				/// <remarks/>
				public string address_line_2 { get; set; }

				/// <remarks/>
				public string city { get; set; }

				/// <remarks/>
				public string state { get; set; }

				/// <remarks/>
				public string zip_code { get; set; }

				/// <remarks/>
				public string country { get; set; }
			}

			/// <summary>
			/// Each chosen option is wrapped in its own object holding choice_id rather than sent
			/// as a bare int.
			/// </summary>
			public class Value_multi_list
			{
				/// <remarks/>
				public int choice_id { get; set; }
			}

			/// <summary>
			/// A place is a nullable place_id plus a name.
			/// </summary>
			public class Value_place
			{
				/// <remarks/>
				public int? place_id { get; set; }

				/// <remarks/>
				public string name { get; set; }
			}
		}
	}

	public class UpdateUserProfileResponse : BaseResponse
	{
		/// <remarks/>
		public IList<string> error_info { get; set; }
	}
}
