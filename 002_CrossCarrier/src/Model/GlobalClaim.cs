/*
 * Claim submission payload whose Json.NET property names match the C# names one for one. Every
 * field is a string, including date of service, birth date and billed amount, so serialization
 * checks no format or number; only typeOfService has the TypesOfService type. The image field
 * carries the attachment as a string alongside its name and type.
 */
using Newtonsoft.Json;
using CrossCarrier.Model;


namespace CrossCarrier.Model
{
    public class GlobalClaim
    {
        [JsonProperty(PropertyName = "claimNickname")]
        public string claimNickname { get; set; }
        [JsonProperty(PropertyName = "currencyBilled")]
        public string currencyBilled { get; set; }
        [JsonProperty(PropertyName = "dateOfService")]
        public string dateOfService { get; set; }
        [JsonProperty(PropertyName = "diagnosis")]
        public string diagnosis { get; set; }
        [JsonProperty(PropertyName = "image")]
        public string image { get; set; }
        [JsonProperty(PropertyName = "imageName")]
        public string imageName { get; set; }
        [JsonProperty(PropertyName = "imageType")]
        public string imageType { get; set; }
        [JsonProperty(PropertyName = "otherService")]
        public string otherService { get; set; }
        [JsonProperty(PropertyName = "patientDateOfBirth")]
        public string patientDateOfBirth { get; set; }
        [JsonProperty(PropertyName = "patientName")]
        public string patientName { get; set; }
        [JsonProperty(PropertyName = "providerCity")]
        public string providerCity { get; set; }
        [JsonProperty(PropertyName = "providerCountry")]
        public string providerCountry { get; set; }
        [JsonProperty(PropertyName = "providerName")]
        public string providerName { get; set; }
        [JsonProperty(PropertyName = "servicesProvided")]
        public string servicesProvided { get; set; }
        /// <summary>
        /// Kept as text, so callers alone pair this amount with currencyBilled; no decimal parsing
        /// happens here.
        /// </summary>
        [JsonProperty(PropertyName = "totalBilledAmount")]
        public string totalBilledAmount { get; set; }
        [JsonProperty(PropertyName = "typeOfService")]
        public TypesOfService typeOfService { get; set; }
    }
}
