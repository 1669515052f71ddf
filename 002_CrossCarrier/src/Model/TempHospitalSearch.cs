using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class TempHospitalSearch
	{
		[JsonProperty("locations")]
		public List<TempHospital> hopitals { get; set; }
	}

	// the same location fields as an urgent care centre
	public class TempHospital : TempUrgentCare
	{
	}
}
