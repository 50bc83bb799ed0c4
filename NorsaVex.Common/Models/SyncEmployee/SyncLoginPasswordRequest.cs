/*
 * Adds no members, so it carries exactly the members of SyncLoginCredentialsRequest.
 */
namespace NorsaVex.Common.Models.SyncEmployee
{
    public class SyncLoginPasswordRequest:SyncLoginCredentialsRequest
    {
    }
}
