/*
 * Holds the result fields that response types inherit: code, error text, input and output JSON
 * file names, vendor and config settings, all as strings. The JsonProperty orders make
 * Newtonsoft.Json write ResponseCode, ErrorDescription, InputJSONFile and OutputJSONFile first, in
 * that order. They come ahead of properties that set no order, including those added by derived
 * classes.
 */
namespace NorsaVex.Common.Models.Common
{
    using Newtonsoft.Json;

    public class BaseResponse
    {
        #region private properties
        /// <summary>
        /// Starts empty, so an unset description reads as an empty string.
        /// </summary>
        private string errorDescription = string.Empty;
        #endregion

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        [JsonProperty(Order = -5)]
        public string ResponseCode { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        [JsonProperty(Order = -4)]
        public string ErrorDescription
        {
            get
            {
                // A null assigned through the setter is returned as an empty string, so readers
                // and the serializer never get null here.
                return this.errorDescription ?? string.Empty;
            }

            set
            {
                this.errorDescription = value;
            }
        }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        [JsonProperty(Order = -3)]
        public string InputJSONFile { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        [JsonProperty(Order = -2)]
        public string OutputJSONFile { get; set; }



        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Vendor { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ConfigSettings { get; set; }
    }
}
