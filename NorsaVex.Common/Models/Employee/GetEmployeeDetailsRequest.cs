/*
 * Request naming one employee by VendorEmployeeId, documented as UserId#ProviderId, and by
 * ExtEmployeeId.
 */
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Employee
{
    public class GetEmployeeDetailsRequest : BaseRequest
    {
        /// <summary>
        /// UserId#ProviderId
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorEmployeeId { get; set; }
        /// <summary>
        /// Unlike VendorEmployeeId, this property carries no attributes.
        /// </summary>
        public string ExtEmployeeId { get; set; }
    }
}
