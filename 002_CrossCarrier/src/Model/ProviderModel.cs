/*
 * Response shapes for provider type and provider specialty lookups. Each reply maps its JSON
 * Entity array to a typed list, next to a success flag and a message. The camel-cased isSuccess
 * key still matches an IsSuccess key on deserialization, because Newtonsoft.Json falls back to
 * case-insensitive name matching.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class GlobalProviderTypeResponse
    {
        [JsonProperty(PropertyName = "Entity")]
        public List<GlobalProviderType> providerTypes { get; set; }

        [JsonProperty(PropertyName = "isSuccess")]
        public bool isSuccess { get; set; }

        [JsonProperty(PropertyName = "Message")]
        public string message { get; set; }
    }

    public class GlobalProviderType
    {
        [JsonProperty(PropertyName = "Code")]
        public string code { get; set; }

        [JsonProperty(PropertyName = "Description")]
        public string description { get; set; }

        /// <summary>
        /// Read as a JSON boolean, and left false when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "ActivityIndicator")]
        public bool activityIndicator { get; set; }
    }

    public class GlobalProviderSpecialtyResponse
    {
        [JsonProperty(PropertyName = "Entity")]
        public List<GlobalProviderSpecialty> providerSpecialties { get; set; }

        [JsonProperty(PropertyName = "isSuccess")]
        public bool isSuccess { get; set; }

        [JsonProperty(PropertyName = "Message")]
        public string message { get; set; }
    }

    public class GlobalProviderSpecialty
    {
        [JsonProperty(PropertyName = "Code")]
        public string code { get; set; }

        [JsonProperty(PropertyName = "Description")]
        public string description { get; set; }
    }
}
