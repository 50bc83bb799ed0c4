/*
 * Defines a customer contact as a flat set of string properties, plus the request and response
 * types for customer sync and dump calls. CustomerContact holds the data, and
 * SyncCustomerContactRequest reuses it unchanged by inheritance. The two dump types derive from
 * base types in the common models namespace and add no members.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Customer
{
    /// <summary>
    /// Every property is a nullable string with no default or validation. An unset field stays
    /// null, so format checks on Email or the phone numbers must happen wherever the contact is
    /// read.
    /// </summary>
    public class CustomerContact
    {
        #region Synchronized Fields

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string FirstName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string MiddleName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string LastName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Email { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string MobilePhone { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string CustomerContactId { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Title { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string OfficePhoneExt { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string OfficePhone { get; set; }

        #endregion
    }
    /// <summary>
    /// Adds nothing to CustomerContact, so a sync request carries exactly the contact's members and
    /// nothing more.
    /// </summary>
    public class SyncCustomerContactRequest : CustomerContact
    {

    }

    public class SyncCustomerDumpRequest: SyncDumpRequest
    {

    }

    public class SyncCustomerDumpResponse : SyncDumpResponse
    {

    }
}
