/*
 * Two flags from a JSON reply, each set when the mail-order or the retail prescription call
 * failed.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class PrescriptionStatus
    {
        [JsonProperty(PropertyName = "synevanRxMailOrderCallFailure")]
        public bool synevanRxMailOrderCallFailure { get; set; }

        [JsonProperty(PropertyName = "synevanRxRetailCallFailure")]
        public bool synevanRxRetailCallFailure { get; set; }
    }
}
