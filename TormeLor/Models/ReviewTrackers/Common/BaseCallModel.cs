/*
 * Defines the shared base shapes for vendor call models. BaseRequest carries connection,
 * credential, output and location settings that derived request types inherit. BaseResponse
 * carries status fields that derived responses serialize ahead of their own data. The four
 * description attributes (ZalreRoComments, VendorComments, VendorRequired, VendorNode) each store
 * their constructor text as the DescriptionAttribute value, so reflection reading Description sees
 * that text; on these properties the text is mostly a single space or empty. ResponseTypeAttribute
 * and Identifier are markers with no value of their own. CommonFunctions adds a string extension
 * that splits a delimited value into a list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TormeLor.Models.ReviewTrackers.Common
{


    /// <summary>
    /// Base for request models. Every member is a plain string with no validation, so flag-like or
    /// numeric settings such as SimulateTestMode and SimulateErrorEvery are held as text and must
    /// be parsed by whatever reads them.
    /// </summary>
    public class BaseRequest
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string CallerMethod { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorEndpoint { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string APIUsername { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string APIPassword { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string LocationTimeZone { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string JSONOutput { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string JSONOutputFolder { get; set; }

        [ZalreRoComments("Corp Code")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string LoginCorpCode { get; set; }

        [ZalreRoComments("Loc Code")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string LoginLocCode { get; set; }

        /// <summary>
        /// These two members carry none of the description attributes, so reflection looking for
        /// those attributes finds nothing on them.
        /// </summary>
        public string SimulateTestMode { get; set; }
        public string SimulateErrorEvery { get; set; }
    }


    /// <summary>
    /// Base for response models. Derived types add their payload after these fields, whose
    /// serialized order is set by the JsonProperty Order values.
    /// </summary>
    public class BaseResponse
    {
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        [JsonProperty(Order = -2)]
        public string ErrorDescription
        {
            // The getter turns a null backing value into an empty string, so assigning null still
            // reads back as "" and serializes as an empty string rather than null.
            get { return errorDescription ?? string.Empty; }
            set { errorDescription = value; }
        }
        private string errorDescription = string.Empty;

        /// <summary>
        /// Order -3 puts ResponseCode first and ErrorDescription (-2) second in Newtonsoft.Json
        /// output; members with no explicit Order count as -1 and follow. ResponseCode starts as
        /// "S" on every new response until a caller sets another code.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        [JsonProperty(Order = -3)]

        public string ResponseCode { get; set; } = "S";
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
        public string ErrorStage { get; set; }

    }
    /// <summary>
    /// Marker with no data, detected only by its presence on a property, as on ResponseObjectList
    /// and the CampaignDetail members.
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property)]
    public class ResponseTypeAttribute : System.Attribute
    {

    }
    /// <summary>
    /// Has no constructor argument, so its Description stays at the DescriptionAttribute default.
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property)]
    public class Identifier : DescriptionAttribute
    {
    }
    /// <summary>
    /// Each of the four description attributes writes the protected DescriptionValue field, which
    /// is what Description returns. AttributeUsage limits them to properties and, by default, to
    /// one of each per property.
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property)]
    public class ZalreRoComments : DescriptionAttribute
    {
        public ZalreRoComments(string description)
        {
            this.DescriptionValue = description;
        }
    }
    [AttributeUsage(validOn: AttributeTargets.Property)]
    public class VendorRequired : DescriptionAttribute
    {
        public VendorRequired(string description)
        {
            this.DescriptionValue = description;
        }
    }
    [AttributeUsage(validOn: AttributeTargets.Property)]
    public class VendorComments : DescriptionAttribute
    {
        public VendorComments(string description)
        {
            this.DescriptionValue = description;
        }
    }
    [AttributeUsage(validOn: AttributeTargets.Property)]
    public class VendorNode : DescriptionAttribute
    {
        public VendorNode(string description)
        {
            this.DescriptionValue = description;
        }
    }
   
    public static class CommonFunctions
    {
        /// <summary>
        /// Splits on the whole delimiter string, not its single characters, and keeps empty
        /// entries: "a,,b" with "," gives ["a", "", "b"], and "a," gives ["a", ""]. Entries are not
        /// trimmed, so "a, b" gives "a" and " b".
        /// </summary>
        public static List<string> GetListFromCommaDeliminatedValue(this string commaDeliminatedValue,string delimiter)
        {
            var returnList = new List<string>();
            // Null, empty and whitespace-only input all return an empty list rather than null, so
            // "   " yields no items instead of one item holding the spaces.
            if(!string.IsNullOrWhiteSpace(commaDeliminatedValue))
            {
                returnList = commaDeliminatedValue.Split(new[] { delimiter },StringSplitOptions.None).ToList();
            }
            return returnList;
        }
    }
}
