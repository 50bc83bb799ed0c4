/*
 * Pairs a user_id with WorkerRegistrationRealm attributes for a worker update.
 */
namespace PelleRa.Models
{
	public class UpdateWorkerInput
	{
		/// <remarks/>
		public int user_id { get; set; }

		/// <remarks/>
		public WorkerRegistrationRealm profile_attributes { get; set; }
	}
}
