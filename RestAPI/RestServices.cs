using System.Collections.Generic;

namespace RestAPI
{
    /// <summary>
    /// The debug JSON files written since the caller last collected them.
    /// </summary>
    public static class RestServices
    {
        public static List<string> InputJSONFile { get; set; } = new List<string>();
        public static List<string> OutputJSONFile { get; set; } = new List<string>();
    }
}
