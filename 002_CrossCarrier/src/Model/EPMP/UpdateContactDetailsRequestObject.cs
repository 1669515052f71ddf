/*
 * Builds the request body for updating contact details. An UpdateContactDetails holds action
 * items, and each action item pairs a new set and an old set of electronic and telephone entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model.EPMP
{
    /// <summary>
    /// Uses the same JSON names as OldItem, so the two serialize identically and differ only in
    /// where ActionItem places them.
    /// </summary>
    public class NewItem
    {
        [JsonProperty("electronicContactItems")]
        public List<ElectronicContactItem> NewElectronicContactItems { get; set; } = new List<ElectronicContactItem>();
        [JsonProperty("telephoneItems")]
        public List<TelephoneItem> NewTelephoneItems { get; set; } = new List<TelephoneItem>();
    }

    public class OldItem
    {
        [JsonProperty("electronicContactItems")]
        public List<ElectronicContactItem> OldElectronicContactItems { get; set; } = new List<ElectronicContactItem>();
        [JsonProperty("telephoneItems")]
        public List<TelephoneItem> OldTelephoneItems { get; set; } = new List<TelephoneItem>();
    }

    /// <summary>
    /// Both sides start as empty instances with empty lists, so a freshly built action item
    /// serializes with empty arrays rather than nulls.
    /// </summary>
    public class ActionItem
    {
        [JsonProperty("newItem")]
        public NewItem newItem { get; set; } = new NewItem();
        [JsonProperty("oldItem")]
        public OldItem oldItem { get; set; } = new OldItem();
    }

    public class UpdateContactDetails
    {
        [JsonProperty("id")]
        public string id { get; set; }
        [JsonProperty("userType")]
        public string userType { get; set; }
        [JsonProperty("userId")]
        public string userId { get; set; }
        [JsonProperty("sysSourceCode")]
        public string sysSourceCode { get; set; }
        [JsonProperty("callingAppName")]
        public string callingAppName { get; set; }
        /// <summary>
        /// Starts empty; ActionItem entries are added to it before the request is serialized.
        /// </summary>
        [JsonProperty("actionItems")]
        public List<ActionItem> actionItems { get; set; } = new List<ActionItem>();
    }
}
