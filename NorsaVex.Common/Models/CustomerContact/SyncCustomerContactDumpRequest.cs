/*
 * Gives SyncDumpRequest a customer-contact type name, adding nothing to it.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
    using NorsaVex.Common.Models.Common;
    public class SyncCustomerContactDumpRequest : SyncDumpRequest
    {
    }
}
