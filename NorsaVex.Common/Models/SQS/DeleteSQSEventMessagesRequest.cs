/*
 * Request to delete queue messages, carrying the base queue URL and keys plus a list of
 * receipt-handle wrappers, one per message to remove.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SQS
{
    public class DeleteSQSEventMessagesRequest : BaseSQSRequest
    {
        #region Public Properties

        /// <summary>
        /// Null, empty or repeated entries are not rejected here.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<RecieptHandleObject> DeleteSQSReceiptHandleRequest { get; set; }

        #endregion
    }

    #region RecieptHandleObject Class
    public class RecieptHandleObject
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ReceiptHandle { get; set; }
    }
     #endregion
}
