/*
 * Shared base for the queue request models: each one carries a queue URL and an access and secret
 * key pair as plain strings, on top of the fields BaseRequest holds.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SQS
{
    public class BaseSQSRequest : BaseRequest
    {
        #region Public Properties

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string QueueURL { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string AccessKey { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string SecretKey { get; set; }

        #endregion
    }
}
