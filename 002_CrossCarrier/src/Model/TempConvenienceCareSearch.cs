using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class TempConvenienceCareSearch
	{
		[JsonProperty("locations")]
		public List<TempConvenienceCare> convenienceCares { get; set; }
	}

	// the same location fields as an urgent care centre
	public class TempConvenienceCare : TempUrgentCare
	{
	}
}
