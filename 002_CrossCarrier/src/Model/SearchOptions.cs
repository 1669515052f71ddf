/*
 * Maps the JSON lists of language, gender, facility-type, and specialty-group choices for a
 * search, with each entry sharing one item shape. Any list whose key is absent from the JSON stays
 * null, since the constructor creates none.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class HCESearchOptions
	{
		[JsonProperty(PropertyName="languageList")]
		public List<SearchOptionItem> languageList { get; set; }
		[JsonProperty(PropertyName="genderList")]
		public List<SearchOptionItem> genderList { get; set; }
		[JsonProperty(PropertyName="facilityTypes")]
		public List<SearchOptionItem> facilityTypes { get; set; }
		[JsonProperty(PropertyName="specialtyGroupOption")]
		public List<SearchOptionItem> specialtyGroupOption { get; set; }

		public HCESearchOptions ()
		{
		}
	}

	/// <summary>
	/// Carries the same five values as FilterOption as public JSON properties, plus
	/// subCategoryCode.
	/// </summary>
	public class SearchOptionItem
	{
		[JsonProperty(PropertyName="id")]
		public string id { get; set; }
		[JsonProperty(PropertyName="code")]
		public string code { get; set; }
		[JsonProperty(PropertyName="description")]
		public string description { get; set; }
		[JsonProperty(PropertyName="displayName")]
		public string displayName { get; set; }
		[JsonProperty(PropertyName="name")]
		public string name { get; set; }
		[JsonProperty(PropertyName="subCategoryCode")]
		public string subCategoryCode { get; set; }

		public SearchOptionItem ()
		{}
	}
}
