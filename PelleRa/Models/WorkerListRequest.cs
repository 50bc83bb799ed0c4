/*
 * Request body for list_workers/. It carries provider and enterprise filters, a sort order,
 * nullable paging numbers, system and attribute filter lists, and extra attribute IDs.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
	public class WorkerListRequest
	{
		public const string endpoint = "list_workers/";

		/// <remarks/>
		public List<int> provider_id_list { get; set; }

		/// <remarks/>
		public int? enterprise_id { get; set; }

		/// <remarks/>
		public Order_by order_by { get; set; }

		/// <remarks/>
		public int? page_number { get; set; }

		/// <remarks/>
		public int? page_size { get; set; }

		/// <remarks/>
		public IList<System_filters> system_filters { get; set; }

		/// <remarks/>
		public IList<Attrib_filters> attrib_filters { get; set; }

		/// <remarks/>
		public IList<int> extra_attributes { get; set; }

		/// <summary>
		/// field_id is a plain int whose values are named by the nested Field enum, e.g. 2 is
		/// LastName.
		/// </summary>
		public class Order_by
		{
			/// <remarks/>
			public int field_id { get; set; }

			/// <remarks/>
			public bool descending { get; set; }

			public enum Field
			{
				FirstName = 1, 
				LastName = 2,
				LoggedInStatus = 3,
				VettingStatus = 4
			}
		}

		/// <summary>
		/// type is a plain int named by the nested Type enum, e.g. 1 is LoginStatus; options holds
		/// the int values for that filter.
		/// </summary>
		public class System_filters
		{
			/// <remarks/>
			public int type { get; set; }

			/// <remarks/>
			public IList<int> options { get; set; }

			public  enum Type
			{
				LoginStatus = 1,
				AverageRating = 2,
				WorkerTypeStafforContractor = 3
			}
		}

		/// <summary>
		/// value_location and value_place are non-nullable ints, so they read 0 when unset, unlike
		/// the nullable value fields above them.
		/// </summary>
		public class Attrib_filters
		{
			/// <remarks/>
			public int attrib_id { get; set; }

			/// <remarks/>
			public string value_text { get; set; }

			/// <remarks/>
			public IList<int> value_list { get; set; }

			/// <remarks/>
			public bool? value_flag { get; set; }

			/// <remarks/>
			public int? value_count { get; set; }

			/// <remarks/>
			public decimal? value_decimal { get; set; }

			/// <remarks/>
			public int value_location { get; set; }

			/// <remarks/>
			public int value_place { get; set; }
		}
	}
}
