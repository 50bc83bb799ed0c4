/*
 * Adds the output CSV file name, tagged ResponseType, to the shared response fields.
 */
namespace NorsaVex.Common.Models.Common
{
	public class SyncDumpResponse : BaseResponse
	{
		[ResponseType]
		[ZalreRoComments(" ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public string OutputCSVFile { get; set; }        
    }
}
