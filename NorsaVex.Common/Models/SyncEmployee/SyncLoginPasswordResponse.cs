/*
 * Adds no members; it is SyncLoginCredentialsResponse under a separate type name.
 */
namespace NorsaVex.Common.Models.SyncEmployee
{
    public class SyncLoginPasswordResponse:SyncLoginCredentialsResponse
    {
    }
}
