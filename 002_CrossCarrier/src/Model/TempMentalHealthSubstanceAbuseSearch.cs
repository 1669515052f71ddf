using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class TempMentalHealthSubstanceAbuseSearch
	{
		[JsonProperty("locations")]
		public List<TempMentalHealthSubstanceAbuseCare> mhsafCares { get; set; }
	}

	// the same location fields as an urgent care centre
	public class TempMentalHealthSubstanceAbuseCare : TempUrgentCare
	{
	}
}
