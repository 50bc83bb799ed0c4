/*
 * Describes the filters for an employee list query and the types that feed it.
 * GetEmployeeListRequest extends BaseRequest with paging, ordering and system filters, followed by
 * a long set of profile filters. OrderBy and SystemFilter plug into it, one as a single property
 * and the other as a list. Every value is held as a string, including page numbers and the sort
 * direction, so parsing and range checks fall to whoever reads the request. The two dump types add
 * no members to their base types.
 */
using NorsaVex.Common.Models.Common;
using System;
using System.Collections.Generic;

namespace NorsaVex.Common.Models.Employee
{
    /// <summary>
    /// No property is initialized, so every property is null until set, lists included. A reader
    /// must handle a null list separately from an empty one unless it normalizes them first.
    /// </summary>
    public class GetEmployeeListRequest : BaseRequest

    {
        #region Enterprise Dropmode Filters

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string EnterpriseId { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public OrderBy OrderBy { get; set; }

        /// <summary>
        /// PageNumber and PageSize are strings, so a value such as "2" must be parsed by the
        /// consumer. Nothing here rejects a non-numeric or negative value.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string PageNumber { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string PageSize { get; set; }

        /// <summary>
        /// Each SystemFilter pairs one Type with a list of options. This list may hold several such
        /// filters or be null.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<SystemFilter> SystemFilterList { get; set; }

        #endregion

        #region Miscellaneous Filters

        /// <summary>
        /// From here to the end of the class, the property names and types match Provider's fields
        /// from VettingStatus onward, one to one and in the same order. A change on one side leaves
        /// the two out of step.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string VettingStatus { get; set; }
        
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string UserName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Password { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string FirstName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string LastName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string MobilePhone { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string EmailAddress { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ContactPreference { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Address1 { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string City { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string State { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ZipCode { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> SkillsList { get; set; }

        /// <summary>
        /// Distance is a string, and this type fixes no unit or number format for it.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Distance { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ATSEmployeeId { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Address2 { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> Credentials { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> LanguagesSpoken { get; set; }

        /// <summary>
        /// Both dates are plain strings, so this type enforces no date format.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string RecentApplicationDate { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string LastWorkedDate { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> Office { get; set; }

        #endregion
    }
    /// <summary>
    /// Sort instruction for the list: FieldId names the field to sort on. Descending is a string
    /// rather than a bool, so its accepted values are set by the code that reads it.
    /// </summary>
    public class OrderBy
    {
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string FieldId { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Descending { get; set; }
    }
    /// <summary>
    /// One system filter: a Type together with its OptionList of string values, either of which may
    /// be null.
    /// </summary>
    public class SystemFilter
    {
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Type { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> OptionList { get; set; }
    }
    public class SyncEmployeeDumpRequest: SyncDumpRequest
    {

    }

    public class SyncEmployeeDumpResponse: SyncDumpResponse
    {

    }
}
