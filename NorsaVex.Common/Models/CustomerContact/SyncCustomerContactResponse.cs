/*
 * Returns the vendor admin user id after a contact sync as a string tagged ResponseType, in
 * addition to the shared response fields.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
	using NorsaVex.Common.Models.Common;

	public class SyncCustomerContactResponse : BaseResponse
	{
		[ResponseType]
		[ZalreRoComments("Will Send Back {UserID}#{RequesterId} ")]
		[VendorComments("Integer - The internal PelleRa ID of the new/updated Admin user record - to be used for future update calls. ")]
		[VendorRequired(" ")]
		[VendorNode("User Id")]
		public string VendorAdminUserID { get; set; }
	}
}
