/*
 * Pairs a status header with a list of plan entries; without JsonProperty attributes, the JSON
 * keys must match these property names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class EvidenceOfCoverage
    {
        public Header header { get; set; }
        public List<Body> body { get; set; }
    }
}
