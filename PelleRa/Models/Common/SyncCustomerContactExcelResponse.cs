/*
 * Extends SyncCustomerContactResponse with a CustomerContactId. The two-argument constructor fills
 * every other writable property by reflection, copying from the same-named readable property on
 * the given response.
 */
using System;
using System.Reflection;
using NorsaVex.Common.Models.CustomerContact;

namespace PelleRa.Models.Common
{
    public class SyncCustomerContactExcelResponse: SyncCustomerContactResponse
    {
        public string CustomerContactId { get; set; }

        public SyncCustomerContactExcelResponse(string customerContactId, SyncCustomerContactResponse response)
        {
            // Set before CopyData, so if the source's runtime type has a readable
            // CustomerContactId, the copy overwrites this value.
            CustomerContactId = customerContactId;
            CopyData(response);
        }

        public SyncCustomerContactExcelResponse()
        {
            CustomerContactId = "";
        }

        /// <summary>
        /// Copies are shallow: reference-typed values end up shared with the source. A null source
        /// throws at GetType.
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
