/*
 * Deserializes a clinician search response, made of a clinician list and an incompleteData flag.
 * Each clinician's property names match their JSON keys one-to-one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class IxmeliaClinicianResponse
    {
        [JsonProperty("clinicianList")]
        public List<IxmeliaClinician> clinicianList { get; set; }

        /// <summary>
        /// Read straight from the payload. Nothing in these types reads it or trims clinicianList
        /// based on it.
        /// </summary>
        [JsonProperty("incompleteData")]
        public bool incompleteData { get; set; }
    }

    public class IxmeliaClinician
    {
        /// <summary>
        /// Every scalar field here, including yes/no flags, coordinates, distance, rating and
        /// relevance, is typed as a string. Callers must parse or compare text themselves, and a
        /// missing key leaves the field null.
        /// </summary>
        [JsonProperty("acceptingNewPatients")]
        public string acceptingNewPatients { get; set; }

        [JsonProperty("addressLat")]
        public string addressLat { get; set; }

        [JsonProperty("addressLong")]
        public string addressLong { get; set; }

        [JsonProperty("city")]
        public string city { get; set; }

        [JsonProperty("distance")]
        public string distance { get; set; }

        [JsonProperty("entityType")]
        public string entityType { get; set; }

        /// <summary>
        /// The list fields are null when the key is absent from the payload, not empty.
        /// </summary>
        [JsonProperty("expertiseList")]
        public List<string> expertiseList { get; set; }

        [JsonProperty("firstName")]
        public string firstName { get; set; }

        [JsonProperty("hasEveningAppt")]
        public string hasEveningAppt { get; set; }

        [JsonProperty("hasPreferredProgram")]
        public string hasPreferredProgram { get; set; }

        [JsonProperty("hasWeekendAppt")]
        public string hasWeekendAppt { get; set; }

        [JsonProperty("lastName")]
        public string lastName { get; set; }

        [JsonProperty("phone")]
        public string phone { get; set; }

        [JsonProperty("providerName")]
        public string providerName { get; set; }

        [JsonProperty("providerTypeList")]
        public List<string> providerTypeList { get; set; }

        [JsonProperty("relevanceNbr")]
        public string relevanceNbr { get; set; }

        [JsonProperty("specialtyList")]
        public List<string> specialtyList { get; set; }

        [JsonProperty("starRating")]
        public string starRating { get; set; }

        [JsonProperty("state")]
        public string state { get; set; }

        [JsonProperty("street")]
        public string street { get; set; }

        [JsonProperty("uniqueId")]
        public string uniqueId { get; set; }

        [JsonProperty("zip")]
        public string zip { get; set; }
    }
}
