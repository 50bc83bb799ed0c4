/*
 * Request for add_enterprise/ carrying the enterprise name, email and support contacts, time zone,
 * check-in settings, and optional external customer and branch ids. The response extends
 * BaseResponse with enterprise_id.
 */
using System;
using PelleRa.Models.Common;

namespace PelleRa.Models.CreateEnterprise
{
    public class CreateEnterpriseRequest
    {
        public const string endpoint = "add_enterprise/";
        public string name { get; set; }
        public string return_email { get; set; }
        public string contact_email { get; set; }
        public string bcc_email { get; set; }
        public string support_email { get; set; }
        public string support_phone { get; set; }
        public string time_zone { get; set; }
        public Boolean? zero_staff_pricing { get; set; }
        public Int32? pellera_checkin { get; set; }
        public Int32? peoplenet_checkin { get; set; }
        public string ext_customer_id { get; set; }
        public Int32? branch_id { get; set; }
        public string ext_branch_id { get; set; }
    }

    public class CreateEnterpriseResponse : BaseResponse
    {
        /// <summary>
        /// Non-nullable, so this reads 0 if it is never set.
        /// </summary>
        public Int32 enterprise_id { get; set; }
    }
}
