/*
 * Builds a check-out request from the caller's input and sends it through CheckOut, unless
 * attributeList leaves attributes of the checked realm unmapped. Each set profile attribute is
 * read by reflection, resolved through GetProfileInfo and copied into a Profile_info entry.
 */
using RestAPI;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using PelleRa.Models;

namespace PelleRa
{
    public partial class API
    {
        public DeserializedWebResponse<Models.GetSessions.CheckOutResponse> CheckOutMapped(string token, GetAttributeListResponse attributeList, Models.CheckOut.CheckOutInput input)
        {
            var request =     new Models.GetSessions.CheckOutRequest();
            // A non-blank result names the unmapped attributes, and the method then returns an
            // error response before any request is built from input or sent.
            string notMapped = CheckMappedAttributes(typeof(Models.WorkerReviewofRequesterRealm), GetAttributeListRequest.Realm.workflow_49, attributeList);
            if (!String.IsNullOrWhiteSpace(notMapped))
            {
                return new DeserializedWebResponse<Models.GetSessions.CheckOutResponse> { LastException = new Exception("Attributes not mapped: " + notMapped) };
            }
            request = CopyPropertyValues<Models.GetSessions.CheckOutRequest>(request, input);
            // A fresh list is assigned after the copy, so its entries come only from the loop
            // below.
            request.attrib_list = new List<AddWorkerRequest.Profile_info>();
            // If input or its profile_attributes is null, the empty array skips the loop and the
            // request is sent with an empty attrib_list.
            foreach (var property in input?.profile_attributes?.GetType().GetProperties() ?? new System.Reflection.PropertyInfo[] { })
            {
                // Skips unset attributes and names listed in NorsaVexAttributesMissing.
                if (property.GetValue(input?.profile_attributes, null) != null && !NorsaVexAttributesMissing.Contains(property.Name))
                {
                    dynamic profileAttribute = GetProfileInfo(input?.profile_attributes, property, attributeList);
                    var newInfo = new AddWorkerRequest.Profile_info();
                    newInfo = CopyPropertyValues(newInfo, profileAttribute);
                    // The nested location and place objects are copied into their own request
                    // types, and only when they are present.
                    if (profileAttribute.value_location != null)
                    {
                        newInfo.value_location = CopyPropertyValues(new AddWorkerRequest.Profile_info.Value_location(), profileAttribute.value_location);
                    }if (profileAttribute.value_place != null)
                    {
                        newInfo.value_place = CopyPropertyValues(new AddWorkerRequest.Profile_info.Value_place(), profileAttribute.value_place);
                    }
                    // Each int choice becomes one entry with that choice_id, so {3, 7} gives two
                    // entries; a null array leaves value_multi_list null.
                    newInfo.value_multi_list = ((int[])profileAttribute.value_multi_list)?.Select(x => new AddWorkerRequest.Profile_info.Value_multi_list { choice_id = x }).ToList();
                    request.attrib_list.Add(newInfo);
                }
            }
            return CheckOut(token, request);
        }
    }
}
