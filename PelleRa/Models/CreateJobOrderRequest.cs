/*
 * Shapes for the create_job_order/ call, serialized with Newtonsoft.Json. CreateJobOrderInput
 * repeats the request's fields but keeps service attributes as a typed
 * ServiceRequestJobOrderRealm. CreateJobOrderRequest instead carries them as Attrib_list entries,
 * each with an attribute id, an action code and a value in the slot for its kind. Worker
 * assignments nest the same pattern with their own Attrib_list type, and CreateJobOrderResponse
 * returns the job, instance and job order ids.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using PelleRa.Models.Common;

namespace PelleRa.Models
{
    public class CreateJobOrderInput
    {
        public int? job_id { get; set; }
        public string end_date { get; set; }
        public IList<DayOfWeek> day_list { get; set; }
        /// <summary>
        /// Unlike in the request, this enum property has no JsonIgnore, so serializing the input
        /// itself would write it alongside type.
        /// </summary>
        public CreateJobOrderRequest.Type TypeWCFReference { get; set; }
        public int type { get; set; }
        public int? enterprise_id { get; set; }
        public string ext_customer_id { get; set; }

        public bool? bundled { get; set; }
        public int? worker_count { get; set; }
        public IList<int> provider_list { get; set; }
        public IList<CreateJobOrderRequest.Worker_Assignments> worker_assignments { get; set; }

        //from location
        public decimal? from_latitude { get; set; }
        public decimal? from_longitude { get; set; }
        public string from_address_line_1 { get; set; }
        public string from_address_line_2 { get; set; }
        public string from_city { get; set; }
        public string from_state { get; set; }
        public string from_zip_code { get; set; }
        public string from_country { get; set; }

        // to location
        public decimal? to_latitude { get; set; }
        public decimal? to_longitude { get; set; }
        public string to_name { get; set; }
        public string to_address_line_1 { get; set; }
        public string to_address_line_2 { get; set; }
        public string to_city { get; set; }
        public string to_state { get; set; }
        public string to_zip_code { get; set; }
        public string to_country { get; set; }

        //attributes
        public ServiceRequestJobOrderRealm service_attributes { get; set; }
    }

    public class CreateJobOrderRequest
    {
        /// <summary>
        /// Typed form of the type field, with one defined value, 1; the JSON carries only the int
        /// type field, so the enum reaches the service only as an int placed in type.
        /// </summary>
        public enum Type
        {
            ScheduledatSpecificlocation = 1,
        }

        public const string endpoint = "create_job_order/";
        public int? job_id { get; set; }
        /// <summary>
        /// end_date is a date string, and day_list holds DayOfWeek values, which Newtonsoft writes
        /// as numbers unless a string enum converter is configured.
        /// </summary>
        public string end_date { get; set; }
        public IList<DayOfWeek> day_list { get; set; }
        /// <summary>
        /// JsonIgnore keeps this enum out of the serialized body; the int type below is the field
        /// that is sent.
        /// </summary>
        [JsonIgnore]
        public Type TypeWCFReference { get; set; }
        public int type { get; set; }
        public int? enterprise_id { get; set; }
        public string ext_customer_id { get; set; }

        public bool? bundled { get; set; }
        public int? worker_count { get; set; }
        public IList<int> provider_list { get; set; }
        public IList<Worker_Assignments> worker_assignments { get; set; }

        //from location
        public decimal? from_latitude { get; set; }
        public decimal? from_longitude { get; set; }
        public string from_address_line_1 { get; set; }
        public string from_address_line_2 { get; set; }
        public string from_city { get; set; }
        public string from_state { get; set; }
        public string from_zip_code { get; set; }
        public string from_country { get; set; }

        // to location
        public decimal? to_latitude { get; set; }
        public decimal? to_longitude { get; set; }
        /// <summary>
        /// The destination carries a name; the origin has no matching from_name field.
        /// </summary>
        public string to_name { get; set; }
        public string to_address_line_1 { get; set; }
        public string to_address_line_2 { get; set; }
        public string to_city { get; set; }
        public string to_state { get; set; }
        public string to_zip_code { get; set; }
        public string to_country { get; set; }

        //attributes
        public IList<Attrib_list> attrib_list { get; set; }


        /// <summary>
        /// One worker's assignment within the order. Its attrib_list uses the nested
        /// Worker_Assignments.Attrib_list, because C# resolves the name to the inner class before
        /// the outer one.
        /// </summary>
        public class Worker_Assignments
        {
            public int provider_id { get; set; }
            public string ext_assignment_id { get; set; }
            public string end_date { get; set; }
            /// <summary>
            /// Serialized as days_list, not day_list as on the order itself.
            /// </summary>
            public IList<DayOfWeek> days_list { get; set; }
            public IList<Attrib_list> attrib_list { get; set; }
            /// <summary>
            /// The typed service attributes stay out of the JSON; only attrib_list carries
            /// attribute values to the service.
            /// </summary>
            [JsonIgnore]
            public ServiceRequestJobOrderRealm service_attributes { get; set; }

            public class Attrib_list
            {
                /// <summary>
                /// Codes for the int action field: 0 is Default, 1 is AddChange and 2 is Remove.
                /// The field stores the number, e.g. (int)Action.Remove is 2.
                /// </summary>
                public enum Action
                {
                    Default = 0,
                    AddChange = 1,
                    Remove = 2
                }

                public int attrib_id { get; set; }
                public int action { get; set; }
                public string value_text { get; set; }
                public string value_image { get; set; }
                public int? value_single_list { get; set; }
                public IList<Value_multi_list> value_multi_list { get; set; }
                public bool? value_flag { get; set; }
                public int? value_count { get; set; }
                public decimal? value_decimal { get; set; }
                public Value_location value_location { get; set; }
                public Value_place value_place { get; set; }

                /// <summary>
                /// Each choice id is wrapped in an object, giving a JSON array such as
                /// [{"choice_id":3}].
                /// </summary>
                public class Value_multi_list
                {
                    public int choice_id { get; set; }
                }

                public class Value_location
                {
                    public int? location_id { get; set; }
                    public decimal? latitude { get; set; }
                    public decimal? longitude { get; set; }
                    public string name { get; set; }
                    public string address_line_1 { get; set; }
                    public string address_line_2 { get; set; }
                    public string city { get; set; }
                    public string state { get; set; }
                    public string zip_code { get; set; }
                    public string country { get; set; }
                }

                public class Value_place
                {
                    public int? place_id { get; set; }
                    public string name { get; set; }
                }
            }
        }

        /// <summary>
        /// Order-level attribute entry with the same fields as the nested one but no Action enum,
        /// so action codes here are plain ints; ChangeJobAssignmentRequest reuses this type.
        /// </summary>
        public class Attrib_list
        {
            public int attrib_id { get; set; }
            public int action { get; set; }
            public string value_text { get; set; }
            public string value_image { get; set; }
            public int? value_single_list { get; set; }
            public IList<Value_multi_list> value_multi_list { get; set; }
            public bool? value_flag { get; set; }
            public int? value_count { get; set; }
            public decimal? value_decimal { get; set; }
            public Value_location value_location { get; set; }
            public Value_place value_place { get; set; }

            public class Value_multi_list
            {
                public int choice_id { get; set; }
            }

            /// <summary>
            /// A location value with an optional location_id, optional coordinates and separate
            /// address parts.
            /// </summary>
            public class Value_location
            {
                public int? location_id { get; set; }
                public decimal? latitude { get; set; }
                public decimal? longitude { get; set; }
                public string name { get; set; }
                public string address_line_1 { get; set; }
                public string address_line_2 { get; set; }
                public string city { get; set; }
                public string state { get; set; }
                public string zip_code { get; set; }
                public string country { get; set; }
            }

            public class Value_place
            {
                public int? place_id { get; set; }
                public string name { get; set; }
            }


        }
        

    }   

    /// <summary>
    /// The ids are non-nullable ints, so a response that omits one deserializes to 0.
    /// </summary>
    public class CreateJobOrderResponse : BaseResponse
    {
        public int job_id { get; set; }
        public int job_instance { get; set; }
        public int job_order_id { get; set; }
    }
}
