using System;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	/// <summary>
	/// Base Object
	/// </summary>
	/// <example>
	/// 	    {
	///	      "countryName": "Canada"
	///	    },
	/// </example>
	public class Country
	{
		/// <summary>
		/// A missing "countryName" key leaves this null.
		/// </summary>
		[JsonProperty (PropertyName = "countryName")]
		public string CountryName { get; set; }
    }
}
