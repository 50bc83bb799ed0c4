/*
 * Carries the inputs for asking which employees qualify for a work order: the shift window, the
 * positions, the job site address, and the customer and office identifiers. Each member is a plain
 * auto-property with no validation or default, so dates, times and durations travel as unparsed
 * strings. The attributes on each property only attach annotation text (a node label, a required
 * flag and notes); the class itself neither reads nor enforces them.
 */
using NorsaVex.Common.Models.Common;
using System.Collections.Generic;
using System.Linq;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWorkOrderQualifiedEmployeesRequest : BaseRequest
    {


        /// <summary>
        /// The two annotations name different time zones, Eastern in one and UTC in the other. The
        /// string carries no offset of its own, so whoever fills it must know which zone applies.
        /// The note pairs it with StartWorkTime, which is held separately.
        /// </summary>
        [ZalreRoComments("Eastern Time ")]

        [VendorComments("StartWorkDate & StartWorkTime, UTC Time ")]

        [VendorRequired("Y ")]

        [VendorNode("Date And Time")]

        public string StartWorkDate { get; set; }

        /// <summary>
        /// The end date counts from the UTC start, not the local calendar day, so a late evening
        /// local start can move it one day forward; nothing in this class makes that shift.
        /// </summary>
        [ZalreRoComments("")]

        [VendorComments("this represents the last date that the sessions should be\r\ncreated for (the start date will be submitted as part of the attrib_list) – the\r\nformat should be “YYYYMMDD” and it must be in UTC based on the request\r\nStart Time(so if the user is requesting from the Eastern Time Zone – which is 5\r\nhours behind UTC time and they pick a start time of 9:00 PM with an end date of\r\n7 / 25 / 2016 – then the end_date sent over should be 7 / 26 / 2016, as 9:00 PM\r\n7 / 25 / 2016 in Eastern Time is actually 2:00 AM 7 / 26 / 2016 UTC)  ")]

        [VendorRequired("Y ")]

        [VendorNode("End Date")]

        public string EndWorkDate { get; set; }

        /// <summary>
        /// Has no node label or required flag; its only link to a partner field is the note on
        /// StartWorkDate.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string StartWorkTime { get; set; }





        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("Duration")]

        public string WorkDuration { get; set; }



        [ZalreRoComments("Comma Delimited ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("Position")]

        public List<string> JobPositionId { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Requesting Office")]

        public string VendorCorpLocCode { get; set; }









        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Worker Rank")]

        public string WorkerRankingId { get; set; }

        /// <summary>
        /// Two separators nest here: commas split entries per WoPositionId, and # splits several
        /// credentials within one entry. For three positions, 707#715,718,NULL gives the first
        /// position 707 and 715, the second 718, and the third the NULL placeholder from the
        /// annotation's own example.
        /// </summary>
        [ZalreRoComments("Id(s) seperated by Comma. If more than one credential per wopositionid then separate with #. Example CredentialsList:,:707,715#718,NULL,NULL ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Credentials")]

        public List<string> CredentialsList { get; set; }





        /// <summary>
        /// The required flag is "Y" with no trailing space, while neighbouring fields use "Y "; an
        /// exact string comparison treats the two as different values.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y")]

        [VendorNode("To Address Line 1")]

        public string JobAddress1 { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("To Address Line 2")]

        public string JobAddress2 { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("To City")]

        public string JobCity { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("To Name")]

        public string JobName { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments("Y ")]

        [VendorRequired(" ")]

        [VendorNode("To State")]

        public string JobState { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("To Zip Code")]

        public string JobPostalCode { get; set; }


        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Supervisor")]

        public string VendorCustomerContactId { get; set; }









        [ZalreRoComments(" ")]

        [VendorComments("this is the ID of the enterprise for which\r\nthe job order is being created. If this is NOT supplied the request will be based\r\non the user's enterprise ID. ")]

        [VendorRequired(" ")]

        [VendorNode("Enterprise ID")]

        public string CustomerNo { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Ext Customer ID")]

        public string VendorCustomerNo { get; set; }







        [ZalreRoComments("Comma Delimited  ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("ATS Job ID")]

        public List<string> WoPositionId { get; set; }

        /// <summary>
        /// The node label ends in a non-breaking space (U+00A0), not an ordinary space, so it
        /// matches only text containing that same character.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("request_session_type\u00A0")]

        public string RequestSessionTypeId { get; set; }

        /// <summary>
        /// The label is a lone non-breaking space, which is neither an empty string nor equal to "
        /// ".
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("\u00A0")]

        public string VendorCorpCode { get; set; }




    }
}
