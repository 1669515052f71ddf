using System.Collections.Generic;
using Newtonsoft.Json;
using CrossCarrier.Enums;

namespace CrossCarrier.Model
{
	public class TempQuickCareSearch
	{
		[JsonProperty("locations")]
		public List<TempQuickCare> quickCares { get; set; }
	}

	// the location fields of an urgent care centre, and its kind of care
	public class TempQuickCare : TempUrgentCare
	{
		[JsonProperty("type")]
		public FindCareType type { get; set; }
	}
}
