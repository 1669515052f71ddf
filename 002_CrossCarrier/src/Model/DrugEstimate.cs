/*
 * Holds the drug list that Newtonsoft reads from the JSON key "drugs".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class DrugEstimate
    {
        [JsonProperty(PropertyName = "drugs")]
        public List<DrugEstimateDrug> drugs { get; set; }
    }
}
