/*
 * Builds a job-assignment change request from typed input and sends it, but only after confirming
 * that the job-order realm's attributes are mapped in the supplied attribute list. If any are
 * unmapped, a response carrying only an exception is returned and nothing is sent. Otherwise the
 * top-level values are copied onto the request. Each non-null property of the input's attribute
 * object is resolved through GetProfileInfo and turned into an add/change attribute entry before
 * ChangeJobAssignment is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Newtonsoft.Json;
using TimeZoneConverter;
namespace PelleRa
{
    public partial class API
    {
        public RestAPI.Models.DeserializedWebResponse<Models.ChangeJobAssignmentResponse> ChangeJobAssignmentMapped(string token, RestAPI.Models.GetAttributeListResponse attributeList, Models.ChangeJobAssignment.ChangeJobAssignmentInput input)
        {
            Models.ChangeJobAssignmentRequest request = new Models.ChangeJobAssignmentRequest();
            // A non-blank result names the unmapped attributes and stops the call here.
            string missingMappedAttributes = CheckMappedAttributes(typeof(Models.ServiceRequestJobOrderRealm), RestAPI.Models.GetAttributeListRequest.Realm.JobOrder, attributeList);
            if (!string.IsNullOrWhiteSpace(missingMappedAttributes))
            {
                return new RestAPI.Models.DeserializedWebResponse<Models.ChangeJobAssignmentResponse>
                {
                    LastException = new Exception("Attributes not mapped: " + missingMappedAttributes)
                };
            }

            request = CopyPropertyValues(request, input);

            // A fresh list is assigned here, so only the entries built in the loop below are sent.
            request.attrib_list = new List<Models.CreateJobOrderRequest.Attrib_list>();
            // A null input or attribute object yields an empty array, so the request goes out with
            // an empty attribute list.
            foreach (var props in input?.attrib_list?.GetType().GetProperties() ?? new PropertyInfo[] { })
            {
                var val = props.GetValue(input?.attrib_list, null);
                // Null-valued properties and names listed in NorsaVexAttributesMissing are
                // skipped, so they produce no request entry.
                if (val != null && !API.NorsaVexAttributesMissing.Contains(props.Name))
                {
                    // The profile is dynamic, so its members below are resolved at runtime.
                    dynamic profile = GetProfileInfo(input?.attrib_list, props, attributeList);
                    Models.CreateJobOrderRequest.Attrib_list attrib_List = new Models.CreateJobOrderRequest.Attrib_list();
                    attrib_List = CopyPropertyValues(attrib_List, profile);
                    attrib_List.action = (int)Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Action.AddChange;
                    // Nested location and place values are copied only when the profile has them.
                    if (profile.value_location != null)
                    {
                        attrib_List.value_location = new Models.CreateJobOrderRequest.Attrib_list.Value_location();
                        attrib_List.value_location = CopyPropertyValues(attrib_List.value_location, profile.value_location);
                    }
                    if (profile.value_place != null)
                    {
                        attrib_List.value_place = new Models.CreateJobOrderRequest.Attrib_list.Value_place();
                        attrib_List.value_place = CopyPropertyValues(attrib_List.value_place, profile.value_place);
                    }
                    // Each integer becomes one choice entry, so [3, 7] gives two entries; a null
                    // array leaves the list null.
                    attrib_List.value_multi_list = ((int[])profile.value_multi_list)?.Select(x => new Models.CreateJobOrderRequest.Attrib_list.Value_multi_list
                    {
                        choice_id = x
                    }).ToList();

                    request.attrib_list.Add(attrib_List);
                }
            }

            return this.ChangeJobAssignment(token, request);
        }
    }
}
