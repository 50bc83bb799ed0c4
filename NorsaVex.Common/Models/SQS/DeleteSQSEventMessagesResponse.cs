/*
 * Result of a delete call: a list of per-message entries, each pairing a receipt handle with an
 * error description, so outcomes are matched to requests by handle rather than by list position.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SQS
{
    public class DeleteSQSEventMessagesResponse : BaseResponse
    {
        #region Public Properties
        [AWS_SQS.ResponseType]
        [ZalreRoComments("")]       
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<ReceiptHandleResponse> ReceiptHandleResponseList { get; set; }

        #endregion 
    }
    #region ReceiptHandleResponse Class
    public class ReceiptHandleResponse
    {
        [AWS_SQS.ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ReceiptHandle { get; set; }

        /// <summary>
        /// Plain string with no default, so it stays null unless something fills it.
        /// </summary>
        [AWS_SQS.ResponseType]
        [ZalreRoComments("")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]

        public string ErrorDescription { get; set; }

    }
    #endregion 
}
