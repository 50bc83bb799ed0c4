/*
 * Extends SyncEmployeeResponse with an EmployeeId. The two-argument constructor copies, by
 * reflection, each writable property of this type from the readable property of the same name on
 * the given response.
 */
using System;
using System.Reflection;
using NorsaVex.Common.Models.Employee;
using NorsaVex.Common.Models.SyncEmployee;

namespace PelleRa.Models.Common
{
    public class SyncEmployeeExcelResponse: SyncEmployeeResponse
    {
        public string EmployeeId { get; set; }

        public SyncEmployeeExcelResponse(string employeeId, SyncEmployeeResponse response)
        {
            // Set before CopyData, so a source whose runtime type has a readable EmployeeId would
            // replace it.
            EmployeeId = employeeId;
            CopyData(response);
        }

        public SyncEmployeeExcelResponse()
        {
            EmployeeId = "";
        }

        /// <summary>
        /// Names with no match on the source are skipped. Matched values are copied by assignment,
        /// so reference types are shared, not cloned.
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
