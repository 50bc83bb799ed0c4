/*
 * Reuses SyncCustomerContactResponse unchanged under its own type name.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
	public class SyncOfficeasAdminUserResponse : SyncCustomerContactResponse
	{
    }
}
