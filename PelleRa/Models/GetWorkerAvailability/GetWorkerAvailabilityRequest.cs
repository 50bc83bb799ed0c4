/*
 * Asks get_worker_availability/ about workers given by int IDs, ext_employee_id strings, or both.
 */
using System.Collections.Generic;

namespace PelleRa.Models.GetWorkerAvailability
{
	public class GetWorkerAvailabilityRequest
	{
		public const string endpoint = "get_worker_availability/";

		/// <remarks/>
		public List<int> worker_list { get; set; }

		/// <remarks/>
		public List<string> ext_employee_list { get; set; }
	}
}
