/*
 * Request body for get_prelim_qualified_workers/. It carries a job type, optional shift and
 * end-date limits, a day_list of DayOfWeek values, enterprise and customer identifiers, a
 * provider_list, destination coordinates and address, and attrib_list entries of
 * CreateJobOrderRequest.Attrib_list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PelleRa.Models.QualifiedWorkers
{
	/// <summary>
	/// TypeWCFReference is marked [JsonIgnore], so it never reaches the JSON. The int type field is
	/// what goes out, and since it is not nullable it reads 0 if never assigned.
	/// </summary>
	public class QualifiedWorkersRequest
	{
		public const string endpoint = "get_prelim_qualified_workers/";

		#region ToJSON Variables
		/// <remarks/>
		[JsonIgnore]
		public CreateJobOrderRequest.Type TypeWCFReference { get; set; }

		/// <remarks/>
		public int type { get; set; }

		/// <remarks/>
		public bool? shift_only { get; set; }

		/// <remarks/>
		public string end_date { get; set; }

		/// <remarks/>
		public IList<DayOfWeek> day_list { get; set; }

		/// <remarks/>
		public int? enterprise_id { get; set; }

		/// <remarks/>
		public string ext_customer_id { get; set; }

		/// <remarks/>
		public bool? bundled { get; set; }

		/// <remarks/>
		public IList<int> provider_list { get; set; }

		/// <remarks/>
		public decimal? to_latitude { get; set; }

		/// <remarks/>
		public decimal? to_longitude { get; set; }

		/// <remarks/>
		public string to_address_line_1 { get; set; }

		/// <remarks/>
		public string to_address_line_2 { get; set; }

		/// <remarks/>
		public string to_city { get; set; }

		/// <remarks/>
		public string to_state { get; set; }

		/// <remarks/>
		public string to_zip_code { get; set; }

		/// <remarks/>
		public string to_country { get; set; }

		/// <remarks/>
		public IList<CreateJobOrderRequest.Attrib_list> attrib_list { get; set; }
		#endregion
	}
}
