/*
 * Turns a change-job-order input into the request model and sends it. It first checks the
 * job-order attribute mapping and returns an error response without sending if any attribute is
 * unmapped. Otherwise it copies the top-level values and any worker assignments. It then rebuilds
 * the attribute list from the non-null properties of the input's attribute object. Each attribute
 * is resolved through the attribute list, and its nested location, place and multi-list values are
 * converted before ChangeJobOrder is called.
 */
using Newtonsoft.Json;
using RestAPI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Xml.Serialization;
using System.Xml.Schema;
using NorsaVex.Common;
using PelleRa.Models;
using RestAPI.Models;
using Newtonsoft.Json.Schema;
using System.Reflection;
using AWS_SQS;
using Newtonsoft.Json.Linq;
using Microsoft.CSharp.RuntimeBinder;
using TimeZoneConverter;

namespace PelleRa
{
    public partial class API
    {
		// ******************************************
		// CLIENT_CODE_OVERRIDE ADD ANY SPECIAL HANDLING HERE.
		// Add the original client code to a list so that these codes can be excluded not allowing the mapping to apply
		public static List<string> NorsaVexAttributesMissing { get; set; } = new List<string>
		{
			"client_code"
		};
		// ******************************************
		public DeserializedWebResponse<PelleRa.Models.ChangeJobOrder.ChangeJobOrderResponse> ChangeJobOrderMapped(
			string token, GetAttributeListResponse attributeList,
			PelleRa.Models.ChangeJobOrder.ChangeJobOrderInput input)
		{
			var newInput = new PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest();
			// A non-blank result names the unmapped attributes and stops the method before
			// anything is copied or sent.
			var attribsNotMapped = CheckMappedAttributes(typeof(ServiceRequestJobOrderRealm), GetAttributeListRequest.Realm.Job_Order, attributeList);
			if (!String.IsNullOrWhiteSpace(attribsNotMapped))
			{
				// No request is made in this case; the caller finds the failure in LastException.
				return new DeserializedWebResponse<PelleRa.Models.ChangeJobOrder.ChangeJobOrderResponse>()
				{
					LastException = new Exception("Attributes not mapped: " + attribsNotMapped)
				};
			}

			newInput = CopyPropertyValues<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest>(newInput, input);
			// Assignments are copied only when the input has them.
			if (input?.worker_assignments != null)
            {
				newInput.worker_assignments = new List<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.WorkerAssignment>();
				newInput.worker_assignments = CopyPropertyValues<List<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.WorkerAssignment>>(newInput.worker_assignments, input.worker_assignments);
			}

			// The list is replaced, so only attributes built in the loop below are sent.
			newInput.attrib_list = new List<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute>();

			// Properties come from the runtime type of the attribute object; when the input or its
			// attrib_list is null the loop gets an empty array and an empty list is sent.
			foreach (var prop in input?.attrib_list?.GetType().GetProperties() ?? new System.Reflection.PropertyInfo[] { })
			{
				// Null values are skipped, as are names in NorsaVexAttributesMissing, so
				// client_code is never sent as a custom field.
				if (prop.GetValue(input?.attrib_list, null) != null && !NorsaVexAttributesMissing.Contains(prop.Name))
				{
					// GetProfileInfo resolves the property against the supplied attribute list;
					// its result is the source for every field of the new attribute.
					var attrib = GetProfileInfo(input?.attrib_list, prop, attributeList);
					// A multi-list value is treated as an int array, and each id becomes one
					// choice entry; a null array stays null.
					var newAttrib = new PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute();

					// value
					newAttrib = CopyPropertyValues<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute>(newAttrib, attrib);

					//action 
					newAttrib.action = (int)Models.CreateJobOrderRequest.Worker_Assignments.Attrib_list.Action.AddChange;

					// location
					if (attrib.value_location != null)
					{
						// A fresh instance serves as the copy target, and the copy's return value
						// replaces it.
						newAttrib.value_location = new PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute.Value_location();

						newAttrib.value_location = CopyPropertyValues<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute.Value_location>
							(newAttrib.value_location, attrib.value_location);
					}

					// place
					if (attrib.value_place != null)
					{
						// Place is handled the same way as location: only when the source has one.
						newAttrib.value_place = new PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute.Value_place();

						newAttrib.value_place = CopyPropertyValues<PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute.Value_place>
							(newAttrib.value_place, attrib.value_place);
					}

					// multi_list List<>
					newAttrib.value_multi_list =
						((int[])attrib.value_multi_list)?.Select(x => new PelleRa.Models.ChangeJobOrder.ChangeJobOrderRequest.Attribute.Value_multi_list()
						{
							choice_id = x
						}).ToList();

					// Every attribute is added with action AddChange.
					newInput.attrib_list.Add(newAttrib);
				}
			}

			// The rebuilt request goes out with the caller's token, and its response is returned
			// as is.
			return ChangeJobOrder(token, newInput);
		}
    }
}
