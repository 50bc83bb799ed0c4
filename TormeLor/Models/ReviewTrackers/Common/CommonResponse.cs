/*
 * Declares the generic web-service envelope. WebServicesInput pairs login codes with criteria,
 * WebServicesCriteria extends BaseRequest with a property array, and WebServicesOutput extends
 * BaseResponse with a property list, so both sides inherit the shared base fields. Property nests
 * through its own PropertyList, forming a tree of string values whose depth is limited only by the
 * data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TormeLor.Models.ReviewTrackers.Common
{
    #region Request
    public class WebServicesInput
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public LoginCrendentials LoginCredentials { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]

        public WebServicesCriteria WebServicesCriteria { get; set; }
    }
    /// <summary>
    /// PropertyList here is an array, while Property and WebServicesOutput use
    /// List&lt;Property&gt;, so code moving items between them must convert.
    /// </summary>
    public class WebServicesCriteria : BaseRequest
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public Property[] PropertyList { get; set; }
    }
    /// <summary>
    /// Holds the same two codes as BaseRequest's LoginCorpCode and LoginLocCode. Nothing keeps the
    /// copies in step, so a WebServicesInput can carry different values in LoginCredentials and in
    /// WebServicesCriteria.
    /// </summary>
    public class LoginCrendentials
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string LoginCorpCode { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string LoginLocCode { get; set; }
    }

    public class Property
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Value { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<Property> PropertyList { get; set; }
    }
    /// <summary>
    /// Adds account and token strings to the BaseRequest fields without any checks.
    /// </summary>
    public class TwilioBaseRequest : BaseRequest
    {
        public string AccountSID { get; set; }
        public string AuthToken { get; set; }
        public string SubAccountSID { get; set; }

    }
    #endregion

    #region Response
    public class WebServicesOutput : BaseResponse
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<Property> PropertyList { get; set; }
    }

    #endregion
}
