/*
 * Holds the filter and sort settings for a facility search as JSON-mapped properties. Every value
 * is a string except facilityTypes, so numeric-looking settings are carried as text and any
 * parsing is left to the caller. The empty constructor leaves every property null until
 * deserialization or assignment fills it.
 */
using System;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class DefaultFilterOptions
	{
		[JsonProperty(PropertyName="affiliatedOnly")]
		public string affiliatedOnly { get; set; }
		[JsonProperty(PropertyName="sortBy")]
		public string sortBy { get; set; }
		[JsonProperty(PropertyName="perPage")]
		public string perPage { get; set; }
		[JsonProperty(PropertyName="address")]
		public string address { get; set; }
		[JsonProperty(PropertyName="radius")]
		public string radius { get; set; }
		[JsonProperty(PropertyName="zipcode")]
		public string zipcode { get; set; }
		[JsonProperty(PropertyName="facilityName")]
		public string facilityName { get; set; }
		[JsonProperty(PropertyName="defaultSort")]
		public string defaultSort { get; set; }
		[JsonProperty(PropertyName="facilityProgramCode")]
		public string facilityProgramCode { get; set; }
		[JsonProperty(PropertyName="facilityServiceCode")]
		public string facilityServiceCode { get; set; }
		/// <summary>
		/// Typed as the non-generic System.Array, so this class doesn't fix the element type.
		/// </summary>
		[JsonProperty(PropertyName="facilityTypes")]
		public Array facilityTypes { get; set; }

		public DefaultFilterOptions ()
		{
		}
	}
}
