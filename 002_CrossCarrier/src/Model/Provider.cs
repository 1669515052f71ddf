/*
 * Plain data for a care provider: an identifier, name, phone and an Address.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class Provider
    {
        public Provider()
        {

        }

        public string ID { get; set; }
        public string Name { get; set; }
        public Address Address { get; set; }
        public string Phone { get; set; }
    }
}
