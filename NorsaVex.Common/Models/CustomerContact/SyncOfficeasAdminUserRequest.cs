/*
 * Reuses every SyncCustomerContactRequest property unchanged under its own type name.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
	public class SyncOfficeasAdminUserRequest : SyncCustomerContactRequest
	{
		
	}
}
