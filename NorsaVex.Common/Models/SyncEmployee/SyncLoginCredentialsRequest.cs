/*
 * Request carrying an app user name and password plus VendorId, CallerInd and AdminType, all as
 * plain strings without attributes.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SyncEmployee
{
    public class SyncLoginCredentialsRequest:BaseRequest
    {
        public string VendorId { get; set; }
        public string CallerInd { get; set; }
        public string AppUserName { get; set; }
        public string AppPassword { get; set; }
        public string AdminType { get; set; }
    }
}
