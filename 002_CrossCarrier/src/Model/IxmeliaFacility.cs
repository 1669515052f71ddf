/*
 * Describes one provider or facility search result as it arrives in JSON. Every scalar field,
 * including coordinates, distance, star rating and the yes/no-style flags, is kept as a string, so
 * callers must parse any value they need as a number or boolean. The list fields are null when the
 * key is missing from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class IxmeliaFacility
    {
        [JsonProperty(PropertyName = "acceptingNewPatients")]
        public string acceptingNewPatients { get; set; }

        /// <summary>
        /// Latitude and longitude are stored as text and must be parsed before any distance or map
        /// calculation.
        /// </summary>
        [JsonProperty(PropertyName = "addressLat")]
        public string addressLat { get; set; }

        [JsonProperty(PropertyName = "addressLong")]
        public string addressLong { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string city { get; set; }

        [JsonProperty(PropertyName = "distance")]
        public string distance { get; set; }

        [JsonProperty(PropertyName = "entityType")]
        public string entityType { get; set; }

        /// <summary>
        /// Expertise, provider type and specialty each come as a list of plain strings.
        /// </summary>
        [JsonProperty(PropertyName = "expertiseList")]
        public List<string> expertiseList { get; set; }

        [JsonProperty(PropertyName = "firstName")]
        public string firstName { get; set; }

        /// <summary>
        /// The appointment and program flags are strings, not bools, so callers compare the text
        /// themselves.
        /// </summary>
        [JsonProperty(PropertyName = "hasEveningAppt")]
        public string hasEveningAppt { get; set; }

        [JsonProperty(PropertyName = "hasPreferredProgram")]
        public string hasPreferredProgram { get; set; }

        [JsonProperty(PropertyName = "hasWeekendAppt")]
        public string hasWeekendAppt { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string lastName { get; set; }

        [JsonProperty(PropertyName = "phone")]
        public string phone { get; set; }

        [JsonProperty(PropertyName = "providerName")]
        public string providerName { get; set; }

        [JsonProperty(PropertyName = "providerTypeList")]
        public List<string> providerTypeList { get; set; }

        [JsonProperty(PropertyName = "relevanceNbr")]
        public string relevanceNbr { get; set; }

        [JsonProperty(PropertyName = "specialtyList")]
        public List<string> specialtyList { get; set; }

        [JsonProperty(PropertyName = "starRating")]
        public string starRating { get; set; }

        [JsonProperty(PropertyName = "state")]
        public string state { get; set; }

        [JsonProperty(PropertyName = "street")]
        public string street { get; set; }

        /// <summary>
        /// uniqueId is the only field here that looks like an identifier for the result.
        /// </summary>
        [JsonProperty(PropertyName = "uniqueId")]
        public string uniqueId { get; set; }

        [JsonProperty(PropertyName = "zip")]
        public string zip { get; set; }
    }
}
