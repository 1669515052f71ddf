/*
 * Defines the small code and text wrappers used by contact items, and the telephone entry that
 * reuses two of them.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model.EPMP
{
    public class CommunicationTypeCode
    {
        [JsonProperty("code")]
        public string code { get; set; }
    }

    public class CommunicationTypeDescription
    {
        [JsonProperty("text")]
        public string text { get; set; }
    }

    public class ElectronicMessageFormatTypeCode
    {
        [JsonProperty("code")]
        public string code { get; set; }
    }


    /// <summary>
    /// Unlike the other types here, this class sets no JsonProperty names, so its properties
    /// serialize under their own names. Its nested objects also start as empty instances.
    /// </summary>
    public class TelephoneItem
    {
        public string telephoneNumber { get; set; }
        public string primaryTelephoneIndicator { get; set; }
        public CommunicationTypeCode communicationTypeCode { get; set; } = new CommunicationTypeCode();
        public CommunicationTypeDescription communicationTypeDescription { get; set; } = new CommunicationTypeDescription();
    }
}
