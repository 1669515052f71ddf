/*
 * Plan links deserialized from a "links" array; each entry names coverage, group, member and
 * source as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class PlanSelection
    {
	    public string coverage { get; set; }
	    public string groupId { get; set; }
	    public string memberId { get; set; }
	    public string source { get; set; }
    }

    public class PlanSelectionRootObject
    {
	    [JsonProperty("links")]
	    public List<PlanSelection> PlanSelections { get; set; }
    }
}
