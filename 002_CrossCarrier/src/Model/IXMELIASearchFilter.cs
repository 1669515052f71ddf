/*
 * Provider-search filter options deserialized as five parallel code and description lists; the
 * class example shows a single list entry. Each list stays null when its key is missing.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	/// <summary>
	/// Base Object
	/// </summary>
	/// <example>
	/// 	{
	/// 	  "code": "HOSP",
	/// 	  "description": "Hospital"
	/// 	},
	/// </example>
	public class IXMELIASearchFilter
	{
		[JsonProperty (PropertyName = "clinicianTypeList")]
		public List<IXMELIACodeDescription> clinicianTypeList { get; set; }

		[JsonProperty (PropertyName = "expertiseList")]
		public List<IXMELIACodeDescription> expertiseList { get; set; }

		[JsonProperty (PropertyName = "networkList")]
		public List<IXMELIACodeDescription> networkList { get; set; }

		[JsonProperty (PropertyName = "programList")]
		public List<IXMELIACodeDescription> programList { get; set; }

		[JsonProperty (PropertyName = "specialtyList")]
		public List<IXMELIACodeDescription> specialtyList { get; set; }
	}

	/// <summary>
	/// Shared entry type for all five lists; Json.NET requires neither field, so either may be
	/// null.
	/// </summary>
	public class IXMELIACodeDescription
	{
		[JsonProperty (PropertyName = "code")]
		public string code { get; set; }

		[JsonProperty (PropertyName = "description")]
		public string description { get; set; }
	}
}
