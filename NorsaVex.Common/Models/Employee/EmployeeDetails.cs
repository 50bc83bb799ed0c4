/*
 * Holds one employee's profile as string and string-list properties with no logic of its own, and
 * is nested in GetEmployeeDetailsResponse. Each property carries the same five attributes
 * (ResponseType, ZalreRoComments, VendorComments, VendorRequired and VendorNode), which are
 * metadata and change nothing at run time unless code reads them by reflection. Codes, distances
 * and dates are held as strings, so nothing here parses or range-checks them, and any string, null
 * included, is accepted.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Employee
{
    public class EmployeeDetails
    {
        /// <summary>
        /// VendorRequired values here are either 'Y ' with a trailing space or a lone space, so an
        /// exact comparison with 'Y' does not match; trim before comparing.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("Employee App User Name Email or Email\r\nwith Alternate rule(need to decide attach\r\ncorp code with email to make it unique) ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("Username - Employee App")]
        public string AppUserName { get; set; }

        [ResponseType]
        [ZalreRoComments("Employee App User Password ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("Password - Employee App")]
        public string AppPassword { get; set; }


        /// <summary>
        /// CorpCode and LocCode are separate here, while SyncEmployeeRequest has a single
        /// CorpLocCode under ext-branch-id plus a VendorCorpCode, so copying between the two models
        /// is not field for field.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Ext Branch Id")]
        public string CorpCode { get; set; }
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Office")]
        public string LocCode { get; set; }
        [ResponseType]
        [ZalreRoComments("ZalreRo Employee Id ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("ATS Employee ID")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// From here on VendorNode is empty, whereas the matching SyncEmployeeRequest properties
        /// name vendor fields such as first_name and zip_code.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string FirstName { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string MiddleName { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string LastName { get; set; }


        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string MobilePhone { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string Address1 { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Address2 { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string City { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string StateCode { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string StateDesc { get; set; }


        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string PostalCode { get; set; }


        /// <summary>
        /// Both dates are free-form strings with no format enforced, and no time zone conversion
        /// happens in this class.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string RecentApplicationDate { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string RecentWorkedDate { get; set; }


        [ResponseType]
        [ZalreRoComments("Employee Email Address\nNote: We need to come up with logic to send unique email if same email sending to 2 franchies ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string Email { get; set; }

        [ResponseType]
        [ZalreRoComments("A or I\n\nA = Active\nI = Inactive ")]
        [VendorComments("\nWorker Approved(All Request Types) - 0                                                                                             Worker Approved(Scheduled Only) - 1                                                                                                  Worker Approved(Now Only) - 2                                                                                                 Waiting for Approval - 100                                                                                                 Worker Denied - 101\r\n ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string Status { get; set; }

        /// <summary>
        /// Held as a string although it is a distance, so a value such as '25' must be parsed
        /// before any comparison, and nothing here rejects an empty or non-numeric value.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string MaxTravelDistance { get; set; }

        /// <summary>
        /// Both id lists stay null until assigned, so readers must tell a null list from an empty
        /// one.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("Credentials Ids (comma delimited) ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<string> CredentialsList { get; set; }

        [ResponseType]
        [ZalreRoComments("Job Position Ids (Comma Delimited) ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<string> PositionsList { get; set; }

        /// <summary>
        /// Holds the vendor-side id, which GetEmployeeDetailsRequest and SyncEmployeeResponse
        /// document as UserId#ProviderId; the ZalreRoComments note ties it to ActionInd U, a
        /// property of SyncEmployeeRequest rather than of this class.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("ActionInd = U <mandatory> ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorEmployeeId { get; set; }


        /// <summary>
        /// Apart from the first five properties, this is the only one with a non-empty VendorNode,
        /// lf_mvp, the same node SyncEmployeeRequest uses.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("Non - MVP - Send 4267(dev NOT production)\nMVP - Send 4266(dev NOT production) ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("lf_mvp")]
        public string PreferredEmployee { get; set; }

        /// <summary>
        /// Both comment texts map the letters N, T, E and B to codes 0 to 3, so Both becomes 3;
        /// VendorComments says 3 is always sent, though the string type allows any value.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("N(None) = 0\nT(Text) = 1\nE(Email) = 2\nB(Both) = 3 ")]
        [VendorComments("None - 0\nText - 1\nEmail - 2\nBoth - 3\nAlways send 3\r\n ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string CommunicationPreference { get; set; }







    }
}
