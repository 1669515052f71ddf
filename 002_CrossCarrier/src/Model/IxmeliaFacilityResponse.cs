/*
 * Maps the JSON key "facilityList" onto a list of IxmeliaFacility results.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace CrossCarrier.Model
{
    public class IxmeliaFacilityResponse
    {
        [JsonProperty(PropertyName = "facilityList")]
        public List<IxmeliaFacility> ixmeliaFacilities { get; set; }
    }
}
