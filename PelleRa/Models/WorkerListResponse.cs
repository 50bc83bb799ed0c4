/*
 * Reply of list_workers/, with total_count, provider_total and one Provider_list entry per worker.
 * Each entry carries status, login and user type codes as plain ints, with nested enums naming
 * their values. It also holds market place, enterprise and branch id/name pairs, rating figures,
 * picture, last logon, availability, and a profile_info list describing each attribute with its
 * choices, locations and places.
 */
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
	/// <summary>
	/// total_count is nullable, while provider_total is a plain int that reads 0 when absent.
	/// </summary>
	public class WorkerListResponse : BaseResponse
	{
		/// <remarks/>
		public int? total_count { get; set; }

		/// <remarks/>
		public int provider_total { get; set; }

		/// <remarks/>
		public IList<Provider_list> provider_list { get; set; }

		/// <summary>
		/// Provider_list is one worker entry, not a list; its status is its own field, separate
		/// from the inherited BaseResponse.status.
		/// </summary>
		public class Provider_list
		{
			/// <remarks/>
			public int? user_id { get; set; }

			/// <remarks/>
			public int provider_id { get; set; }

			/// <remarks/>
			public int status { get; set; }

			/// <summary>
			/// Names the codes held in status: 0 to 2 are approved variants, 100 awaits approval
			/// and 101 is denied, so status 100 matches WaitingforApproval.
			/// </summary>
			public enum Status
			{
				WorkerApprovedforallrequesttypes = 0,
				WorkerApprovedforscheduledrequesttypes = 1,
				WorkerApprovedfornowrequesttypes = 2,
				WaitingforApproval = 100,
				WorkerDenied = 101
			}

			/// <remarks/>
			#region Market_place_info class

			public Market_place_info market_place_info { get; set; }

			/// <summary>
			/// Market_place_info, Enterprise_info and Branch_Info share one shape, an int id and a
			/// name.
			/// </summary>
			public class Market_place_info
			{
				/// <remarks/>
				public int id { get; set; }

				/// <remarks/>
				public string name { get; set; }
			}

			#endregion


			/// <remarks/>
			#region Enterprise_info class

			public Enterprise_info enterprise_info { get; set; }

			public class Enterprise_info
			{
				/// <remarks/>
				public int id { get; set; }

				/// <remarks/>
				public string name { get; set; }
			}

			#endregion	

			/// <remarks/>
			#region Branch_Info class

			public Branch_Info branch_info { get; set; }

			public class Branch_Info
			{
				/// <remarks/>
				public int id { get; set; }

				/// <remarks/>
				public string name { get; set; }
			}

			#endregion

			/// <remarks/>
			public int login_status { get; set; }

			/// <summary>
			/// Names login_status codes: -1 never logged in, 0 logged in before but not now, 1
			/// logged in now.
			/// </summary>
			public enum LoginStatus
			{
				Notcurrentloggedintothesystembuthasloggedinatleastonce = 0,
				Currentlyloggedin = 1,
				Neverloggedintothesystem = -1
			}

			/// <remarks/>
			public int user_type { get; set; }

			/// <summary>
			/// Names user_type codes; its only member is Worker, 4.
			/// </summary>
			public enum UserType
			{
				Worker = 4
			}

			/// <remarks/>
			public decimal average_rating { get; set; }

			/// <remarks/>
			public int rating_count { get; set; }

			/// <remarks/>
			public string profile_picture { get; set; }

			/// <remarks/>
			public IList<Profile_info> profile_info { get; set; }

			/// <summary>
			/// Describes one profile attribute as returned: identity, widget and type, display and
			/// edit flags, and limits on text length and amounts, followed by value collections.
			/// Unlike the update request, locations and places come as lists carrying selected
			/// flags, and data stays an untyped object.
			/// </summary>
			public class Profile_info
			{
				/// <remarks/>
				public int attrib_id { get; set; }

				/// <remarks/>
				public int record_id { get; set; }

				/// <remarks/>
				public IList<int> child_attribs { get; set; }

				/// <remarks/>
				public int instance_count { get; set; }

				/// <remarks/>
				public int widget_type { get; set; }

				/// <remarks/>
				public string name { get; set; }

				/// <remarks/>
				public string display_name { get; set; }

				/// <remarks/>
				public int order { get; set; }

				/// <remarks/>
				public bool required { get; set; }

				/// <remarks/>
				public bool display { get; set; }

				/// <remarks/>
				public bool read_only { get; set; }

				/// <remarks/>
				public int? max_length { get; set; }

				/// <remarks/>
				public decimal? min_amount { get; set; }

				/// <remarks/>
				public decimal? max_amount { get; set; }

				/// <remarks/>
				public decimal? inc_amount { get; set; }

				/// <remarks/>
				public string type { get; set; }

				/// <remarks/>
				public IList<Choice_list> choice_list { get; set; }

				/// <summary>
				/// One option of the attribute, with selected set on the chosen ones.
				/// </summary>
				public class Choice_list
				{
					/// <remarks/>
					public int choice_id { get; set; }

					/// <remarks/>
					public string name { get; set; }

					/// <remarks/>
					public string desc { get; set; }

					/// <remarks/>
					public bool selected { get; set; }
				}

				/// <remarks/>
				public IList<Value_location> value_location { get; set; }

				/// <summary>
				/// A location option with coordinates, address fields and a selected flag.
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

					/// <remarks/>
					public bool selected { get; set; }
				}

				/// <remarks/>
				public IList<Value_place> value_place { get; set; }

				/// <summary>
				/// A place option tied to a location_id, with its own selected flag.
				/// </summary>
				public class Value_place
				{
					/// <remarks/>
					public int? location_id { get; set; }

					/// <remarks/>
					public int? place_id { get; set; }

					/// <remarks/>
					public string name { get; set; }

					/// <remarks/>
					public bool selected { get; set; }
				}

				/// <remarks/>
				public object data { get; set; }
			}

			/// <remarks/>
			public string last_logon { get; set; }

			/// <remarks/>
			public bool available { get; set; }
		}
	}
}
