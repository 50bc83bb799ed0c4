/*
 * Result of an API user lookup: username, phone, first and last name, role, public API flag, cross
 * location ids and email, each tagged ResponseType. The node names and VendorComments texts match
 * the same-named fields of SyncCustomerContactRequest. The username field is the one exception to
 * the naming: it is APIUserName here and AppUserName there, with identical attributes. No password
 * field is returned.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
    using NorsaVex.Common.Models.Common;
    using System.Collections.Generic;

    public class GetAPIUserInfoResponse : BaseResponse
    {

        /// <summary>
        /// The VendorComments text mixes \r\n and \n line breaks, so anything showing it prints
        /// several lines.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("Contact App User Name Email ")]
        [VendorComments("REQUIRED - This is the username for the admin user.  This is OPTIONAL for an update.  The username must be between 5 and 75 characters long.  It can only contain alphanumeric characters as well as the special characters _.@!*- \r\nRequester Approved - 3\nWaiting for Approval - 100\nRequester Denied - 102\r\n")]
        [VendorRequired(" ")]
        [VendorNode("username")]
        public string APIUserName { get; set; }

        /// <summary>
        /// Phone, FirstName, LastName, RoleName and Email are the fields here that VendorRequired
        /// marks "Y ".
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - This is the phone number for the admin user. ")]
        [VendorRequired("Y ")]
        [VendorNode("phone_number")]
        public string Phone { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("REQUIRED - This is the first name of the admin user.  This is OPTIONAL for an update. ")]
        [VendorRequired("Y ")]
        [VendorNode("first_name")]
        public string FirstName { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("REQUIRED - This is the last name of the admin user.  This is OPTIONAL for an update. ")]
        [VendorRequired("Y ")]
        [VendorNode("last_name")]
        public string LastName { get; set; }

        /// <summary>
        /// Its ZalreRoComments gives the one role name used, while the value itself is just a
        /// string as returned.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("Northwind Staffing Timesheet Verifier ")]
        [VendorComments("OPTIONAL - this is the name of the role that you would like assigned to the admin user.  This is a case insensitive search to find the role that matches.  If more than one role with the matching name is found this is an error. \r\nWill hard code:\n\nNorthwind Staffing Timesheet Verifier\r\n")]
        [VendorRequired("Y ")]
        [VendorNode("role_name")]
        public string RoleName { get; set; }

        /// <summary>
        /// Held as a string flag, Y or N per ZalreRoComments, rather than a bool.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("Y or N ")]
        [VendorComments("OPTIONAL - This is to indicate if this admin user can be used to make calls to the PelleRa Public API endpoints (this document). ")]
        [VendorRequired(" ")]
        [VendorNode("public_api")]
        public string PublicAPI { get; set; }

        /// <summary>
        /// The only list here; it has an empty node name and stays null unless set.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("List of cross location ids ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<string> CrossLocationIds { get; set; }

        /// <summary>
        /// Its node "email_address" differs from the "contact_email" node used by
        /// SyncCustomerRequest.Email.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("OPTIONAL - This is the email address for the admin user.  It must be a properly formatted email address. ")]
        [VendorRequired("Y ")]
        [VendorNode("email_address")]
        public string Email { get; set; }
    }
}
