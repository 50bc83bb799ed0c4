/*
 * Shared location and place value shapes, plus the common response fields. BaseResponse is
 * partial, so its members can be split across declarations. Each response type that derives from
 * it inherits success, message, an optional error_code and an error_info list.
 */
using System;

namespace PelleRa.Models.Common
{
    public class Value_Location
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

    public class Value_Place
    {
        public Int32? place_id { get; set; }
        public string name { get; set; }
    }

    public partial class BaseResponse
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Int32? error_code  { get; set; }
        public System.Collections.Generic.IList<string> error_info { get; set; }
    }
}
