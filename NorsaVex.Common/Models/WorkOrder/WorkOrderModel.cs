/*
 * Describes a work order: customer and office identifiers, the shift window, per-position lists, a
 * To job site address, a From address and assorted partner fields. WorkOrderRequest holds the
 * shared shape, and CreateWorkOrderRequest extends it with per-employee entries, so code written
 * against the base type accepts either. By their annotations, WorkersRequested, PositionPayRate
 * and CredentialsList are parallel to WoPositionId: the entry at a given index belongs to the
 * position at that index. No member has a default or any validation.
 */
using NorsaVex.Common.Models.Common;
using System.Collections.Generic;
using System.Linq;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class WorkOrderRequest : BaseRequest
    {

        /// <summary>
        /// This member has an empty node label, while VendorCorpLocCode below carries the
        /// Requesting Office label; only the Vendor-prefixed member of the pair is labelled.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string CorpLocCode { get; set; }






        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Requesting Office")]

        public string VendorCorpLocCode { get; set; }




        /// <summary>
        /// This list anchors the parallel lists. For example, with WoPositionId ["11","12"],
        /// WorkersRequested ["3","1"] and PositionPayRate ["18.50","20.00"], the first position
        /// asks for 3 workers at 18.50 and the second for 1 at 20.00. This class does not reject
        /// lists of unequal length.
        /// </summary>
        [ZalreRoComments("Comma Delimited WoPositionID ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("")]

        public List<string> WoPositionId { get; set; }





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




        /// <summary>
        /// Both CustomerJobId and VendorCustomerJobId have empty node labels, so neither names a
        /// partner field.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string CustomerJobId { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string VendorCustomerJobId { get; set; }






        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string CustomerContactId { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Supervisor")]

        public string VendorCustomerContactId { get; set; }











        /// <summary>
        /// Unlike the qualified-employees request, the note here names no time zone for the start.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments("StartWorkDate & StartWorkTime ")]

        [VendorRequired("Y ")]

        [VendorNode("Date And Time")]

        public string StartWorkDate { get; set; }

        /// <summary>
        /// The end date counts from the UTC start rather than the local day, so a late local start
        /// can push it one day later; this class does not apply that shift.
        /// </summary>
        [ZalreRoComments("")]

        [VendorComments("this represents the last date that the sessions should be\r\ncreated for (the start date will be submitted as part of the attrib_list) – the\r\nformat should be “YYYYMMDD” and it must be in UTC based on the request\r\nStart Time(so if the user is requesting from the Eastern Time Zone – which is 5\r\nhours behind UTC time and they pick a start time of 9:00 PM with an end date of\r\n7 / 25 / 2016 – then the end_date sent over should be 7 / 26 / 2016, as 9:00 PM\r\n7 / 25 / 2016 in Eastern Time is actually 2:00 AM 7 / 26 / 2016 UTC)  ")]

        [VendorRequired("Y ")]

        [VendorNode("End Date")]

        public string EndWorkDate { get; set; }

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






        /// <summary>
        /// Counts are strings, not integers, so no numeric range is enforced. The note limits their
        /// meaning to bundled jobs.
        /// </summary>
        [ZalreRoComments("Comma delimited for each WoPositionID sent ")]

        [VendorComments("this is the number of workers that are\r\nrequested for the job offer(this is only pertinent for a job with bundled = true) ")]

        [VendorRequired("Y ")]

        [VendorNode("Worker Count")]

        public List<string> WorkersRequested { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("To Name")]

        public string JobName { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Job Description")]

        public string JobDescription { get; set; }

        /// <summary>
        /// This member and WorkOrderNotes carry no node label or required flag.
        /// WorkOrderNotesMaxLength further down is also a string, so nothing in this class limits
        /// the length of the notes.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public List<string> SafetyEquipments { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public string WorkOrderNotes { get; set; }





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



        /// <summary>
        /// The "Y " sits in the vendor-notes attribute and the required flag is blank, the reverse
        /// of the other To address fields.
        /// </summary>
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

        [VendorNode("")]

        public string JobPhoneNo { get; set; }






        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Worker Rank")]

        public string WorkerRankingId { get; set; }

        /// <summary>
        /// This From address group mirrors the To group used for the job site, but none of its
        /// fields is flagged as required.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("From Address Line 1")]

        public string LocationAddress1 { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("From Address Line 2")]

        public string LocationAddress2 { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("From City")]

        public string LocationCity { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("From State")]

        public string LocationState { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("From Zip Code")]

        public string LocationPostalCode { get; set; }







        /// <summary>
        /// The annotation does not tie this list to WoPositionId order, unlike WorkersRequested and
        /// PositionPayRate.
        /// </summary>
        [ZalreRoComments("Comma delimited Job Position Id ")]

        [VendorComments(" ")]

        [VendorRequired("Y ")]

        [VendorNode("Position")]

        public List<string> JobPositionId { get; set; }

        /// <summary>
        /// Commas split entries per WoPositionId, and # splits several credentials within one
        /// entry. For two positions, 707#715,718 gives the first position 707 and 715 and the
        /// second 718.
        /// </summary>
        [ZalreRoComments("Id(s) seperated by Comma. If more than one credential per wopositionid then separate with #. Example CredentialsList:,:707,715#718,NULL,NULL ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("Credentials")]

        public List<string> CredentialsList { get; set; }



        [ZalreRoComments("Comma delimited for each WoPosition Sent ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("")]

        public List<string> PositionPayRate { get; set; }

        /// <summary>
        /// The node labels from here on end in a non-breaking space (U+00A0), so each matches only
        /// text containing that same character.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("lf_approx_job_site\u00A0")]

        public string JobSiteMinimumAddress { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("lf_job_start_time\u00A0")]

        public string JobStartTime { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("lf_work_order_id\u00A0")]

        public string WorkOrderNo { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("WorkOrderNotesMaxLength\u00A0")]

        public string WorkOrderNotesMaxLength { get; set; }

        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("request_session_type\u00A0")]

        public string RequestSessionTypeId { get; set; }

        /// <summary>
        /// VendorCorpCode, PastWorkOrder and LocationPhoneNo share this lone non-breaking-space
        /// label, so the label alone cannot tell the three apart.
        /// </summary>
        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("\u00A0")]

        public string VendorCorpCode { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("\u00A0")]

        public string PastWorkOrder { get; set; }



        [ZalreRoComments(" ")]

        [VendorComments(" ")]

        [VendorRequired(" ")]

        [VendorNode("\u00A0")]

        public string LocationPhoneNo { get; set; }


    }

    /// <summary>
    /// Adds per-employee entries for a create call and inherits everything else, so any field added
    /// to WorkOrderRequest appears here as well.
    /// </summary>
    public class CreateWorkOrderRequest : WorkOrderRequest
    {
        /// <summary>
        /// No default is set, so this is null until assigned; callers must treat null and an empty
        /// list as different states.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<CreateWorkOrderEmployeeRequest> CreateWorkOrderEmployeeRequest { get; set; }
    }

    
}
