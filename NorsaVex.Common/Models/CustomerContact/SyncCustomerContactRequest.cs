/*
 * Request to create or update a customer contact user, sent with the BaseRequest settings. It
 * holds the admin type, customer and branch ids in both caller and vendor forms, and the update
 * target id. It also holds the role, names, login, email, phone, public API flag and cross
 * location ids. Each VendorNode names the field's vendor-side key, and VendorComments carries the
 * vendor's rules. The class itself runs no length, format or required check on any of these
 * values. CustomerContactId is the one Identifier-tagged property.
 */
namespace NorsaVex.Common.Models.CustomerContact
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using NorsaVex.Common.Models.Common;

	[Description("Create contact for customer")]
    public class SyncCustomerContactRequest : BaseRequest
    {
		/// <summary>
		/// Held as a string although the allowed values are the integers listed in ZalreRoComments;
		/// no property setter here checks the value.
		/// </summary>
		[ZalreRoComments("Following integer values can be sent:\r\n        2 - Marketplace Admin\r\n        3 - Enterprise Admin\r\n        6 - Branch Admin")]
		[VendorRequired("Y")]
		[VendorComments("The type of admin user to create.This is not used / required for an update call - and admin type can NOT be changed once the admin user is created.Value values are:\n●\t2 - Marketplace Admin\n●\t3 - Enterprise Admin\n●\t6 - Branch Admin    \r\n")]
		[VendorNode("admin_type")]
		public string AdminType { get; set; }

		/// <summary>
		/// This node string keeps spaces on both sides, and VendorCustomerNo's node keeps a
		/// trailing one, unlike the other node names in this class.
		/// </summary>
		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL – this is the caller's internally used ID to identify a customer (enterprise to PelleRa). NOTE: If this is supplied then it will be used instead of the enterprise_id to lookup in PelleRa's system and determine the proper enterprise. This mapping of ext_customer_id to enterprise_id must be done by an Administrator of the Marketplace BEFORE the ext_customer_id is used. This should be NO LONGER THAN 50 characters – all spaces will be removed by the system.  This will be ignored for any update. ")]
		[VendorRequired(" ")]
		[VendorNode(" ext_customer_id ")]
		public string CustomerNo { get; set; }

		/// <summary>
		/// CustomerNo holds the caller's customer id and this one holds the vendor's, the same
		/// split as in SyncCustomerRequest.
		/// </summary>
		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL – this is the ID of the enterprise for which the admin user is being created. This or the ext_customer_id are required when creating an enterprise admin.  This will be ignored for any update. ")]
		[VendorRequired(" ")]
		[VendorNode("enterprise_id ")]
		public string VendorCustomerNo { get; set; }

        /// <summary>
        /// The only Identifier-tagged property here; its VendorNode is empty, while
        /// GetAPIUserInfoRequest has a CustomerContactId with node "cur_user_id".
        /// </summary>
        [Identifier]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string CustomerContactId { get; set; }

		/// <summary>
		/// Shares its name with SyncCustomerContactResponse.VendorAdminUserID, whose
		/// ZalreRoComments gives the returned value in the {UserID}#{RequesterId} form.
		/// </summary>
		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL - This is the user_id of the admin user you want to update if this is an Update call. ")]
		[VendorRequired(" ")]
		[VendorNode("cur_user_id")]
		public string VendorAdminUserID { get; set; }

		/// <summary>
		/// Pairs with CorpLocCode below: the vendor branch id here, the caller's branch id there,
		/// the same split as CustomerNo and VendorCustomerNo.
		/// </summary>
		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL - This is the ID of a specific branch within a given MarketPlace. The values will be dependent on the system and will be assigned by Serveture for the app to use.  This of the ext_branch_id are required when creating a branch admin.  This will be ignored for any update. ")]
		[VendorRequired("Y ")]
		[VendorNode("branch_id")]
		public string VendorCorpLocCode { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL – this is the caller's internally used ID to identify a customer branch (branch to PelleRa). NOTE: If this is supplied then it will be used instead of the branch_id to lookup in PelleRa's system and determine the proper branch. This mapping of ext_branch_id to branch_id must be done by an Administrator of the Marketplace BEFORE the ext_branch_id is used. This should be NO LONGER THAN 50 characters – all spaces will be removed by the system.  This will be ignored for any update. ")]
		[VendorRequired(" ")]
		[VendorNode("ext_branch_id")]
		public string CorpLocCode { get; set; }

		/// <summary>
		/// Same attributes as GetAPIUserInfoResponse.RoleName; the value is a free string with no
		/// check in this class.
		/// </summary>
		[ZalreRoComments("Northwind Staffing Timesheet Verifier ")]
		[VendorComments("OPTIONAL - this is the name of the role that you would like assigned to the admin user.  This is a case insensitive search to find the role that matches.  If more than one role with the matching name is found this is an error. \r\nWill hard code:\n\nNorthwind Staffing Timesheet Verifier\r\n")]
		[VendorRequired("Y ")]
		[VendorNode("role_name")]
		public string RoleName { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments("REQUIRED - This is the first name of the admin user.  This is OPTIONAL for an update. ")]
		[VendorRequired("Y ")]
		[VendorNode("first_name")]
		public string FirstName { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments("REQUIRED - This is the last name of the admin user.  This is OPTIONAL for an update. ")]
		[VendorRequired("Y ")]
		[VendorNode("last_name")]
		public string LastName { get; set; }

		/// <summary>
		/// Named AppUserName here but APIUserName in GetAPIUserInfoResponse; both use the node
		/// "username".
		/// </summary>
		[ZalreRoComments("Contact App User Name Email ")]
		[VendorComments("REQUIRED - This is the username for the admin user.  This is OPTIONAL for an update.  The username must be between 5 and 75 characters long.  It can only contain alphanumeric characters as well as the special characters _.@!*- \r\nRequester Approved - 3\nWaiting for Approval - 100\nRequester Denied - 102\r\n")]
		[VendorRequired(" ")]
		[VendorNode("username")]
		public string AppUserName { get; set; }

		/// <summary>
		/// A plain string property like the others, so its value appears wherever the object is
		/// read or written whole.
		/// </summary>
		[ZalreRoComments("Contact App User Password ")]
		[VendorComments("REQUIRED - This is the password for the admin user.  This is OPTIONAL for an update.  The password must be between 5 and 128 characters.   It can only contain alphanumeric characters as well as the special characters _.@!*- ")]
		[VendorRequired(" ")]
		[VendorNode("password")]
		public string AppPassword { get; set; }

		/// <summary>
		/// Its node "email_address" differs from the "contact_email" node used by
		/// SyncCustomerRequest.Email.
		/// </summary>
		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL - This is the email address for the admin user.  It must be a properly formatted email address. ")]
		[VendorRequired("Y ")]
		[VendorNode("email_address")]
		public string Email { get; set; }

		[ZalreRoComments(" ")]
		[VendorComments("OPTIONAL - This is the phone number for the admin user. ")]
		[VendorRequired("Y ")]
		[VendorNode("phone_number")]
		public string Phone { get; set; }

		/// <summary>
		/// Held as a string flag, Y or N per ZalreRoComments, matching
		/// GetAPIUserInfoResponse.PublicAPI.
		/// </summary>
		[ZalreRoComments("Y or N ")]
		[VendorComments("OPTIONAL - This is to indicate if this admin user can be used to make calls to the PelleRa Public API endpoints (this document). ")]
		[VendorRequired(" ")]
		[VendorNode("public_api")]
		public string PublicAPI { get; set; }

		/// <summary>
		/// Stays null unless set and has an empty VendorNode, so no node name is attached to this
		/// list.
		/// </summary>
		[ZalreRoComments("List of cross location ids ")]
		[VendorComments(" ")]
		[VendorRequired(" ")]
		[VendorNode("")]
		public List<string> CrossLocationIds { get; set; }
	}
}
