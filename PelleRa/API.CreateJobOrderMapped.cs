/*
 * Builds a job order create request from a caller's input and sends it with CreateJobOrder.
 * Mapping is checked first against the JobOrders realm of attributeList, and nothing is sent if
 * any attribute is unmapped. Each non-null service attribute, on the job order and on every worker
 * assignment, is turned by reflection into an attrib_list entry marked AddChange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using Newtonsoft;
using Newtonsoft.Json;
using Amazon;
using Amazon.SQS;
using Amazon.SQS.Model;
using NorsaVex.Common;
using RestAPI;
using RestAPI.Models;
using System.Net.Mail;
using System.Runtime.Serialization.Json;
using PelleRa.Models;
using PelleRa.Models.ChangeJobOrder;

namespace PelleRa
{
	public partial class API
	{
		// MapMethod ------------------------------------------------------------------------------

		public DeserializedWebResponse<CreateJobOrderResponse> CreateJobOrderMapped (string token, GetAttributeListResponse attributeList, CreateJobOrderInput input )
		{
			CreateJobOrderRequest requestBase = new CreateJobOrderRequest();

			// Any unmapped attribute stops the method here, and the returned response holds only
			// LastException.
			string notMapped = CheckMappedAttributes(typeof(ServiceRequestJobOrderRealm), GetAttributeListRequest.Realm.JobOrders, attributeList);
			if(!string.IsNullOrWhiteSpace(notMapped))
				return new DeserializedWebResponse<CreateJobOrderResponse>() { LastException = new Exception("Attributes not mapped: " + notMapped) };

			// The request starts from what CopyPropertyValues returns for requestBase and input;
			// worker_assignments and attrib_list are then set explicitly below.
			requestBase = CopyPropertyValues(requestBase, input);
			if (input?.worker_assignments != null)
			{
				// The request shares the input's collection, so the attrib_list set below is also
				// written onto the caller's assignment objects.
				requestBase.worker_assignments = input.worker_assignments;
				foreach (var workerAssignment in requestBase.worker_assignments)
				{
					// A worker assignment gets a new attrib_list only once it has an attribute
					// that qualifies; otherwise its attrib_list is left as it was.
					bool attribListCreated = false;
					// A null assignment or null service_attributes yields an empty property array,
					// so the loop is skipped.
					foreach (PropertyInfo serviceAttributes in workerAssignment?.service_attributes?.GetType().GetProperties() ?? new PropertyInfo[0])
					{
						// Only attributes with a value are sent, and names in
						// NorsaVexAttributesMissing are always left out.
						if (serviceAttributes.GetValue(workerAssignment?.service_attributes, null) != null && !NorsaVexAttributesMissing.Contains(serviceAttributes.Name))
						{
							if (!attribListCreated)
							{
								workerAssignment.attrib_list = new List<CreateJobOrderRequest.Worker_Assignments.Attrib_list>();
								attribListCreated = true;
							}
							// GetProfileInfo supplies the values that become this entry's fields.
							var profileInfo = GetProfileInfo(workerAssignment?.service_attributes, serviceAttributes, attributeList);
							CreateJobOrderRequest.Worker_Assignments.Attrib_list attributeInfo = new CreateJobOrderRequest.Worker_Assignments.Attrib_list();
							attributeInfo = CopyPropertyValues(attributeInfo, profileInfo);
							attributeInfo.action = (int)Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Action.AddChange;
							if (profileInfo.value_location != null)
							{
								attributeInfo.value_location = new CreateJobOrderRequest.Worker_Assignments.Attrib_list.Value_location();
								attributeInfo.value_location = CopyPropertyValues(attributeInfo.value_location, profileInfo.value_location);
							}
							if (profileInfo.value_place != null)
							{
								attributeInfo.value_place = new CreateJobOrderRequest.Worker_Assignments.Attrib_list.Value_place();
								attributeInfo.value_place = CopyPropertyValues(attributeInfo.value_place, profileInfo.value_place);
							}
							// The cast throws if value_multi_list holds anything but an int array
							// or null; a null leaves the list null, while {4, 7} gives two entries
							// with choice_id 4 and 7.
							attributeInfo.value_multi_list = ((int[])profileInfo.value_multi_list)?.Select(x => new CreateJobOrderRequest.Worker_Assignments.Attrib_list.Value_multi_list { choice_id = x })?.ToList();

							workerAssignment.attrib_list.Add(attributeInfo);
						}
					}
				}
			}
			// Unlike the per-worker lists, the job order's attrib_list is always created, so it is
			// empty rather than null when no attribute qualifies.
			requestBase.attrib_list = new List<CreateJobOrderRequest.Attrib_list>();
			// For example, with three properties of which two are non-null and one of those is in
			// NorsaVexAttributesMissing, one entry is added.
			foreach (PropertyInfo serviceAttributes in input?.service_attributes?.GetType().GetProperties() ?? new PropertyInfo[0])
			{
				if (serviceAttributes.GetValue(input?.service_attributes, null) != null && !NorsaVexAttributesMissing.Contains(serviceAttributes.Name))
				{
					var profileInfo = GetProfileInfo(input?.service_attributes, serviceAttributes, attributeList);
					CreateJobOrderRequest.Attrib_list attributeInfo = new CreateJobOrderRequest.Attrib_list();
					attributeInfo = CopyPropertyValues(attributeInfo, profileInfo);
					attributeInfo.action = (int)Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Action.AddChange;
					if (profileInfo.value_location != null)
					{
						attributeInfo.value_location = new CreateJobOrderRequest.Attrib_list.Value_location();
						attributeInfo.value_location = CopyPropertyValues(attributeInfo.value_location, profileInfo.value_location);
					}
					if (profileInfo.value_place != null)
					{
						attributeInfo.value_place = new CreateJobOrderRequest.Attrib_list.Value_place();
						attributeInfo.value_place = CopyPropertyValues(attributeInfo.value_place, profileInfo.value_place);
					}
					attributeInfo.value_multi_list = ((int[])profileInfo.value_multi_list)?.Select(x => new CreateJobOrderRequest.Attrib_list.Value_multi_list { choice_id = x })?.ToList();

					requestBase.attrib_list.Add(attributeInfo);
				}
			}

			// The mapped request is sent only after every attribute list is built.
			return CreateJobOrder(token, requestBase);
		}
	}
}
