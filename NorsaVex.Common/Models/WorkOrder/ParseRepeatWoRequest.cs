/*
 * Wraps a single raw string, JsonString, on top of BaseRequest, with no attributes on it.
 */
namespace NorsaVex.Common.Models.WorkOrder
{
    using NorsaVex.Common.Models.Common;

    public class ParseRepeatWoRequest : BaseRequest
    {
        public string JsonString { get; set; }
    }
}
