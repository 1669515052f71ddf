/*
 * Data shapes for a currencies JSON payload, mapped with Newtonsoft attributes: a response object
 * holding a list of currency records, each carrying a code, a name, decimal places and several
 * indicator strings under the payload's own key names.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class CurrenciesResponse
    {
        /// <summary>
        /// Stays null when the payload has no "currencies" key, because the parameterless
        /// constructor does not create a list.
        /// </summary>
        [JsonProperty(PropertyName = "currencies")]
        public System.Collections.Generic.List<Currency> Currencies { get; set; }

        public CurrenciesResponse()
        {
        }
    }

    public class Currency
    {
        [JsonProperty(PropertyName = "currencyCode")]
        public string currencyCode { get; set; }

        [JsonProperty(PropertyName = "currencyName")]
        public string currencyName { get; set; }

        [JsonProperty(PropertyName = "decimalPlaces")]
        public decimal decimalPlaces { get; set; }

        [JsonProperty(PropertyName = "tertyIndicator")]
        public string tertyIndicator { get; set; }

        [JsonProperty(PropertyName = "transCodeIndicator")]
        public string transCodeIndicator { get; set; }

        [JsonProperty(PropertyName = "defTransCode")]
        public string defTransCode { get; set; }

        [JsonProperty(PropertyName = "activeIndicator")]
        public string activeIndicator { get; set; }
    }
}
