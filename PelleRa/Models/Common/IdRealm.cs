/*
 * Carries one nullable location_id, which stays null until set.
 */
namespace PelleRa.Models.Common
{
	public class IdRealm
	{
		public int? location_id { get; set; }
	}
}
