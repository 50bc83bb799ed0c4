/*
 * A flat result row with four string fields. The constructor turns any null argument into an empty
 * string, so new SyncExcelResponse(null, null, "abc", null) leaves three fields empty and none
 * null.
 */
namespace PelleRa.Models.Common
{
    public class SyncExcelResponse
    {
        public string ZalreRoId { get; set; }
        public string VendorId { get; set; }
        public string ResponseCode { get; set; }
        public string ErrorDescription { get; set; }  

        public SyncExcelResponse(string zalreRoId, string vendorId, string responseCode, string errorDescription)
        {
            ZalreRoId = zalreRoId?? "";
            VendorId = vendorId?? "";
            ResponseCode = responseCode?? "";
            ErrorDescription = errorDescription?? "";
        }
    }
}
