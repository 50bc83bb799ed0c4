/*
 * Models one provider record as flat, mostly string properties. Three nested EntityInfo objects
 * hold an Id and Name for the market place, enterprise and branch. Almost every property carries
 * ResponseType alongside the same four other attributes, and Distance is the only one without
 * ResponseType. The profile fields mirror the filters of GetEmployeeListRequest by name and type.
 * No member has logic or defaults, so every value arrives exactly as set by whoever fills the
 * object.
 */
using NorsaVex.Common.Models.Common;
using System;
using System.Collections.Generic;

namespace NorsaVex.Common.Models.Employee
{
    /// <summary>
    /// All reference-typed properties start null, including the three EntityInfo objects and the
    /// List&lt;String&gt; properties. Code that reads BranchInfo.Name or iterates SkillsList must
    /// check for null first.
    /// </summary>
    public class Provider
    {
        #region Synchronized Fields

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string UserId { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ProviderId { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Status { get; set; }

        /// <summary>
        /// MarketPlaceInfo, EnterpriseInfo and BranchInfo share the EntityInfo type, so each of the
        /// three levels is reduced to an Id and a Name rather than a full record.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public EntityInfo MarketPlaceInfo { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public EntityInfo EnterpriseInfo { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public EntityInfo BranchInfo { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string LoginStatus { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string UserType { get; set; }

        /// <summary>
        /// AverageRating and RatingCount are strings, so a rating of 4.5 over 12 reviews arrives as
        /// "4.5" and "12", and any arithmetic needs parsing first. Nothing here turns a null count
        /// into zero.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string AverageRating { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string RatingCount { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ProfilePicture { get; set; }

        /// <summary>
        /// The fields from VettingStatus to the end of the class line up by name and type with the
        /// filters in GetEmployeeListRequest. This lets a list request carry a filter value for
        /// each of them.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string VettingStatus { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string UserName { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Password { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string FirstName { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string LastName { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string MobilePhone { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string EmailAddress { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ContactPreference { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Address1 { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string City { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string State { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ZipCode { get; set; }
        
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> SkillsList { get; set; }

        /// <summary>
        /// Distance is the only property in Provider without ResponseType, so code that selects
        /// properties by that attribute passes over it.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Distance { get; set; }

        /// <summary>
        /// ATSEmployeeId is a separate string identifier alongside UserId and ProviderId, and
        /// nothing in this class links the three.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string ATSEmployeeId { get; set; }

        #endregion

        #region Not in Database

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Address2 { get; set; }

        /// <summary>
        /// Credentials, LanguagesSpoken and Office are lists of strings that may be null or empty,
        /// and nothing here removes duplicates.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> Credentials { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> LanguagesSpoken { get; set; }

        /// <summary>
        /// Both dates are kept as strings with no fixed format, so comparing or ordering them needs
        /// parsing by the reader.
        /// </summary>
        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string RecentApplicationDate { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string LastWorkedDate { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<String> Office { get; set; }

        #endregion
    }
    /// <summary>
    /// Minimal reference to a related entity, used by Provider's three Info properties. Both Id and
    /// Name are strings and may be null.
    /// </summary>
    public class EntityInfo
    {
        #region Synchronized Fields

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Id { get; set; }

        [ResponseType()]
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string Name { get; set; }

        #endregion
    }
}
