/*
 * Request for a CSV-based sync, adding an input CSV path and random error simulation to
 * BaseRequest.
 */
namespace NorsaVex.Common.Models.Common
{
	public class SyncDumpRequest : BaseRequest
	{
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string InputCSVFile { get; set; }

        /// <summary>
        /// new hides the base SimulateTestMode, so the two are separate values, and which one is
        /// read depends on the reference type used.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public new string SimulateTestMode { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string SimulateErrorRandom { get; set; }
    }
}
