/*
 * Holds repeat work order values as text: the order number, a repeat indicator, and the comment,
 * date, time and worker count. Their VendorNode names, repeat_order, comment, date, time and
 * worker_cnt, match the ones used on the shift details Request type. Since every field is a
 * string, the consumer must validate the formats described in the notes.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;

    public class ParseRepeatWoResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string WorkOrderNo { get; set; }

        /// <summary>
        /// RepeatWo maps to the vendor node repeat_order. As a string, it accepts any text, and the
        /// type does not restrict its value.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("This will only have a value for the first returned request in the list ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("repeat_order")]
        public string RepeatWo { get; set; }

        [ResponseType]
        [ZalreRoComments("This will only have a value for the first returned request in the list ")]
        [VendorComments("String - OPTIONAL - Any comments entered by the user")]
        [VendorRequired(" ")]
        [VendorNode("comment")]
        public string RepeatWoComment { get; set; }

        /// <summary>
        /// Date and time arrive separately, both in UTC. Convert them as one value, because 22:00
        /// UTC is already 01:00 the next day at UTC+3.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("This will only have a value for the first returned request in the list ")]
        [VendorComments("String - OPTIONAL - If the order is to be repeated this is the date of the order in UTC in the format of YYYY-MM-DD")]
        [VendorRequired(" ")]
        [VendorNode("date")]
        public string RepeatWoDate { get; set; }

        [ResponseType]
        [ZalreRoComments(" This will only have a value for the first returned request in the list")]
        [VendorComments("String - OPTIONAL - If the order is to be repeated this is the time of the order in UTC in the format of HH24:MM")]
        [VendorRequired(" ")]
        [VendorNode("time")]
        public string RepeatWoTime { get; set; }

        /// <summary>
        /// The vendor calls this count an integer, but it is a string here, so a value such as "3"
        /// needs parsing. It may also be empty, because the note marks it optional.
        /// </summary>
        [ResponseType]
        [ZalreRoComments("This will only have a value for the first returned request in the list ")]
        [VendorComments("Integer - OPTIONAL - If the order is to be repeated this is the number of workers requested")]
        [VendorRequired(" ")]
        [VendorNode("worker_cnt")]
        public string RepeatWoWorkersRequested { get; set; }
    }
}
