/*
 * Maps a balance-due reply from JSON, keeping every value as a string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrossCarrier.Model
{
    public class DueBalanceMedCab
    {
        public DueBalanceMedCab()
        {
        }

        [JsonProperty(PropertyName = "balanceDue")]
        public string balanceDue { get; set; }
        /// <summary>
        /// Filled from the JSON field patientId, not from a field named paymentId.
        /// </summary>
        [JsonProperty(PropertyName = "patientId")]
        public string paymentId { get; set; }
        [JsonProperty(PropertyName = "result")]
        public string result { get; set; }
    }
}
