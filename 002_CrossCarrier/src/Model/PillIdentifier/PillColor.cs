using Newtonsoft.Json;

namespace CrossCarrier.Model.PillIdentifier
{
    // A colour choice of the pill identifier, as the colour criteria answer it (same shape as PillShape)
    public class PillColor
    {
        public PillColor(string id, string name)
        {
            this.id = id;
            this.name = name;
        }

        [JsonProperty(PropertyName = "id")]
        public string id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }
    }
}
