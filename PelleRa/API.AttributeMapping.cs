/*
 * Turns a requester update into the service's attribute-based profile request and sends it.
 * UpdateRequesterMapped first runs CheckMappedAttributes, which compares the
 * RequesterRegistrationRealm properties with the attribute list and stores the differences in two
 * lists on the instance. The update loop then reads one of those lists, so the check must run
 * first. Matching top-level fields are copied by reflection through CopyPropertyValues, and
 * GetProfileInfo turns each set profile attribute into a typed value keyed by attrib_id.
 * WebRequest posts a JSON body with an optional token header and returns any failure inside the
 * response instead of throwing.
 */
namespace PelleRa
{
    using Models;
    using RestAPI;
    using RestAPI.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Reflection;

    public partial class API
    {
        #region Public Methods

        /// <summary>
        /// If CheckMappedAttributes returns names, the result carries only LastException and
        /// nothing is sent. Otherwise it returns the result of UpdateUserProfile for the built
        /// request. The attribute list needs an entry for every profile property that is sent,
        /// because GetProfileInfo looks each one up by name.
        /// </summary>
        public DeserializedWebResponse<UpdateUserProfileResponse> UpdateRequesterMapped(
            string token, GetAttributeListResponse attributeList, UpdateRequesterInput input)
        {
            var request = new UpdateUserProfileRequest();
            // The requester realm limits the comparison to attributes of that realm.
            var missingProperties = CheckMappedAttributes(typeof(RequesterRegistrationRealm), GetAttributeListRequest.Realm.Requester, attributeList);

            if (!string.IsNullOrWhiteSpace(missingProperties))
            {
                return new DeserializedWebResponse<UpdateUserProfileResponse>
                {
                    LastException = new Exception($"Attributes not mapped: {missingProperties}")
                };
            }

            // Copies each top-level property of input whose name and type match. profile_info is
            // set to a fresh list right after this, so the request carries only the entries built
            // in the loop. That list stays empty when input or its profile_attributes is null.
            request = CopyPropertyValues(request, input);

            request.profile_info = new List<UpdateUserProfileRequest.Profile_info>();

            // Uses the runtime type of profile_attributes, so properties a derived type adds are
            // also read.
            var profileAttributes = input?.profile_attributes?.GetType().GetProperties();
            if (profileAttributes != null)
            {
                foreach (var attribute in profileAttributes)
                {
                    // Null values are left out, so an attribute is sent only when the caller set
                    // it.
                    if (attribute.GetValue(input?.profile_attributes, null) != null)
                    {
                        // Properties the service has no attribute for are skipped.
                        // NorsaVexAttributesMissing is filled by CheckMappedAttributes, so that
                        // call must run before this loop.
                        if (!NorsaVexAttributesMissing.Contains(attribute.Name))
                        {
                            // profileInfo holds an anonymous object, and dynamic lets the lines
                            // below read its members by name.
                            dynamic profileInfo = this.GetProfileInfo(input?.profile_attributes, attribute, attributeList);
                            var info = new UpdateUserProfileRequest.Profile_info();
                            // Copies attrib_id and the scalar value_* members that match
                            // Profile_info by name and type. The location, place and multi-list
                            // values have anonymous or array types that don't match, so they are
                            // built separately below.
                            info = this.CopyPropertyValues(info, profileInfo);

                            if (profileInfo.value_location != null)
                            {
                                info.value_location = new UpdateUserProfileRequest.Profile_info.Value_location();
                                // Fills the location fields whose names and types match those of
                                // the anonymous location object.
                                info.value_location = this.CopyPropertyValues(info.value_location, profileInfo.value_location);
                            }

                            if (profileInfo.value_place != null)
                            {
                                info.value_place = new UpdateUserProfileRequest.Profile_info.Value_place();
                                info.value_place = this.CopyPropertyValues(info.value_place, profileInfo.value_place);
                            }

                            // Each choice id becomes one entry. For example, an array of 3 and 7
                            // gives two entries, with choice_id 3 and choice_id 7. A null array
                            // leaves value_multi_list null.
                            info.value_multi_list = ((int[])profileInfo.value_multi_list)?.Select(x => new UpdateUserProfileRequest.Profile_info.Value_multi_list
                                {
                                    choice_id = x
                                }).ToList();

                            request.profile_info.Add(info);
                        }
                    }
                }
            }

            return UpdateUserProfile(token, request);
        }

        /// <summary>
        /// Copies values by reflection into newObject and returns it. If either argument is null,
        /// newObject comes back unchanged. For a list target and a list source, each source item is
        /// appended as a new instance of the target's first generic argument and copied
        /// recursively. The target must therefore be generic and its element type must have a
        /// parameterless constructor. For any other target, each property takes the value of the
        /// source property with the same name and exactly the same type, so an int does not fill an
        /// int?.
        /// </summary>
        public T CopyPropertyValues<T>(T newObject, object oldObject)
        {
            if (newObject == null || oldObject == null)
            {
                return newObject;
            }

            if (typeof(System.Collections.IList).IsAssignableFrom(newObject.GetType()))
            {
                var list = newObject as System.Collections.IList;
                if (list != null)
                {
                    var objList = oldObject as System.Collections.IList;
                    if (objList != null)
                    {
                        foreach (var item in objList)
                        {
                            // IList.Add returns the index of the placeholder, and the next line
                            // replaces that placeholder with its filled copy.
                            var index = list.Add(Activator.CreateInstance(list.GetType().GetGenericArguments()[0]));
                            list[index] = this.CopyPropertyValues(list[index], item);
                        }
                    }
                }
            }
            else
            {
                foreach (var property in newObject.GetType().GetProperties())
                {
                    foreach (var prop in oldObject.GetType().GetProperties())
                    {
                        // A setter that throws, such as a read-only property, is caught, and the
                        // copy moves on to the remaining properties.
                        if (property.Name == prop.Name && property.PropertyType == prop.PropertyType)
                        {
                            try
                            {
                                property.SetValue(newObject, prop.GetValue(oldObject, null), null);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            return newObject;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds an anonymous value record for one property of obj. The property must carry
        /// AttributeTypeAttribute, and attributeList must hold an entry with the property's name,
        /// because First throws otherwise. Only the value_* member that fits the declared type is
        /// set, and the others stay null. Location and place are filled whenever the property's
        /// value is of those types, whatever the declared type.
        /// </summary>
        private dynamic GetProfileInfo(object obj, PropertyInfo property, GetAttributeListResponse attributeList)
        {
            var attribName = property.Name;
            var attribType = ((AttributeTypeAttribute)Attribute.GetCustomAttribute(property, typeof(AttributeTypeAttribute))).AttributeType;
            var attribValueLocation = property.GetValue(obj, null) as Models.Common.Value_Location;
            var attribValuePlace = property.GetValue(obj, null) as Models.Common.Value_Place;

            var attrib = attributeList.attrib_list.First(x => x.name == attribName).attrib_id;


            // Dates and times become text. date gives month, day and four-digit year with no
            // separators, time gives hours in 24-hour form and minutes, and date_time joins the
            // two with a space. A null value gives null text.
            var attribValueText = (attribType == "text")
                                        ? (string)property.GetValue(obj, null)
                                        : (attribType == "password")
                                            ? (string)property.GetValue(obj, null)
                                            : (attribType == "date")
                                                ? ((DateTime?)property.GetValue(obj, null))?.ToString("MMddyyyy")
                                                : (attribType == "time")
                                                    ? ((DateTime?)property.GetValue(obj, null))?.ToString("HHmm")
                                                    : (attribType == "date_time")
                                                        ? ((DateTime?)property.GetValue(obj, null))?.ToString("MMddyyyy HHmm")
                                                        : null;

            var attribValueImage = (attribType == "image")
                                        ? (string)property.GetValue(obj, null)
                                        : null;
            // Each cast needs the property's runtime value to fit the declared attribute type, or
            // it throws.
            var attribValueSingleList = (attribType == "single_list")
                                        ? (int?)property.GetValue(obj, null)
                                        : null;

            var attribValueMultiList = (attribType == "multi_list")
                                        ? (int[])property.GetValue(obj, null)
                                        : null;

            var attribValueFlag = (attribType == "flag")
                                        ? (bool?)property.GetValue(obj, null)
                                        : null;

            var attribValueCount = (attribType == "count")
                                        ? (int?)property.GetValue(obj, null)
                                        : null;

            var attribValueDecimal = (attribType == "decimal")
                                        ? (decimal?)property.GetValue(obj, null)
                                        : null;

            return new
            {
                attrib_id = attrib,
                value_text = attribValueText,
                value_image = attribValueImage,
                value_single_list = attribValueSingleList,
                value_multi_list = attribValueMultiList,
                value_flag = attribValueFlag,
                value_count = attribValueCount,
                value_decimal = attribValueDecimal,
                value_location = attribValueLocation != null
                                        ? new
                                        {
                                            address_line_1 = attribValueLocation.address_line_1,
                                            address_line_2 = attribValueLocation.address_line_2,
                                            city = attribValueLocation.city,
                                            country = attribValueLocation.country,
                                            latitude = attribValueLocation.latitude,
                                            location_id = attribValueLocation.location_id,
                                            longitude = attribValueLocation.longitude,
                                            name = attribValueLocation.name,
                                            state = attribValueLocation.state,
                                            zip_code = attribValueLocation.zip_code
                                        }
                                        : null,
                value_place = attribValuePlace != null
                                        ? new
                                        {
                                            name = attribValuePlace.name,
                                            place_id = attribValuePlace.place_id
                                        }
                                        : null,
            };
        }

        /// <summary>
        /// Compares the property names of type with the names of attributes in the given realm.
        /// Names the service lists but type lacks go into pelleRaAttributesMissing, and names type
        /// has but the service lacks go into NorsaVexAttributesMissing. Except yields distinct
        /// names, so a repeated name appears once.
        /// </summary>
        private static string CheckMappedAttributes(Type type, GetAttributeListRequest.Realm realm, GetAttributeListResponse attributeList)
        {
            try
            {
                var mappedProperties = type.GetProperties()?.Select(x => x.Name);
                // The realm enum is compared by its integer value with each attribute's realm
                // field.
                var attributeListProperties = attributeList?.attrib_list?.Where(x => (int)realm == x.realm)?.Select(x => x.name);

                var unmappedPelleRaAttributes = attributeListProperties.Except(mappedProperties);
                pelleRaAttributesMissing = unmappedPelleRaAttributes?.ToList();

                var propertiesMissingInPelleRa = mappedProperties.Except(attributeListProperties);
                NorsaVexAttributesMissing = propertiesMissingInPelleRa?.ToList();

                return string.Empty;
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Posts request as JSON to endpoint under rootUrl and returns the deserialized result. If
        /// rootUrl is blank, no call is made and the response carries only an exception asking for
        /// initialization. A non-blank token is sent in an Authorization header as Token followed
        /// by the value. A blank token sends no headers.
        /// </summary>
        private DeserializedWebResponse<O> WebRequest<O, I>(string token, string endpoint, I request) where O : class, new()
        {
            // This setting is process-wide and applies to every later connection, not only this
            // one.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var response = new DeserializedWebResponse<O>();

            try
            {
                if (string.IsNullOrWhiteSpace(this.rootUrl))
                {
                    response.LastException = new Exception("Initialization method must be called before calling any services.");
                }
                else
                {
                    var headerList = string.IsNullOrWhiteSpace(token)
                                       ? null
                                       : new Dictionary<string, string>
                                       {
                                            { "Authorization", $"Token {token}"}
                                       };

                    var webRequest = new RestAPI.WebRequest
                    {
                        URL = rootUrl,
                        Endpoint = endpoint,
                        HeaderList = headerList,
                        ContentType = "application/json",
                        Accept = "application/json"
                    };

                    response = this.jsonRestServices.POSTWebService<O, I>(webRequest, request);
                }
            }
            catch (Exception ex)
            {
                // response is reassigned only when POSTWebService returns. So if that call threw,
                // these fields come from the initial empty response, and only the exception is
                // new.
                response = new DeserializedWebResponse<O>
                {
                    LastException = ex,
                    DeserializedResponse = response?.DeserializedResponse,
                    RawRequest = response?.RawRequest,
                    RawResponse = response?.RawResponse
                };
            }

            return response;
        }

        #endregion
    }
}
