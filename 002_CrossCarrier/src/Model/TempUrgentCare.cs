using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class TempUrgentCare
	{
		[JsonProperty("id")]
		public string id { get; set; }

		[JsonProperty("name")]
		public string name { get; set; }

		[JsonProperty("category")]
		public string category { get; set; }

		[JsonProperty("address1")]
		public string address1 { get; set; }

		[JsonProperty("city")]
		public string city { get; set; }

		[JsonProperty("state")]
		public string state { get; set; }

		[JsonProperty("zipcode")]
		public string zipcode { get; set; }

		[JsonProperty("country")]
		public string country { get; set; }

		[JsonProperty("distance")]
		public string distance { get; set; }

		[JsonProperty("additionalLocations")]
		public string additionalLocations { get; set; }

		[JsonProperty("latitude")]
		public string latitude { get; set; }

		[JsonProperty("longitude")]
		public string longitude { get; set; }

		[JsonProperty("phone")]
		public string phone { get; set; }
	}
}
