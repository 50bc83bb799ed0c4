/*
 * Describes one employee to attach to a work order position. It carries both internal and
 * vendor-side identifiers for the position, the work order employee, the employee, the job
 * position and the credential. Unlike the other request models it does not derive from
 * BaseRequest, so it carries none of the base request fields.
 */
using System.Linq;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.WorkOrder
{
    public class CreateWorkOrderEmployeeRequest
    {
        #region Public Properties

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string WoPositionId { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string WOEmployeeId { get; set; }

        /// <summary>
        /// The vendor work order employee id sits beside the internal WOEmployeeId, and neither is
        /// filled from the other here.
        /// </summary>
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorWOEmployeeId { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string EmployeeId { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorEmployeeId { get; set; }


        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorJobPositionId { get; set; }

        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string VendorCredentialId { get; set; }

        /// <summary>
        /// The Y or N flags are free strings, and no check here rejects other values such as
        /// lower-case or empty text.
        /// </summary>
        [ZalreRoComments("Y or N ")]        
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string NotifyEmployee { get; set; }

        /// <summary>
        /// Assign employee on a work order
        /// </summary>
        [ZalreRoComments("Y or N ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string Assigned{ get; set; }

        /// <summary>
        /// Payrate that is different from Work Order
        /// </summary>
        [ZalreRoComments("Payrate that is different from Work Order")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string EmployeePayRate { get; set; }

        


        #endregion
    }
}
