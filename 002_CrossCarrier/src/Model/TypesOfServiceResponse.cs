/*
 * Wraps the list of service types returned by a lookup, each a name with a numeric code. A
 * non-integer typeOfServiceCode in the JSON makes deserialization throw.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{

    public class TypesOfServiceResponse
    {
        [JsonProperty(PropertyName = "typeOfServiceList")]
        public List<TypesOfService> typeOfServiceList { get; set; }
    }

    public class TypesOfService
    {
        [JsonProperty(PropertyName = "typeOfServiceName")]
        public string typeOfServiceName { get; set; }

        [JsonProperty(PropertyName = "typeOfServiceCode")]
        public int typeOfServiceCode { get; set; }
    }
}
