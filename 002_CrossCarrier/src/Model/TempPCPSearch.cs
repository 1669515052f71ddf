/*
 * Deserializes a provider search response. The JSON "locations" array fills pcps, and each entry
 * carries identity, network and tier flags, specialties, languages, address and coordinates.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class TempPCPSearch
	{
		/// <summary>
		/// The JsonProperty attribute fixes the wire key as "locations", so renaming this property
		/// does not change which key is read.
		/// </summary>
		[JsonProperty("locations")]
		public List<TempPCP> pcps { get; set; }
	}

	public class TempPCP
	{
		[JsonProperty("id")]
		public string id { get; set; }

		[JsonProperty("name")]
		public string name { get; set; }

		[JsonProperty("providerType")]
		public string providerType { get; set; }

		/// <summary>
		/// The three flags acceptingPatients, tierOne and inNetworkInd deserialize as bool and
		/// default to false when the key is absent.
		/// </summary>
		[JsonProperty("acceptingPatients")]
		public bool acceptingPatients { get; set; }

		[JsonProperty("tierOne")]
		public bool tierOne { get; set; }

		[JsonProperty("category")]
		public string category { get; set; }

		[JsonProperty("inNetworkInd")]
		public bool inNetworkInd { get; set; }

		[JsonProperty("specialties")]
		public List<string> specialties { get; set; }

		[JsonProperty("gender")]
		public string gender { get; set; }

		[JsonProperty("languages")]
		public List<string> languages { get; set; }

		[JsonProperty("spokenBy")]
		public string spokenBy { get; set; }

		[JsonProperty("education")]
		public List<string> education { get; set; }

		[JsonProperty("hospitals")]
		public List<string> hospitals { get; set; }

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

		/// <summary>
		/// Coordinates and distance are strings, so callers must parse them before any numeric use.
		/// The list fields are null when their keys are missing.
		/// </summary>
		[JsonProperty("latitude")]
		public string latitude { get; set; }

		[JsonProperty("longitude")]
		public string longitude { get; set; }

		[JsonProperty("phone")]
		public string phone { get; set; }
	}
}
