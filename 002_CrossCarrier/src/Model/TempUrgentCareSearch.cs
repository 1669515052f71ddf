/*
 * Binds the JSON "locations" array to urgentCares through the JsonProperty name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class TempUrgentCareSearch
    {
        [JsonProperty(PropertyName = "locations")]
        public List<TempUrgentCare> urgentCares { get; set; }
    }
}
