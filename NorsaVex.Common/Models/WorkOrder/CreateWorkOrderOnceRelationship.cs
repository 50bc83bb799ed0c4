/*
 * Defines the request and response shapes for updating a work order and its employees, reassigning
 * it, declining or removing interested employees, and asking for shift details. Each type is a
 * plain property bag built on BaseRequest, BaseResponse or another request or response type, with
 * no behavior of its own. Most properties carry attributes whose strings hold notes, a required
 * flag and a node label. Attributes are metadata only and act only when something reads them by
 * reflection. Lists start as null and dates and times are kept as strings, so any parsing,
 * counting or format checks happen outside these classes.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    /// <summary>
    /// Request that changes the employees on existing work order positions. It carries the same job
    /// and address fields as UpdateWorkOrderRequest, but it takes employee ids and per-employee pay
    /// rates in place of position-level lists.
    /// </summary>
    public class UpdateWorkOrderEmployeesRequest : BaseRequest
    {
        #region Properties

        /// <summary>
        /// Carries both VendorRequired Y and the NorsaVexRequiredType marker. Like every list here,
        /// it has no initializer and stays null until a caller assigns it.
        /// </summary>
        [ZalreRoComments(@"VendorWorkOrderPositionId's and VendorEmployeeId(example 12#13#15,3454#7864,99#88#77,2564#7532)  ")]
        [VendorComments(@"")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        [NorsaVexRequiredType]
        public List<string> VendorEmployeeId { get; set; }

        /// <summary>
        /// Kept as a raw string with no parsing. Its VendorComments tie it to StartWorkTime, which
        /// has no VendorNode label of its own.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@"StartWorkDate & StartWorkTime ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Date And Time")]
        public string StartWorkDate { get; set; }

        /// <summary>
        /// Stored exactly as given. The class does no UTC conversion, so the caller must shift the
        /// date before setting it, and that shift can move it to the next calendar day.
        /// </summary>
        [ZalreRoComments(@"")]
        [VendorComments(@"this represents the last date that the sessions should be
created for (the start date will be submitted as part of the attrib_list) – the
format should be “YYYYMMDD” and it must be in UTC based on the request
Start Time(so if the user is requesting from the Eastern Time Zone – which is 5
hours behind UTC time and they pick a start time of 9:00 PM with an end date of
7 / 25 / 2016 – then the end_date sent over should be 7 / 26 / 2016, as 9:00 PM
7 / 25 / 2016 in Eastern Time is actually 2:00 AM 7 / 26 / 2016 UTC)  ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"End Date")]
        public string EndWorkDate { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string StartWorkTime { get; set; }

        /// <summary>
        /// A string whose unit and format nothing in this class fixes or checks.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Duration")]
        public string WorkDuration { get; set; }

        /// <summary>
        /// The counts are matched only by agreement, not by code. For example, three entries in
        /// VendorEmployeeId need three entries here, and a mismatch is not caught in this class.
        /// </summary>
        [ZalreRoComments(@" Multi Node, will be same number of items in PayRate node as number of Employees in VendorEmployeeId")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Employee Individual Pay Rate")]
        public List<string> EmployeePayRate { get; set; }

        /// <summary>
        /// Optional, with no required flag or node label, and null until assigned.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<string> SafetyEquipments { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string WorkOrderNotes { get; set; }

        /// <summary>
        /// Held as a string rather than a number, and not applied to WorkOrderNotes here. Any
        /// length check has to convert it first and enforce it elsewhere.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"WorkOrderNotesMaxLength ")]
        public string WorkOrderNotesMaxLength { get; set; }

        /// <summary>
        /// Fills the node labelled Supervisor, even though the property is named for a customer
        /// contact.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Supervisor")]
        public string VendorCustomerContactId { get; set; }

        /// <summary>
        /// Fills the To Name node, which groups it with the To Address, City, State and Zip fields
        /// that follow.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To Name")]
        public string JobName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Description")]
        public string JobDescription { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y")]
        [VendorNode(@"To Address Line 1")]
        public string JobAddress1 { get; set; }

        /// <summary>
        /// The second address line is flagged required just like the first. A sender with no second
        /// line still has to supply some value for the flag to hold.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To Address Line 2")]
        public string JobAddress2 { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To City")]
        public string JobCity { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@"Y ")]
        [VendorRequired(@" ")]
        [VendorNode(@"To State")]
        public string JobState { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To Zip Code")]
        public string JobPostalCode { get; set; }

        #endregion
    }

    /// <summary>
    /// Result of an employee update, with per-position lists whose notes describe one
    /// comma-delimited value per position sent. All three lists are marked ResponseType.
    /// </summary>
    public class UpdateWorkOrderEmployeesResponse : BaseResponse
    {
        #region Properties

        [ResponseType]
        [ZalreRoComments(@"Comma Delimited for each VendorWoPosition sent in request")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Order Id")]
        public List<string> VendorEmployeeId { get; set; }

        [ResponseType]
        [ZalreRoComments(@"Comma Delimited for each VendorWoPosition sent in request")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Order Id")]
        public List<string> VendorWoPositionId { get; set; }

        /// <summary>
        /// Reported per position rather than as one message, so a reader can match each error to
        /// the position it concerns.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(@"Comma Delimited for each WoPosition sent in request")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Order Id")]
        public List<string> ErrorDescription { get; set; }

        #endregion
    }
   


    /// <summary>
    /// Result of a work order update, with one entry per position sent. Its shape matches
    /// UpdateWorkOrderEmployeesResponse except that WoPositionId stands in place of
    /// VendorEmployeeId.
    /// </summary>
    public class UpdateWorkOrderResponse : BaseResponse
    {
        #region Properties

        [ResponseType]
        [ZalreRoComments(@"Comma Delimited for each WoPosition sent in request")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Order Id")]
        public List<string> WoPositionId { get; set; }

        [ResponseType]
        [ZalreRoComments(@"Comma Delimited for each WoPosition sent in request")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Order Id")]
        public List<string> VendorWoPositionId { get; set; }

        [ResponseType]
        [ZalreRoComments(@"Comma Delimited for each WoPosition sent in request")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Order Id")]
        public List<string> ErrorDescription { get; set; }

        #endregion
    }
    /// <summary>
    /// Full set of work order fields for an update. It mixes single values that apply to the whole
    /// order with per-position lists, plus nested employee entries reused from the create flow.
    /// </summary>
    public class UpdateWorkOrderRequest : BaseRequest
    {
        #region Properties

        /// <summary>
        /// The only property with no attributes. As a bool it defaults to false, so a request is
        /// not a cancellation unless a caller sets it.
        /// </summary>
        public bool IsCancel { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Requesting Office")]
        public string VendorCorpLocCode { get; set; }

        /// <summary>
        /// Both this list and VendorWoPositionId are flagged required. The other per-position lists
        /// are described in terms of the positions sent here.
        /// </summary>
        [ZalreRoComments(@"Comma Delimited WoPositionID ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        public List<string> WoPositionId { get; set; }

        [ZalreRoComments(@"Comma Delimited VendorWoPositionID ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        public List<string> VendorWoPositionId { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Supervisor")]
        public string VendorCustomerContactId { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@"StartWorkDate & StartWorkTime ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Date And Time")]
        public string StartWorkDate { get; set; }

        [ZalreRoComments(@"")]
        [VendorComments(@"this represents the last date that the sessions should be
created for (the start date will be submitted as part of the attrib_list) – the
format should be “YYYYMMDD” and it must be in UTC based on the request
Start Time(so if the user is requesting from the Eastern Time Zone – which is 5
hours behind UTC time and they pick a start time of 9:00 PM with an end date of
7 / 25 / 2016 – then the end_date sent over should be 7 / 26 / 2016, as 9:00 PM
7 / 25 / 2016 in Eastern Time is actually 2:00 AM 7 / 26 / 2016 UTC)  ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"End Date")]
        public string EndWorkDate { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string StartWorkTime { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Duration")]
        public string WorkDuration { get; set; }

        /// <summary>
        /// One count per position. For example, two entries in WoPositionId come with two worker
        /// counts. The vendor note limits its meaning to bundled jobs.
        /// </summary>
        [ZalreRoComments(@"Comma delimited for each WoPositionID sent ")]
        [VendorComments(@"this is the number of workers that are
requested for the job offer(this is only pertinent for a job with bundled = true) ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Worker Count")]
        public List<string> WorkersRequested { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To Name")]
        public string JobName { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Job Description")]
        public string JobDescription { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<string> SafetyEquipments { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string WorkOrderNotes { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y")]
        [VendorNode(@"To Address Line 1")]
        public string JobAddress1 { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To Address Line 2")]
        public string JobAddress2 { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To City")]
        public string JobCity { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@"Y ")]
        [VendorRequired(@" ")]
        [VendorNode(@"To State")]
        public string JobState { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"To Zip Code")]
        public string JobPostalCode { get; set; }

        /// <summary>
        /// A single ranking value for the whole order, not a list per position.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Worker Rank")]
        public string WorkerRankingId { get; set; }

        /// <summary>
        /// Flagged required, unlike CredentialsList and PositionPayRate, which are optional
        /// per-position lists.
        /// </summary>
        [ZalreRoComments(@"Comma delimited Job Position Id ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Position")]
        public List<string> JobPositionId { get; set; }

        [ZalreRoComments(@"Id(s) seperated by Comma ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"Credentials")]
        public List<string> CredentialsList { get; set; }

        [ZalreRoComments(@"Comma delimited for each WoPosition Sent ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<string> PositionPayRate { get; set; }

        /// <summary>
        /// The lf_ labelled properties are separate strings from JobAddress1 and StartWorkTime.
        /// Nothing in this class keeps them in step with those fields.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"lf_approx_job_site ")]
        public string JobSiteMinimumAddress { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"lf_job_start_time ")]
        public string JobStartTime { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"lf_work_order_id ")]
        public string WorkOrderNo { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"WorkOrderNotesMaxLength ")]
        public string WorkOrderNotesMaxLength { get; set; }

        /// <summary>
        /// A single-string type id, unvalidated, like the other string properties here.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"request_session_type ")]
        public string RequestSessionTypeId { get; set; }

        /// <summary>
        /// VendorCorpCode and LocationPhoneNo carry a single-space node label and no required flag.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@" ")]
        public string VendorCorpCode { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@" ")]
        public string LocationPhoneNo { get; set; }

        /// <summary>
        /// Reuses CreateWorkOrderEmployeeRequest for each employee entry, so a change to that type
        /// also changes what an update carries.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<CreateWorkOrderEmployeeRequest> UpdateWorkOrderEmployeeRequest { get; set; }

        #endregion
    }

    /// <summary>
    /// Builds on WorkOrderRequest, adding a required list of vendor position ids and optional
    /// employee entries.
    /// </summary>
    public class ReassignWorkOrderRequest : WorkOrderRequest
    {
        #region Properties

        [ZalreRoComments(@" VendorWoPositionId (comma delimited) ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"ATS Job ID")]
        public List<string> VendorWoPositionId { get; set; }

        /// <summary>
        /// Same element type as the update request's employee list, so both flows share one
        /// employee shape.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<CreateWorkOrderEmployeeRequest> ReassignWorkOrderEmployeeRequest { get; set; }

        #endregion
    }

    /// <summary>
    /// Adds nothing, so reassign results have exactly the shape of CreateWorkOrderResponse.
    /// </summary>
    public class ReassignWorkOrderResponse : CreateWorkOrderResponse
    {}

    /// <summary>
    /// Adds nothing, so removing interested employees uses the same fields as declining them. Any
    /// property added to DeclineInterestedEmployeesRequest appears here too.
    /// </summary>
    public class RemoveInterestedEmployeesRequest : DeclineInterestedEmployeesRequest
    {}

    /// <summary>
    /// Request naming interested employees to decline, by position, with an optional date and time.
    /// </summary>
    public class DeclineInterestedEmployeesRequest : BaseRequest
    {
        #region Properties
        /// <summary>
        /// In the example text, position ids and employee entries share one flat list, so the order
        /// of elements carries meaning and a consumer must read it in sequence.
        /// </summary>
        [ZalreRoComments(@"Comma deliminated list of WorkOrderPositionId's and VendorEmployeeId's (example list 12-13-123,3454#7864,3454#7865,3454#7866,12-13-124,3454#7867,3454#7868,3454#7869) ")]
        [VendorComments(@"")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<string> VendorEmployeeId { get; set; }
        /// <summary>
        /// WorkOrderDate and WorkOrderTime are plain strings with empty notes and no required flag.
        /// </summary>
        [ZalreRoComments(@"")]
        [VendorComments(@"")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string WorkOrderDate { get; set; }

        [ZalreRoComments(@"")]
        [VendorComments(@"")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string WorkOrderTime { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds nothing, so remove results match decline results.
    /// </summary>
    public class RemoveInterestedEmployeesResponse : DeclineInterestedEmployeesResponse
    { }

    public class DeclineInterestedEmployeesResponse : BaseResponse
    {
        /// <summary>
        /// Lists only the positions that succeeded, so a position missing from it was not changed.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(@"List of successful Work Order Position Ids that had employees removed.")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public List<string> WoPositionId { get; set; }
    }

    /// <summary>
    /// Request for shift details of positions. It can select by vendor ids, by customer ids or by a
    /// date range, and it can be narrowed to one employee.
    /// </summary>
    public class GetWoPositionBreakShiftDetailsRequest : BaseRequest
    {
        #region Properties

        [ZalreRoComments(@"# Concatenated variable ")]
        [VendorComments(@"OPTIONAL - this is the internal ID of the job this order will be associated to. ")]
        [VendorRequired(@" ")]
        [VendorNode(@"job_id")]
        public List<string> VendorWoPositionId { get; set; }

        /// <summary>
        /// The single-position rule when EmployeeId is filled lives only in the note. The class has
        /// no check, so the code that builds or reads the request must keep it.
        /// </summary>
        [ZalreRoComments(@"Comma Delimited
Note: If EmployeeId node is filled in then this node must have only one job position id ")]
        [VendorComments(@"OPTIONAL - this is the external (customer’s internally used ID) order ID.  If this is sent it will take priority over job_id + job_instance ")]
        [VendorRequired(@" ")]
        [VendorNode(@"ext_order_id")]
        public List<string> WoPositionId { get; set; }

        /// <summary>
        /// WorkStartDate and WorkEndDate form a range that includes both ends, per the notes. Both
        /// are unvalidated strings expected in UTC.
        /// </summary>
        [ZalreRoComments(@" ")]
        [VendorComments(@"OPTIONAL - This is used only if NO request_id is sent and is REQUIRED when NO request_id is sent.  It is used to get all shifts for the job order that were scheduled to start on or after this date. The format should be “YYYYMMDD” and it must be in UTC. ")]
        [VendorRequired(@" ")]
        [VendorNode(@"start_date")]
        public string WorkStartDate { get; set; }

        [ZalreRoComments(@" ")]
        [VendorComments(@"OPTIONAL - This is used only if NO request_id is sent and is REQUIRED when NO request_id is sent.  It is used to get all shifts for the job order that were scheduled to start on or before this date. The format should be “YYYYMMDD” and it must be in UTC. ")]
        [VendorRequired(@" ")]
        [VendorNode(@"end_date")]
        public string WorkEndDate { get; set; }

        /// <summary>
        /// Noted as mandatory, yet neither ZalreRoComments nor the NorsaVexRequiredType marker
        /// flags it as required.
        /// </summary>
        [ZalreRoComments(@"Mandatory ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// A single string here, unlike the list-valued VendorEmployeeId on the other requests in
        /// this namespace.
        /// </summary>
        [ZalreRoComments(@"Mandatory ")]
        [VendorComments(@" ")]
        [VendorRequired(@" ")]
        [VendorNode(@"")]
        public string VendorEmployeeId { get; set; }


        #endregion
    }

    /// <summary>
    /// Request for one employee's shift details. All five of its properties carry both
    /// VendorRequired Y and NorsaVexRequiredType.
    /// </summary>
    public class GetWoEmployeeShiftDetailsRequest : BaseRequest
    {
        #region Properties

        [ZalreRoComments(@"WorkOrderPositionId's and VendorEmployeeId(example 12-13-123,3454#7864)  ")]
        [VendorComments(@"")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        [NorsaVexRequiredType]
        public List<string> VendorEmployeeId { get; set; }

        [ZalreRoComments(@"VendorWoPositionId multi node  ")]
        [VendorComments(@"")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        [NorsaVexRequiredType]
        public List<string> VendorWoPositionId { get; set; }

        /// <summary>
        /// Several dates share the single ShiftStartTime and ShiftDuration below. Shifts with
        /// different times per date cannot be expressed in one request.
        /// </summary>
        [ZalreRoComments(@"List of work dates")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        [NorsaVexRequiredType]
        public List<string> ShiftDate { get; set; }

        [ZalreRoComments(@"Start Time for the shift")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"")]
        [NorsaVexRequiredType]
        public string ShiftStartTime { get; set; }

        /// <summary>
        /// A string like WorkDuration elsewhere, with no unit or format fixed by this class.
        /// </summary>
        [ZalreRoComments(@"Shift Duration ")]
        [VendorComments(@" ")]
        [VendorRequired(@"Y ")]
        [VendorNode(@"Duration")]
        [NorsaVexRequiredType]
        public string ShiftDuration { get; set; }

        #endregion
    }
}
