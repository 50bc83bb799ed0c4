/*
 * Mirrors two JSON reply shapes: a time zone lookup and a geocode result. The lowercase property
 * names match the JSON keys, so binding by name fills them. results is an array, so check its
 * length before reading the first entry's geometry.location.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    public class GoogleTimeZoneResponse
    {
        public string dstOffset { get; set; }
        public string rawOffset { get; set; }
        public string status { get; set; }
        public string timeZoneId { get; set; }
        public string timeZoneName { get; set; }
    }

    public class GoogleGeocodeResponse
    {
        public string status { get; set; }
        public GeocodeResult[] results { get; set; }

        public class GeocodeResult
        {
            public Geometry geometry { get; set; }
        }

        public class Geometry
        {
            public Location location { get; set; }
        }

        public class Location
        {
            public string lat { get; set; }
            public string lng { get; set; }
        }
    }
       
}
