using System;

namespace RestAPI.Models
{
    /// <summary>
    /// The answer of one call: the parsed body, the raw texts, and the error, if any.
    /// </summary>
    public class DeserializedWebResponse<T>
    {
        public T DeserializedResponse { get; set; }
        public string RawRequest { get; set; }
        public string RawResponse { get; set; }
        public Exception LastException { get; set; }
    }
}
