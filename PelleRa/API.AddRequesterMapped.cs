/*
 * Builds a requester-creation request from mapped input and sends it. The requester-realm
 * attributes are first checked against the supplied attribute list, and any reported as missing
 * end the call with an error response. Otherwise the input's properties are copied onto the
 * request, each non-null profile attribute becomes a profile_info entry, and the request goes to
 * AddRequester with the token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using RestAPI.Models;
using PelleRa.Models;

namespace PelleRa
{
    public partial class API
    {
        public DeserializedWebResponse<AddRequesterResponse>  AddRequesterMapped(string token, GetAttributeListResponse attributeList, AddRequesterInput input)
        {
            AddRequesterRequest addRequesterRequest = new AddRequesterRequest();

            string missingAttributes = CheckMappedAttributes(typeof(RequesterRegistrationRealm), GetAttributeListRequest.Realm._REQUESTER, attributeList);
            if (!string.IsNullOrWhiteSpace(missingAttributes))
            {
                // The failure is carried in LastException instead of being thrown, so callers must
                // inspect it, and nothing is sent.
                return new DeserializedWebResponse<AddRequesterResponse> { LastException = new Exception("Attributes not mapped: " + missingAttributes) };
            }

            addRequesterRequest = CopyPropertyValues<AddRequesterRequest>(addRequesterRequest, input);
            addRequesterRequest.profile_info = new List<AddRequesterRequest.Profile_info>();

            // A null input or null profile_attributes gives an empty property array, so the
            // request still goes out with an empty profile_info list.
            foreach (PropertyInfo prop in input?.profile_attributes?.GetType().GetProperties() ?? new PropertyInfo[0])
            {
                //Check if empty
                if (prop.GetValue(input?.profile_attributes, null) != null &&
                    !NorsaVexAttributesMissing.Contains(prop.Name))
                {
                    // custom_attribute is dynamic, so the member accesses below are resolved at
                    // run time.
                    dynamic custom_attribute = GetProfileInfo(input?.profile_attributes, prop, attributeList);

                    AddRequesterRequest.Profile_info profileInfo = CopyPropertyValues(new AddRequesterRequest.Profile_info(), custom_attribute);
                    // The nested location and place objects are filled only when the source
                    // carries them.
                    if (custom_attribute.value_location != null)
                    {
                        profileInfo.value_location = new AddRequesterRequest.Profile_info.Value_location();
                        profileInfo.value_location = CopyPropertyValues(profileInfo.value_location, custom_attribute.value_location);
                    }

                    if (custom_attribute.value_place != null)
                    {
                        profileInfo.value_place = new AddRequesterRequest.Profile_info.Value_place();
                        profileInfo.value_place = CopyPropertyValues(profileInfo.value_place, custom_attribute.value_place);
                    }

                    // Each choice id becomes one entry, so {3, 7} yields two entries; a null array
                    // leaves value_multi_list null.
                    profileInfo.value_multi_list = ((int[])custom_attribute.value_multi_list)?.Select(x =>
                        new AddRequesterRequest.Profile_info.Value_multi_list
                        {
                            choice_id = x
                        }
                    ).ToList();

                    addRequesterRequest.profile_info.Add(profileInfo);
                }
            }

            return AddRequester(token, addRequesterRequest);
        }
    }
}
