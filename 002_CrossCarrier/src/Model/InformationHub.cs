/*
 * Maps a list of health information entries from JSON; each entry is a date, a category and an
 * event name, all kept as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class HealthInfoRecord
    {
        /// <summary>
        /// Starting with an empty list keeps HealthRecords non-null when the JSON omits it.
        /// </summary>
        public HealthInfoRecord()
        {
            HealthRecords = new List<HealthRecord>();
        }
        [JsonProperty(PropertyName = "InformationHealthRecord")]
        public List<HealthRecord> HealthRecords { get; set; }
    }
    public class HealthRecord
    {
        [JsonProperty(PropertyName = "Date")]
        public string Date { get; set; }
        [JsonProperty(PropertyName = "Category")]
        public string Category { get; set; }
        [JsonProperty(PropertyName = "event")]
        public string eventName { get; set; }
    }
}
