/*
 * Maps one provider opening-hours entry from JSON, keeping the day and both hours as raw strings.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class ProviderHoursOfOperation
	{
		[JsonProperty (PropertyName = "dayOfWeek")]
		public string dayOfWeek { get; set; }

		[JsonProperty (PropertyName = "fromHour")]
		public string fromHour { get; set; }

		[JsonProperty (PropertyName = "toHour")]
		public string toHour { get; set; }
	}
}
