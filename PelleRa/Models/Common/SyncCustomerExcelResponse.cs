/*
 * Extends SyncCustomerResponse with a CustomerNo. The two-argument constructor copies each
 * writable property of this type from a same-named readable property on the given response,
 * matched by name through reflection.
 */
using System;
using System.Reflection;
using NorsaVex.Common.Models.CustomerContact;
using NorsaVex.Common.Models.Customer;

namespace PelleRa.Models.Common
{
    public class SyncCustomerExcelResponse : SyncCustomerResponse
    {
        public string CustomerNo { get; set; }

        public SyncCustomerExcelResponse(string customerNo, SyncCustomerResponse response)
        {
            // Assigned first, so a source whose runtime type exposes a readable CustomerNo would
            // overwrite it during CopyData.
            CustomerNo = customerNo;
            CopyData(response);
        }

        public SyncCustomerExcelResponse()
        {
            CustomerNo = "";
        }

        /// <summary>
        /// Property values are assigned directly, so reference-typed members stay shared with the
        /// source. A null source throws at source.GetType().
        /// </summary>
        private void CopyData<T>(T source)
        {
            Type type = source.GetType();
            PropertyInfo[] propInfos = GetType().GetProperties();
            foreach (var prop in propInfos)
            {
                if (prop.CanWrite)
                {
                    PropertyInfo info = type.GetProperty(prop.Name);
                    if (info != null && info.CanRead)
                    {
                        prop.SetValue(this, info.GetValue(source, null), null);
                    }
                }
            }
        }
    }
}
