/*
 * Root object that Json.NET fills from a "countries" array; Countries stays null when that key is
 * absent.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	/// <summary>
	/// Base Object
	/// </summary>
	public class CountriesResponse
    {
        [JsonProperty (PropertyName = "countries")]
        public List<Country> Countries { get; set; }
    }
}
