/*
 * Models a job-order change in two shapes that share the same order-level fields and per-worker
 * WorkerAssignment entries. ChangeJobOrderInput holds attributes as a ServiceRequestJobOrderRealm.
 * ChangeJobOrderRequest, the change_job_order/ payload, holds them as lists of Attribute objects.
 * The request declares Attribute twice, once at order level and once inside its WorkerAssignment,
 * with identical members but as distinct classes, so a value of one cannot go into a list of the
 * other without copying. ChangeJobOrderResponse returns job_id, job_instance and job_order_id.
 */
using System;
using System.Collections.Generic;
using PelleRa.Models.Common;

namespace PelleRa.Models.ChangeJobOrder
{
    /// <summary>
    /// Its nested WorkerAssignment is a separate class from ChangeJobOrderRequest.WorkerAssignment
    /// despite the same name, and it takes attributes as a realm object instead of a list.
    /// </summary>
    public class ChangeJobOrderInput
    {
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public string ext_order_id { get; set; }
        public string end_date { get; set; }
        public List<DayOfWeek> day_list { get; set; }
        public Int32? worker_count { get; set; }
        public Int32[] provider_list { get; set; }
        public List<WorkerAssignment> worker_assignments { get; set; }
        public ServiceRequestJobOrderRealm attrib_list { get; set; }

        public class WorkerAssignment
        {
            public Int32 provider_id { get; set; }
            public string ext_assignment_id { get; set; }
            public string end_date { get; set; }
            public List<DayOfWeek> day_list { get; set; }
            public ServiceRequestJobOrderRealm attrib_list { get; set; }
        }
    }
    /// <summary>
    /// endpoint is a const, so it belongs to the type and is not part of any instance.
    /// </summary>
    public class ChangeJobOrderRequest
    {
        public const string endpoint = "change_job_order/";
        public Int32? job_id { get; set; }
        public Int32? job_instance { get; set; }
        public string ext_order_id { get; set; }
        public string end_date { get; set; }
        public List<DayOfWeek> day_list { get; set; }
        public Int32? worker_count { get; set; }
        public Int32[] provider_list { get; set; }
        public List<WorkerAssignment> worker_assignments { get; set; }
        /// <summary>
        /// Resolves to ChangeJobOrderRequest.Attribute below, not System.Attribute, because nested
        /// members are found before imported namespaces.
        /// </summary>
        public List<Attribute> attrib_list { get; set; }

        public class WorkerAssignment
        {
            public Int32 provider_id { get; set; }
            public string ext_assignment_id { get; set; }
            public string end_date { get; set; }
            public List<DayOfWeek> day_list { get; set; }
            /// <summary>
            /// Inside WorkerAssignment this name binds to the nested WorkerAssignment.Attribute,
            /// which hides the order-level Attribute in this scope.
            /// </summary>
            public List<Attribute> attrib_list { get; set; }

            /// <summary>
            /// One attribute change. Each value_* member is independent and optional, so nothing
            /// here stops several from being set at once.
            /// </summary>
            public class Attribute
            {
                public Int32 attrib_id { get; set; }
                /// <summary>
                /// The initializer defaults action to 1, so new Attribute { attrib_id = 7 } carries
                /// action 1 unless the caller sets another value.
                /// </summary>
                public Int32 action { get; set; } = 1;
                public string value_text { get; set; }
                public string value_image { get; set; }
                public Int32? value_single_list { get; set; }
                /// <summary>
                /// A multi-choice value is a list of objects, each wrapping one choice_id; choices
                /// 3 and 5 become two entries.
                /// </summary>
                public IList<Value_multi_list> value_multi_list { get; set; }
                public Boolean? value_flag { get; set; }
                public Int32? value_count { get; set; }
                public Decimal? value_decimal { get; set; }
                public Value_location value_location { get; set; }
                public Value_place value_place { get; set; }

                public class Value_multi_list
                {
                    public Int32 choice_id { get; set; }
                }

                public class Value_location
                {
                    public Int32? location_id { get; set; }
                    public Decimal? latitude { get; set; }
                    public Decimal? longitude { get; set; }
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
                    public Int32? place_id { get; set; }
                    public string name { get; set; }
                }
            }
        }  
        /// <summary>
        /// Order-level attribute whose members match WorkerAssignment.Attribute one for one, so
        /// keeping the two payloads alike means editing both.
        /// </summary>
        public class Attribute
        {
           public Int32 attrib_id { get; set; }
           public Int32 action { get; set; } = 1;
           public string value_text { get; set; }
           public string value_image { get; set; }
           public Int32? value_single_list { get; set; }
           public IList<Value_multi_list> value_multi_list { get; set; }
           public Boolean? value_flag { get; set; }
           public Int32? value_count { get; set; }
           public Decimal? value_decimal { get; set; }
           public Value_location value_location { get; set; }
           public Value_place value_place { get; set; }

            public class Value_multi_list
            {
                public Int32 choice_id { get; set; }
            }

            public class Value_location
            {
                public Int32? location_id { get; set; }
                public Decimal? latitude { get; set; }
                public Decimal? longitude { get; set; }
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
                public Int32? place_id { get; set; }
                public string name { get; set; }
            }
        }
    }
          
    /// <summary>
    /// These ids are non-nullable, so if never set they read 0 rather than null.
    /// </summary>
    public class ChangeJobOrderResponse : BaseResponse
    {
        public Int32 job_id { get; set; }
        public Int32 job_instance { get; set; }
        public Int32 job_order_id { get; set; }
    }
}
