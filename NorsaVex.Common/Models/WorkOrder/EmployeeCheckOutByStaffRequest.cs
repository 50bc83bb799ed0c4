/*
 * Describes a staff check-out tied to an existing service request by RequestID, the only property
 * here marked "Y" as required. Location and time are optional strings that stay null when absent.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class EmployeeCheckOutByStaffRequest : BaseRequest
    {
        [ZalreRoComments(" "), VendorComments("this is the unique identifier for the service request "), VendorRequired("Y"), VendorNode("request_id")]
        public string RequestID { get; set; }

        [ZalreRoComments(" "), VendorComments("GPS latitude of Worker at Check-In "), VendorRequired(" "), VendorNode("latitude")]
        public string Latitude { get; set; }

        [ZalreRoComments(" "), VendorComments("GPS longitude of Worker at Check-In "), VendorRequired(" "), VendorNode("longitude")]
        public string Longitude { get; set; }

        /// <summary>
        /// Taken as raw text: this class does no UTC or format check, so a malformed value is
        /// stored unchanged.
        /// </summary>
        [ZalreRoComments(" "), VendorComments(" a)\u00A0\u00A0 this is the Date and Time that the check out is occurring at.  The format should be \"MMDDYYYY HH24MMSS\" - and MUST BE IN UTC time.  If this is NOT supplied then the current system time is used as the Date/Time of the Check In. "), VendorRequired(" "), VendorNode("checkout_datetime")]
        public string CheckOutDateTime { get; set; }
    }
}
