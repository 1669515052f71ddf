/*
 * Plain data for a pharmacy: network and preferred flags, an Address, and PharmacyType, which is
 * read and written by its enum name.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    using CrossCarrier.Enums;

    public class Pharmacy
    {
        public Pharmacy()
        {

        }

        public string ID { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PharmacyType PharmacyType { get; set; }

        public bool InNetworkIndicator { get; set; }
        public bool PreferredIndicator { get; set; }

        public string Name { get; set; }
        public Address Address { get; set; }
        public string Phone { get; set; }
    }
}
