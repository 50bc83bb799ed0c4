/*
 * Request to fetch queue messages, adding polling settings and database connection details to the
 * base queue URL and keys. Every setting is a string, numeric ones included, so nothing here
 * parses or range-checks them, and any consumer must handle empty or non-numeric text.
 */
using NorsaVex.Common.Models.Common;


namespace NorsaVex.Common.Models.SQS
{
    public class GetSQSEventMessagesRequest : BaseSQSRequest
    {
        #region Public Properties

        /// <summary>
        /// Overlaps with ReturnMaxNumberofMessages and RequestMaxNumberofMessages, and the class
        /// does not tie these three values together.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string MaxNumberOfMessages { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VisibilityTimeout { get; set; }

        /// <summary>
        /// Overlaps with LongPollWaitTimeSeconds in the same way, and neither value is derived from
        /// the other here.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string WaitTimeSeconds { get; set; }

        [ZalreRoComments("this wil 100 or what ever we send")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ReturnMaxNumberofMessages { get; set; }

        [ZalreRoComments("this will be SQS limitation 10 messages (still I want zalrero to send this)")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string RequestMaxNumberofMessages { get; set; }

        [ZalreRoComments("Long Poll Wait Time in Seconds")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string LongPollWaitTimeSeconds { get; set; }

        /// <summary>
        /// The data source name and the two credentials after it travel in the same object as the
        /// queue keys.
        /// </summary>
        [ZalreRoComments("ZalreRo DSN")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ZalreRoDSN { get; set; }

        [ZalreRoComments("DSN UserId")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string DSNUserId { get; set; }


        [ZalreRoComments("DSN User Password")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string DSNUserPassword { get; set; }

        #endregion
    }
}
