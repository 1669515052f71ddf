/*
 * Result of placing an order: status, confirmation number and amount, each read as a string, so
 * the amount needs parsing before any arithmetic.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class MOMOrderConfirmation
    {
        [JsonProperty(PropertyName = "orderStatus")]
        public string orderStatus { get; set; }

        [JsonProperty(PropertyName = "orderConfirmationNumber")]
        public string orderConfirmationNumber { get; set; }

        [JsonProperty(PropertyName = "orderAmount")]
        public string orderAmount { get; set; }    
    }
   
}
