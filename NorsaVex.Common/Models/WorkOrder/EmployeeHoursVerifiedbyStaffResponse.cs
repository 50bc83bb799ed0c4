/*
 * Reply to the verified hours request, adding a single request id string to the base response
 * fields.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class EmployeeHoursVerifiedbyStaffResponse : BaseResponse
    {
        #region Public Properties
        
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string RequestId { get; set; }

        #endregion
    
    }
}
