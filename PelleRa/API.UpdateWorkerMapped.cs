using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace PelleRa
{
	public partial class API
	{
		#region Methods
		/// <summary>
		/// Updates a worker's profile after checking that the worker attributes are mapped.
		/// Each set profile attribute that is not listed as missing is added as profile info.
		/// </summary>
		/// <param name="token">The authorization token.</param>
		/// <param name="attributeList">The attribute list used for the mapping.</param>
		/// <param name="input">The worker values to update.</param>
		public DeserializedWebResponse<PelleRa.Models.UpdateUserProfileResponse> UpdateWorkerMapped(String token, GetAttributeListResponse attributeList, PelleRa.Models.UpdateWorkerInput input)
		{
			var request = new PelleRa.Models.UpdateUserProfileRequest();
			// Any unmapped worker attribute stops the update before a request is built; the error
			// comes back in LastException and nothing is sent.
			var unmapped = CheckMappedAttributes(typeof(PelleRa.Models.WorkerRegistrationRealm), GetAttributeListRequest.Realm.Worker, attributeList);
			if (!string.IsNullOrWhiteSpace(unmapped)) {
				return new DeserializedWebResponse<PelleRa.Models.UpdateUserProfileResponse>() {
					LastException = new Exception("Attributes not mapped: " + unmapped)
				};
			}
			
			request = this.CopyPropertyValues<PelleRa.Models.UpdateUserProfileRequest>(request, input);
			request.profile_info = new List<PelleRa.Models.UpdateUserProfileRequest.Profile_info>();
			
			// A null input or null profile_attributes yields an empty property list, so the
			// request is sent with an empty profile_info list rather than failing.
			foreach (var property in input?.profile_attributes?.GetType().GetProperties() ?? new PropertyInfo[0]) {
				// Only properties with a non-null value and not named in NorsaVexAttributesMissing
				// become profile info entries.
				if (property.GetValue(input?.profile_attributes, null) != null && !NorsaVexAttributesMissing.Contains(property.Name)) {
					dynamic profileInfo = GetProfileInfo(input?.profile_attributes, property, attributeList);
					var info = new PelleRa.Models.UpdateUserProfileRequest.Profile_info();
					info = CopyPropertyValues(info, profileInfo);
					
					// Nested location and place objects need their own instances before copying,
					// since the top-level copy into info does not create them.
					if (profileInfo.value_location != null) {
						info.value_location = new PelleRa.Models.UpdateUserProfileRequest.Profile_info.Value_location();
						info.value_location = CopyPropertyValues(info.value_location, profileInfo.value_location);
					}
					
					if (profileInfo.value_place != null) {
						info.value_place = new PelleRa.Models.UpdateUserProfileRequest.Profile_info.Value_place();
						info.value_place = CopyPropertyValues(info.value_place, profileInfo.value_place);
					}
					
					// A null multi-choice array leaves value_multi_list null; each choice id
					// becomes one list entry.
					info.value_multi_list = ((int[])profileInfo.value_multi_list)?
						.Select(x => new PelleRa.Models.UpdateUserProfileRequest.Profile_info.Value_multi_list() { choice_id = x })?
						.ToList();
					
					request.profile_info.Add(info);
				}
			}
			
			return UpdateUserProfile(token, request);
		}
		#endregion
	}
}
