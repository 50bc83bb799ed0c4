/*
 * Sends a worker profile update only after CheckMappedAttributes finds every worker-realm
 * attribute mapped in attributeList. Top-level input fields go onto the request through
 * CopyPropertyValues. Each non-null property of profile_attributes becomes one profile_info entry
 * via GetProfileInfo, and the finished request goes to UpdateUserProfile.
 */
using RestAPI;
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelleRa.Models;

namespace PelleRa
{
    public partial class API
    {
        #region Worker APIs
        public DeserializedWebResponse<UpdateUserProfileResponse> UpdateWorkerCredentialsMapped(string token, GetAttributeListResponse attributeList, UpdateWorkerInput input)
        {
            var requestBody = new UpdateUserProfileRequest();

            string missingFields = CheckMappedAttributes(typeof(WorkerRegistrationRealm), GetAttributeListRequest.Realm.worker, attributeList);

            // Any unmapped attribute stops the update before a request is sent, and the caller
            // sees the names only through LastException.
            if (!String.IsNullOrWhiteSpace(missingFields))
                return new DeserializedWebResponse<UpdateUserProfileResponse> { LastException = new Exception($"Attributes not mapped: {missingFields}") };

            requestBody = CopyPropertyValues(requestBody, input);
            // Starting from an empty list means profile_info holds only the entries built in the
            // loop below.
            requestBody.profile_info = new List<UpdateUserProfileRequest.Profile_info>();

            // A null input or null profile_attributes gives an empty property array, so the update
            // is sent with no profile entries.
            foreach (PropertyInfo prop in input?.profile_attributes?.GetType().GetProperties() ?? new PropertyInfo[] { })
            {
                // Null fields and names listed in NorsaVexAttributesMissing are skipped, so they
                // never reach the platform.
                if (prop.GetValue(input?.profile_attributes, null) != null && !NorsaVexAttributesMissing.Contains(prop.Name))
                {
                    var entry = GetProfileInfo(input?.profile_attributes, prop, attributeList);

                    UpdateUserProfileRequest.Profile_info item = new UpdateUserProfileRequest.Profile_info();
                    item = CopyPropertyValues(item, entry);
                    // Location and place are filled into new request objects through
                    // CopyPropertyValues, and stay null when the entry has none.
                    if (entry.value_location != null)
                    {
                        item.value_location = new UpdateUserProfileRequest.Profile_info.Value_location();
                        item.value_location = CopyPropertyValues(item.value_location, entry.value_location);
                    }
                    if (entry.value_place != null)
                    {
                        item.value_place = new UpdateUserProfileRequest.Profile_info.Value_place();
                        item.value_place = CopyPropertyValues(item.value_place, entry.value_place);
                    }
                    // The cast needs value_multi_list to be null or an int[]; {3, 7} becomes two
                    // items with choice_id 3 and 7, while null leaves the list null.
                    item.value_multi_list = ((int[])entry.value_multi_list)?.Select(x => new UpdateUserProfileRequest.Profile_info.Value_multi_list { choice_id = x })?.ToList();

                    requestBody.profile_info.Add(item);
                }
            }

            // updates a worker's profile
            return UpdateUserProfile(token, requestBody);
        }
        #endregion
    }
}
