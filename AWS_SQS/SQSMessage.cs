/*
 * Defines the event payload parsed from a message body and the flattened message that SQSClient
 * returns. PelleRaEventDetails holds the snake_case fields that SQSClient reads after parsing a
 * body, and the mapped properties that it fills from them. SQSMessage inherits both and adds the
 * SQS identifiers. The description attributes record the source field names and notes; none of the
 * shown code reads them.
 */
using RestAPI.Utility;
using System.Linq;

namespace AWS_SQS
{
    /// <summary>
    /// On a returned message the mapped properties are filled, but of the snake_case fields only
    /// mkt_id and job_orders are set; the rest stay null.
    /// </summary>
    public class SQSMessage : PelleRaEventDetails
    {

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("MessageID")]
        public string MessageID { get; set; }

        /// <summary>
        /// The raw body text, kept next to the parsed fields; empty when SQS returned no body.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Body")]
        public string Body { get; set; }

        /// <summary>
        /// Pass this value to DeleteSQSMessage to remove the message from the queue.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("ReceiptHandle")]
        public string ReceiptHandle { get; set; }


    }

    /// <summary>
    /// One element of job_orders; SQSClient copies the array reference without reading its
    /// elements.
    /// </summary>
    public class PelleRaJobOrder
    {
        [ResponseType()]
        public string ext_order_id { get; set; }

        [ResponseType()]
        public PelleRaRepeat_Data repeat_data { get; set; }

    }

    /// <summary>
    /// repeat_order and worker_cnt are non-nullable, so a missing value can't be told apart from
    /// false or 0.
    /// </summary>
    public class PelleRaRepeat_Data
    {
        [ResponseType()]
        public string date { get; set; }

        [ResponseType()]
        public string comment { get; set; }

        [ResponseType()]
        public bool repeat_order { get; set; }

        [ResponseType()]
        public int worker_cnt { get; set; }

        [ResponseType()]
        public string time { get; set; }
    }

    public class PelleRaEventDetails
    {
        /// <summary>
        /// VendorNode names the payload field a mapped property comes from; here SQSClient copies
        /// ent_id into VendorCustomerNo.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("ent_id")] 
        public string VendorCustomerNo { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("Worker Profile Update = 5\r\nOrder Committed by Worker = 10\r\nOrder Assigned to Worker = 12\r\nAssignement Cancelled = 13\r\nShift Start(Worker Clock In) = 14\r\nShift Break Start(Worker Clock Out for Break) = 15\r\nShift Break End(Worker Clock In from Break) = 16\r\nShift Complete = 17\r\nShift Verified = 18\r\n")]

        [VendorRequired(" ")]
        [VendorNode("branch_id")] 
        public string VendorCorpLocCode { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("event_type")] 
        public string EventTypeId { get; set; }

        /// <summary>
        /// SQSClient fills this from event_datetime, converted to Eastern time and written
        /// year-first on a 24-hour clock.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("mm/dd/yyyy hh:mm:ss AM/PM")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("event_datetime")]
        public string EventDateTime { get; set; }

        /// <summary>
        /// Built from job_id and job_instance joined by '#', not from job_id alone.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("job_id#job_instance")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("job_id")]
        public string VendorWoPositionId { get; set; }

        [ResponseType]
        [ZalreRoComments("ZalreRo Work Order Position ID")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("ext_order_id")]
        public string ZalreRoWoPositionId { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("provider_id")]
        public string VendorEmployeeId { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("request_id")]
        public string ShiftRequestId { get; set; }

        /// <summary>
        /// The cancel codes are kept as text, not parsed to numbers.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments("Cancel By Admin = 1\r\nCancel By Requester = 4\r\nCancel By Provider = 5\r\n")]
        [VendorRequired(" ")]
        [VendorNode("cancel_type")]
        public string CancelTypeId { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("cancel_user_id")]
        public string CancelUserId { get; set; }

        /// <summary>
        /// Copied to SQSMessage without conversion; it stays null when the body was blank.
        /// </summary>
        [ResponseType]
        public PelleRaJobOrder[] job_orders { get; set; }

        /// <summary>
        /// mkt_id is the only scalar raw field that SQSClient copies under its own name.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string mkt_id { get; set; }

        /// <summary>
        /// From here on, the fields hold the raw values that SQSClient reads after parsing a body.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ent_id { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ext_order_id { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string branch_id { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string event_type { get; set; }

        /// <summary>
        /// Parsed with the server's current culture before conversion, so its text format matters.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string event_datetime { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string job_id { get; set; }

        /// <summary>
        /// Only used when job_id is not blank; a null job_instance gives a value ending in '#'.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string job_instance { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string provider_id { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string request_id { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string cancel_type { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string canceler_user_id { get; set; }
    }
}
