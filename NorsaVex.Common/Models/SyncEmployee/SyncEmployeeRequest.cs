/*
 * Carries the employee record sent for syncing, with one string or string list per field and each
 * property's VendorNode naming the vendor field it maps to, such as first_name or zip_code. As a
 * request, its properties carry no ResponseType attribute, and EmployeeId is marked with
 * Identifier instead. No logic or validation runs here: numbers, dates and status codes are plain
 * strings, and any value, null included, is accepted.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.SyncEmployee
{
    public class SyncEmployeeRequest : BaseRequest
    {

        [ZalreRoComments("Employee App User Name Email or Email\r\nwith Alternate rule(need to decide attach\r\ncorp code with email to make it unique) ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("Username - Employee App")]
        public string AppUserName { get; set; }

        [ZalreRoComments("Employee App User Password ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("Password - Employee App")]
        public string AppPassword { get; set; }




        /// <summary>
        /// This node name uses hyphens, while the other nodes in this class use underscores.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("ext-branch-id")]
        public string CorpLocCode { get; set; }

        /// <summary>
        /// The only property in the class marked Identifier; its node name ext_employee_id matches
        /// the one the availability response uses for employee ids.
        /// </summary>
        [Identifier]
        [ZalreRoComments("ZalreRo Employee Id ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("ext_employee_id")]
        public string EmployeeId { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("first_name")]
        public string FirstName { get; set; }

        /// <summary>
        /// MiddleName, StateCode and ActionInd are marked NOT USED in ZalreRoComments and have
        /// empty VendorNode values, though StateCode is still flagged 'Y ' in VendorRequired.
        /// </summary>
        [ZalreRoComments(" NOT USED")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string MiddleName { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("last_name")]
        public string LastName { get; set; }


        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("mobile_phone")]
        public string MobilePhone { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("address_line_1")]
        public string Address1 { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("address_line_2")]
        public string Address2 { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("city")]
        public string City { get; set; }

        [ZalreRoComments(" NOT USED")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("")]
        public string StateCode { get; set; }

        /// <summary>
        /// Carries the state under vendor node 'state' in place of StateCode.
        /// </summary>
        [ZalreRoComments("Used to map to PelleRa state attribute ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("state")]
        public string StateDesc { get; set; }


        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("zip_code")]
        public string PostalCode { get; set; }


        /// <summary>
        /// The attribute text says this value is Eastern Time and must reach the vendor as UTC;
        /// this class holds only the raw string and converts nothing.
        /// </summary>
        [ZalreRoComments(" Eastern Time that will be converted to UTC time before sent to PelleRa")]
        [VendorComments("UTC ")]
        [VendorRequired(" ")]
        [VendorNode("application_date")]
        public string RecentApplicationDate { get; set; }

        /// <summary>
        /// Same time zone note as the application date, but its VendorNode is empty rather than
        /// application_date.
        /// </summary>
        [ZalreRoComments(" Eastern Time that will be converted to UTC time before sent to PelleRa ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string RecentWorkedDate { get; set; }


        [ZalreRoComments("Employee Email Address\nNote: We need to come up with logic to send unique email if same email sending to 2 franchies ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode("email_address")]
        public string Email { get; set; }

        /// <summary>
        /// ZalreRoComments gives A or I, while VendorComments lists the numeric codes 0, 1, 2, 100
        /// and 101 for provider_vetting_status; one string holds either, and nothing here maps
        /// between them.
        /// </summary>
        [ZalreRoComments("A or I\n\nA = Active\nI = Inactive ")]
        [VendorComments("\nWorker Approved(All Request Types) - 0                                                                                             Worker Approved(Scheduled Only) - 1                                                                                                  Worker Approved(Now Only) - 2                                                                                                 Waiting for Approval - 100                                                                                                 Worker Denied - 101\r\n ")]
        [VendorRequired("Y ")]
        [VendorNode("provider_vetting_status")]
        public string Status { get; set; }

        /// <summary>
        /// VendorComments says integer, but the property is a string, so nothing here rejects
        /// '25.5' or an empty value.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments("integer ")]
        [VendorRequired("Y ")]
        [VendorNode("radius")]
        public string MaxTravelDistance { get; set; }

        /// <summary>
        /// Both id lists stay null until assigned, so readers must tell a null list from an empty
        /// one.
        /// </summary>
        [ZalreRoComments("Credentials Ids (comma delimited) ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("lf_credentials")]
        public List<string> CredentialsList { get; set; }

        [ZalreRoComments("Job Position Ids (Comma Delimited) ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("lf_skills")]
        public List<string> PositionsList { get; set; }

        /// <summary>
        /// Uses the UserId#ProviderId form that SyncEmployeeResponse returns in VendorEmployeeID.
        /// </summary>
        [ZalreRoComments("Will be sent in the following format 'UserId#ProviderId' ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("user_id")]
        public string VendorEmployeeId { get; set; }

        [ZalreRoComments("NOT USED ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ActionInd { get; set; }

        [ZalreRoComments("Non - MVP - Send 4267(dev NOT production)\nMVP - Send 4266(dev NOT production) ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("lf_mvp")]
        public string PreferredEmployee { get; set; }

        /// <summary>
        /// The letters N, T, E and B correspond to codes 0 to 3, so B(Both) becomes 3, and
        /// VendorComments says to always send 3.
        /// </summary>
        [ZalreRoComments("N(None) = 0\nT(Text) = 1\nE(Email) = 2\nB(Both) = 3 ")]
        [VendorComments("None - 0\nText - 1\nEmail - 2\nBoth - 3\nAlways send 3\r\n ")]
        [VendorRequired("Y ")]
        [VendorNode("pref_contact")]
        public string CommunicationPreference { get; set; }

        /// <summary>
        /// Flagged 'Y ' in VendorRequired, but its VendorNode is a single space, so an exact
        /// comparison with the empty string does not match it.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired("Y ")]
        [VendorNode(" ")]
        public string VendorCorpCode { get; set; }







    }
}
