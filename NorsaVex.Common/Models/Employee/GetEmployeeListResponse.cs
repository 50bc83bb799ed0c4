/*
 * Response listing employees as Provider objects, with TotalCount and ProviderTotal held as
 * strings, so they must be parsed before any arithmetic.
 */
using System.Collections.Generic;
using NorsaVex.Common.Models.Common;

namespace NorsaVex.Common.Models.Employee
{
    public class GetEmployeeListResponse:BaseResponse
    {
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string TotalCount { get; set; }

        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public string ProviderTotal { get; set; }

        /// <summary>
        /// Null until assigned, so an absent list is distinct from an empty one.
        /// </summary>
        [ResponseType]
        [ZalreRoComments(" ")]
        [VendorComments(" ")]
        [VendorRequired(" ")]
        [VendorNode("")]
        public List<Provider> EmployeeList { get; set; }
    }
}
