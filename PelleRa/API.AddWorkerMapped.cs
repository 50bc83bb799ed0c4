/*
 * Builds a worker request from the input and sends it with AddWorker, first checking the
 * worker-management attributes against attributeList, then turning each non-null profile attribute
 * into a profile_info entry.
 */
using RestAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelleRa.Models;
using static RestAPI.Models.GetAttributeListRequest;

namespace PelleRa
{
	public partial class API
	{
		public DeserializedWebResponse<AddWorkerResponse> AddWorkerMapped(string token, GetAttributeListResponse attributeList, AddWorkerInput input)
		{
			AddWorkerRequest mapped = new AddWorkerRequest();
			// If the check reports any unmapped names, an error response listing them is returned
			// and no request is sent.
			string unmapped = CheckMappedAttributes(typeof(WorkerRegistrationRealm), Realm.Worker_management, attributeList);
			if (!string.IsNullOrWhiteSpace(unmapped))
			{
				return new DeserializedWebResponse<AddWorkerResponse> { LastException = new Exception($"Attributes not mapped: {unmapped}") };
			}

			mapped = CopyPropertyValues(mapped, input);
			mapped.profile_info = new List<AddWorkerRequest.Profile_info>();
			// A null input or null profile_attributes yields no properties, so an empty
			// profile_info list is sent.
			foreach (PropertyInfo prop in input?.profile_attributes?.GetType().GetProperties() ?? new PropertyInfo[0])
			{
				// Properties that are null or listed in NorsaVexAttributesMissing are skipped and
				// never sent.
				if (prop.GetValue(input?.profile_attributes, null) != null && !NorsaVexAttributesMissing.Contains(prop.Name))
				{
					dynamic info = GetProfileInfo(input.profile_attributes, prop, attributeList);
					AddWorkerRequest.Profile_info pi = new AddWorkerRequest.Profile_info();
					pi = CopyPropertyValues(pi, info);
					// Location and place objects are copied only when the profile info carries
					// them.
					if (info.value_location != null)
					{
						pi.value_location = CopyPropertyValues(new AddWorkerRequest.Profile_info.Value_location(), info.value_location);
					}
					if (info.value_place != null)
					{
						pi.value_place = CopyPropertyValues(new AddWorkerRequest.Profile_info.Value_place(), info.value_place);
					}
					// A null array leaves value_multi_list null; otherwise each id becomes one
					// entry, so {3, 7} gives two.
					pi.value_multi_list = ((int[])info.value_multi_list)?.Select(x => new AddWorkerRequest.Profile_info.Value_multi_list { choice_id = x }).ToList();
					mapped.profile_info.Add(pi);
				}
			}

			return AddWorker(token, mapped);
		}
	}
}
