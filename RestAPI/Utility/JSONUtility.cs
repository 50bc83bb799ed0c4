/*
 * Passes straight through to Newtonsoft JsonConvert with its default settings and adds no error
 * handling of its own.
 */
using Newtonsoft.Json;

namespace RestAPI.Utility
{
    public static class JSONUtility
    {
        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
