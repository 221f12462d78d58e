/*
 * Envelope that every API response is deserialized into: an error flag, code, message and URL
 * beside the typed Result. BaseSAL reads ErrorOccurred and ErrorMessage to decide whether to
 * throw, and otherwise returns Result.
 */
using Newtonsoft.Json;

namespace Shared.SAL.Models
{
    [JsonObject]
    public class ApiResult<T> where T: new()
    {
        [JsonProperty(PropertyName = "ErrorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty(PropertyName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty(PropertyName = "ErrorOccurred")]
        public bool ErrorOccurred { get; set; }

        /// <summary>
        /// The JSON name is "ErrorUrl" while the property is ErrorURL, so this attribute is what
        /// maps one to the other.
        /// </summary>
        [JsonProperty(PropertyName = "ErrorUrl")]
        public string ErrorURL { get; set; }

        [JsonProperty(PropertyName = "Result")]
        public T Result { get; set; }
    }
}
