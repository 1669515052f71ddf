/*
 * Maps one provider telephone entry from JSON; the primary indicator stays false when its key is
 * absent.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class ProviderTelephoneNumber
	{
		[JsonProperty (PropertyName="primaryTelephoneIndicator")]
		public bool primaryTelephoneIndicator { get; set; }

		[JsonProperty (PropertyName="telephoneNumber")]
		public string telephoneNumber { get; set; }

		[JsonProperty (PropertyName="telephoneUsage")]
		public string telephoneUsage { get; set; }
	}
}
