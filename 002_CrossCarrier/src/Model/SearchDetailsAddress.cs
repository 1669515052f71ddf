/*
 * Holds a postal address filled by a single constructor call and formats its city line for
 * display.
 */
using System;

namespace CrossCarrier.Model
{
	public  class SearchDetailsAddress
	{
			public string Street1 { get; set;}
			public string Street2 { get; set;}
			public string City { get; set; }
			public string State { get; set; }
			public string ZipCode { get; set; }
			public string Country { get; set; }

			public SearchDetailsAddress (string street1, string street2, string city, string state, string zipcode, string country)
			{
				this.Street1 = street1;
				this.Street2 = street2;
				this.City = city;
				this.State = state;
				this.ZipCode = zipcode;
				this.Country = country;
			}

			/// <summary>
			/// Gives, for example, "Springfield, IL 62701"; a null state leaves "Springfield,
			/// 62701" with two spaces.
			/// </summary>
			public string CityStateZip() 
			{
				return String.Format ("{0}, {1} {2}", City, State, ZipCode);
			}
	}
}
