using System.Collections.Generic;

namespace RestAPI
{
    /// <summary>
    /// One REST call: the base URL, the endpoint joined to it, and the headers to send.
    /// </summary>
    public class WebRequest
    {
        public string URL { get; set; }
        public string Endpoint { get; set; }
        public Dictionary<string, string> HeaderList { get; set; }
        public string ContentType { get; set; }
        public string Accept { get; set; }
    }
}
