/*
 * Models a provider-details response, binding a list of locations and provider info from JSON
 * keys, with an extra SearchDetails that only the second constructor sets.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class SearchDetailsResponse
    {
        /// <summary>
        /// The keys here are capitalized, unlike the camelCase keys in the nested classes; they
        /// must match the payload exactly for binding.
        /// </summary>
        [JsonProperty(PropertyName = "Locations")]
        public List<ProviderDetailLocation> locations { get; set; }

        [JsonProperty(PropertyName = "ProviderInfo")]
        public ProviderDetailProviderInfo providerInfo { get; set; }

        public SearchDetails details { get; set; }

        public SearchDetailsResponse()
        {
        }

        /// <summary>
        /// Sets only details, so locations and providerInfo stay null until they are assigned.
        /// </summary>
        public SearchDetailsResponse(SearchDetails details)
        {
            this.details = details;
        }
    }

    /// <summary>
    /// Holds per-location language, accessibility and transit information as single strings, except
    /// Websites, which is a list.
    /// </summary>
    public class ProviderDetailLocation
    {
        [JsonProperty(PropertyName = "languagesSpokenProvider")]
        public string LanguagesSpokenProvider { get; set; }

        [JsonProperty(PropertyName = "languagesSpokenStaff")]
        public string LanguagesSpokenStaff { get; set; }

        [JsonProperty(PropertyName = "languagesSpokenInterpreter")]
        public string LanguagesSpokenInterpreter { get; set; }

        [JsonProperty(PropertyName = "culturalCompetency")]
        public string CulturalCompetency { get; set; }

        /// <summary>
        /// The property name is plural but the JSON key is singular, so a rename must keep this
        /// attribute.
        /// </summary>
        [JsonProperty(PropertyName = "accessibleIndicator")]
        public string AccessibleIndicators { get; set; }

        [JsonProperty(PropertyName = "websites")]
        public List<string> Websites { get; set; }

        [JsonProperty(PropertyName = "medicalLineInterpreter")]
        public string MedicalLineInterpreter { get; set; }

        [JsonProperty(PropertyName = "publicTransportationStop")]
        public string PublicTransportationStop { get; set; }
    }

    /// <summary>
    /// Binds the serving counties from the "servCounty" key as one string rather than a list.
    /// </summary>
    public class ProviderDetailProviderInfo
    {
        [JsonProperty(PropertyName = "servCounty")]
        public string ServicingCounties { get; set; }
    }
}
