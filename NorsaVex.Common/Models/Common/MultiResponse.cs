/*
 * Bare response shape with only a code and error text, both tagged ResponseType; unlike
 * BaseResponse it has no null guard and no JSON ordering.
 */
namespace NorsaVex.Common.Models.Common
{
    public class MultiResponse
    {
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ResponseCode { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ErrorDescription { get; set; }     
    }
}
