/*
 * Result of creating a work order: three separate string lists for internal position ids, vendor
 * position ids and error descriptions. The class does not keep their lengths or orders in step;
 * that depends on whoever fills them.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class CreateWorkOrderResponse : BaseResponse
    {
        [ResponseType]
        [ZalreRoComments("Comma Delimited for each WoPosition sent in request")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job Order Id")]
        public List<string>WoPositionId { get; set; }

        [ResponseType]
        [ZalreRoComments("Comma Delimited for each WoPosition sent in request")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job Order Id")]
        public List<string> VendorWoPositionId { get; set; }

        [ResponseType]
        [ZalreRoComments("Comma Delimited for each WoPosition sent in request")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("Job Order Id")]
        public List<string> ErrorDescription { get; set; }
    }
}
