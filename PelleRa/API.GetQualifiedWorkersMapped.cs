/*
 * Builds a qualified-workers request from caller input and sends it with GetQualifiedWorkers, but
 * first checks the job order attribute mappings against the talent realm attribute list. If that
 * check reports unmapped attributes, it returns a response carrying only an exception, and no
 * request is sent. Otherwise it copies top-level input values onto the request. It then rebuilds
 * the attribute list by reflecting over the input's attribute properties and resolving each one
 * through GetProfileInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft;
using Newtonsoft.Json.Linq;
using System.Dynamic;
using System.Reflection;
using RestAPI.Models;
using PelleRa.Models;
using PelleRa.Models.QualifiedWorkers;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data;
using System.Data.SqlClient;
using AWS_SQS;
using System.Net.Mail;
using RestAPI;


namespace PelleRa
{
    public partial class API
    {
        #region QualifiedWorkers
        public DeserializedWebResponse<QualifiedWorkersResponse> GetQualifiedWorkersMapped(string token, GetAttributeListResponse attributeList, QualifiedWorkersInput input)
        {
            var qWorkerRequest = new QualifiedWorkersRequest();

            // A non-blank result names the attributes with no mapping, so the request cannot be
            // built.
            var missingAttributesRequest = CheckMappedAttributes(typeof(ServiceRequestJobOrderRealm), GetAttributeListRequest.Realm.talent, attributeList);
            if (!string.IsNullOrWhiteSpace(missingAttributesRequest))
            {
                // Callers must check LastException, because this response holds no result data.
                return new DeserializedWebResponse<QualifiedWorkersResponse>() { LastException = new Exception("Attributes not mapped: " + missingAttributesRequest) };
            }
            qWorkerRequest = CopyPropertyValues(qWorkerRequest, input);
            // The list is replaced after the top-level copy, so the request always carries a
            // non-null list, and it stays empty when input has no attributes.
            qWorkerRequest.attrib_list = new List<CreateJobOrderRequest.Attrib_list>();
            if (input?.attrib_list != null)
            {
                foreach (PropertyInfo propInfo in input?.attrib_list?.GetType().GetProperties())
                {
                    // Null properties and names listed in NorsaVexAttributesMissing are skipped
                    // and never reach the request.
                    if (propInfo.GetValue(input?.attrib_list, null) != null && !NorsaVexAttributesMissing.Contains(propInfo.Name)) //If value was provided and LFConenct Nuget Package has a refrence
                    {
                        var attributeInfo = GetProfileInfo(input?.attrib_list, propInfo, attributeList);
                        var mappedAttributeField = new CreateJobOrderRequest.Attrib_list();
                        mappedAttributeField = CopyPropertyValues(mappedAttributeField, attributeInfo);
                        //Null Fields
                        if (attributeInfo.value_location != null)
                        {
                            // The nested objects are created only when the resolved attribute has
                            // them.
                            mappedAttributeField.value_location = new CreateJobOrderRequest.Attrib_list.Value_location();
                            mappedAttributeField.value_location = CopyPropertyValues(mappedAttributeField.value_location, attributeInfo.value_location);
                        }
                        if (attributeInfo.value_place != null)
                        {
                            mappedAttributeField.value_place = new CreateJobOrderRequest.Attrib_list.Value_place();
                            mappedAttributeField.value_place = CopyPropertyValues(mappedAttributeField.value_place, attributeInfo.value_place);
                        }
                        // An int[] such as {3, 7} becomes two entries, with choice_id 3 and
                        // choice_id 7. A null value leaves the list null.
                        mappedAttributeField.value_multi_list = ((int[])attributeInfo.value_multi_list)?.Select(x => new CreateJobOrderRequest.Attrib_list.Value_multi_list() { choice_id = x }).ToList();
                        qWorkerRequest.attrib_list.Add(mappedAttributeField);
                    }
                }
            }
            return GetQualifiedWorkers(token, qWorkerRequest);
        }
        #endregion

    }
}
