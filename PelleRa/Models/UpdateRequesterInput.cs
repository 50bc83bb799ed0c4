/*
 * Pairs a user_id with RequesterRegistrationRealm profile attributes for a requester update.
 */
namespace PelleRa.Models
{
	public class UpdateRequesterInput
	{
		/// <remarks/>
		public int user_id { get; set; }

		/// <remarks/>
		public RequesterRegistrationRealm profile_attributes { get; set; }
	}
}
