/*
 * Gives SyncDumpResponse a customer-contact type name, adding nothing to it.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
    using NorsaVex.Common.Models.Common;

    public class SyncCustomerContactDumpResponse : SyncDumpResponse
    {
    }
}
