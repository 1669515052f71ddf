/*
 * Holds a pharmacy record deserialized from JSON, with the same fields as a pharmacy search
 * provider, and builds a one-line display address from its first location.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace CrossCarrier.Model
{
    public class PharmacyDefault
    {
        [JsonProperty(PropertyName = "id")]
        public string id { get; set; }
        [JsonProperty(PropertyName = "otherIds")]
        public List<PharmacySearchOtherId> otherIds { get; set; }
        [JsonProperty(PropertyName = "providerType")]
        public string providerType { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }
        [JsonProperty(PropertyName = "inNetworkInd")]
        public bool inNetworkInd { get; set; }
        [JsonProperty(PropertyName = "locations")]
        public List<PharmacySearchLocation> locations { get; set; }
        [JsonProperty(PropertyName = "languages")]
        public List<PharmacySearchLanguage> languages { get; set; }
        [JsonProperty(PropertyName = "preferredInd")]
        public bool preferredInd { get; set; }
        [JsonProperty(PropertyName = "preferredSeqno")]
        public string preferredSeqno { get; set; }

		/// <summary>
		/// Only the first location is used, joined as address1, a space, city, a comma and space,
		/// state, a space and zip; a null or empty locations list yields the empty string.
		/// </summary>
		public string GetAddressForDisplay()
		{
			if (locations != null && locations.Count > 0)
			{
				return string.Concat(new string[]
				{
					locations[0].address.address1,
					" ",
					locations[0].address.city,
					", ",
					locations[0].address.state,
					" ",
					locations[0].address.zip
				});
			}
			return string.Empty;
		}
    }
}
