/*
 * Search filter that serializes its two string lists as the JSON arrays "service" and "waiver".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model {
	public class HCBSSearchFilter {
		[JsonProperty (PropertyName = "service")]
		public List<string> serviceList { get; set; }
		[JsonProperty (PropertyName = "waiver")]
		public List<string> waiverList { get; set; }
	}
}
