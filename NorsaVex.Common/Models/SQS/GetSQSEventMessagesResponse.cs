/*
 * Result of a fetch run, reporting four counts as strings: messages downloaded, deleted, inserted
 * into the database and updated in it.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SQS
{
    public class GetSQSEventMessagesResponse : BaseResponse
    {
        /// <summary>
        /// The counts are strings with no default, so an unset count is null rather than zero, and
        /// a consumer summing them must parse each one.
        /// </summary>
        [AWS_SQS.ResponseType]
        [AWS_SQS.ZalreRoComments("DownloadedMessagesCount ")]
        [AWS_SQS.VendorComments(" ")]
        [AWS_SQS.VendorRequired(" ")]
        [AWS_SQS.VendorNode("")]
        public string DownloadedMessagesCount { get; set; }


        [AWS_SQS.ResponseType]
        [AWS_SQS.ZalreRoComments("DeletedMessagesCount ")]
        [AWS_SQS.VendorComments(" ")]
        [AWS_SQS.VendorRequired(" ")]
        [AWS_SQS.VendorNode("")]
        public string DeletedMessagesCount{ get; set; }


        /// <summary>
        /// Inserted and updated counts are kept apart, and nothing here requires them to add up to
        /// the downloaded count.
        /// </summary>
        [AWS_SQS.ResponseType]        
        [AWS_SQS.ZalreRoComments("DBInsertedMessagesCount ")]
        [AWS_SQS.VendorComments(" ")]
        [AWS_SQS.VendorRequired(" ")]
        [AWS_SQS.VendorNode("")]
        public string DBInsertedMessagesCount { get; set; }


        [AWS_SQS.ResponseType]        
        [AWS_SQS.ZalreRoComments("DBUpdatedMessagesCount ")]
        [AWS_SQS.VendorComments(" ")]
        [AWS_SQS.VendorRequired(" ")]
        [AWS_SQS.VendorNode("")]
        public string DBUpdatedMessagesCount { get; set; }
    }
}
