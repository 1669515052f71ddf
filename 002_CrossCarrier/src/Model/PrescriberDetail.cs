/*
 * JSON model of a prescriber's name, address and phone, all as strings, with one check for whether
 * enough contact data is present.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class PrescriberDetail
    {
        [JsonProperty(PropertyName = "address1")]
        public string address1 { get; set; }

        [JsonProperty(PropertyName = "address2")]
        public string address2 { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string city { get; set; }

        [JsonProperty(PropertyName = "firstName")]
        public string firstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string lastName { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        [JsonProperty(PropertyName = "phone")]
        public string phone { get; set; }

        [JsonProperty(PropertyName = "state")]
        public string state { get; set; }

        [JsonProperty(PropertyName = "zip")]
        public string zip { get; set; }

        public bool HasPrescriberInformation()
        {
            // All three of phone, city and name must be non-empty. Address lines, state, zip and
            // the split name fields are not checked, so a record with phone "555", city "X" and
            // name "Y" passes.
            return (!string.IsNullOrEmpty(this.phone) && !string.IsNullOrEmpty(this.city) && !string.IsNullOrEmpty(this.name));
        }
    }
}
