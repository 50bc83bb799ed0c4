/*
 * Pairs a caller-chosen identifier with a deserialized web response, so results can be matched
 * back to their request.
 */
using RestAPI.Models;

namespace PelleRa
{
    public class DeserializedWebResponseResult<T>
    {
        public string Identifier { get; set; }
        public DeserializedWebResponse<T> DeserializedWebResponse { get; set; }

        public DeserializedWebResponseResult(string identifier, DeserializedWebResponse<T> webResponse)
        {
            Identifier = identifier;
            DeserializedWebResponse = webResponse;
        }
    }
}
