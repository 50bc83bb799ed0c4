/*
 * Models the answer to a position employee lookup: one WoPositionId and a list of Request entries,
 * one per service request. Each entry holds its status, type and cancel reason, its check-in,
 * completion and approval details, and the vendor ids of the contact and the employee. Every
 * value, including each date and time, is a separate string, so nothing here joins or parses them.
 */
using System;
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class GetWoPositionEmployeesResponse : BaseResponse
    {
        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string WoPositionId { get; set; }

        /// <summary>
        /// Not initialised, so it stays null rather than an empty list until assigned, and code
        /// reading it has to allow for both.
        /// </summary>
        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public List<Request> RequestList { get; set; }		
     
	}

    /// <summary>
    /// A top-level type in the WorkOrder namespace despite its general name, so any other Request
    /// type in scope must be told apart by namespace.
    /// </summary>
    public class Request
    {
        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string RequestId { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string Status { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string Type { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CancelReason { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string ServiceCheckIn { get; set; }

        /// <summary>
        /// Date and time of each event are split into two strings, as are checkout and approval, so
        /// a full timestamp must be put back together from both halves.
        /// </summary>
        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CheckinDate { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CheckinTime { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string ServiceComplete { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CheckoutDate { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CheckoutTime { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string CustomerContactApproved { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string ApprovedDate { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string ApprovedTime { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string VendorCustomerContactId { get; set; }

        [ResponseType, ZalreRoComments(" "), VendorComments(" "), VendorRequired(" "), VendorNode("")]
        public string VendorEmployeeId { get; set; }        
    }
}
