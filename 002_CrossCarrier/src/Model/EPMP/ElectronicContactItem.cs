/*
 * Maps one electronic contact entry for a contact-details update: its address, its primary flag
 * and three nested code objects.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model.EPMP
{
    public class ElectronicContactItem
    {
        [JsonProperty("electronicAddress")]
        public string electronicAddress { get; set; }
        [JsonProperty("primaryElectronicAddressIndicator")]
        public string primaryElectronicAddressIndicator { get; set; }
        /// <summary>
        /// The nested objects start as empty instances, so they are non-null when the JSON omits
        /// them or when a new item is built in code.
        /// </summary>
        [JsonProperty("communicationTypeCode")]
        public CommunicationTypeCode communicationTypeCode { get; set; } = new CommunicationTypeCode();
        [JsonProperty("communicationTypeDescription")]
        public CommunicationTypeDescription communicationTypeDescription { get; set; } = new CommunicationTypeDescription();
        [JsonProperty("electronicMessageFormatTypeCode")]
        public ElectronicMessageFormatTypeCode electronicMessageFormatTypeCode { get; set; } = new ElectronicMessageFormatTypeCode();
    }
}
