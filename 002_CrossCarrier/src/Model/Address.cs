/*
 * Holds a postal address and builds display strings and map-search links from it; Newtonsoft.Json
 * maps the parts to lowercase keys. The multi-part constructors turn null parts into empty
 * strings, but the parameterless and nickname-only ones leave them null. Every formatter therefore
 * filters blank parts before joining. GetCityStateZipDisplayNoLastComma builds the last line for
 * both full-address formats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Newtonsoft.Json;
using CrossCarrier.Utilities;

namespace CrossCarrier.Model
{
	public class Address
	{
		public Address ()
		{
		}

		/// <summary>
		/// Null arguments become String.Empty, so each part can be used as a string without checks;
		/// Nickname stays unset.
		/// </summary>
		public Address(string address1, string address2, string city, string state,string zipcode, string country) {
			this.Address1 = address1 ?? String.Empty;
			this.Address2 = address2 ?? String.Empty;
			this.City = city ?? String.Empty;
			this.State = state ?? String.Empty; 
			this.Zipcode = zipcode ?? String.Empty;
			this.Country = country ?? String.Empty;
		}

		/// <summary>
		/// Nickname is stored as given, null included; only the address parts are defaulted.
		/// </summary>
		public Address(string nickname, string address1, string address2, string city, string state,string zipcode, string country) {
			this.Nickname = nickname;
			this.Address1 = address1 ?? String.Empty;
			this.Address2 = address2 ?? String.Empty;
			this.City = city ?? String.Empty;
			this.State = state ?? String.Empty; 
			this.Zipcode = zipcode ?? String.Empty;
			this.Country = country ?? String.Empty;
		}

		/// <summary>
		/// Passes null for address2, which the chained constructor turns into an empty string.
		/// </summary>
		public Address(string address1, string city, string state,string zipcode, string country) : this(address1, null, city, state,zipcode, country)
		{}

		public Address(string nickname)
		{
			this.Nickname = nickname;
		}
				
		public string Nickname { get; set; }

		[JsonProperty(PropertyName = "address1")]
		public string Address1 { get; set; }

		[JsonProperty(PropertyName = "address2")]
		public string Address2 { get; set; }

		[JsonProperty(PropertyName = "city")]
		public string City { get; set; }

		[JsonProperty(PropertyName = "state")]
		public string State { get; set; }

		/// <summary>
		/// Serialized under the key "zip". Nickname has no attribute, so it keeps its property
		/// name.
		/// </summary>
		[JsonProperty(PropertyName = "zip")]
		public string Zipcode { get; set; }

		[JsonProperty(PropertyName = "country")]
		public string Country { get; set; }

		/// <summary>
		/// Joins the street lines and the city/state/zip line with ", ", skipping blank parts; if
		/// only a zip is set, the result is just the zip.
		/// </summary>
		public string GetCompleteAddressDisplay() {
			IEnumerable<string> display = new [] { Address1, Address2, this.GetCityStateZipDisplayNoLastComma() }.Where (ap => !string.IsNullOrWhiteSpace (ap));

			return String.Join (", ", display);
		}

		/// <summary>
		/// Trims each part and puts each one on its own line; Environment.NewLine makes the
		/// separator depend on the platform.
		/// </summary>
		public string GetCompleteAddressWithLineBreak() {
			IEnumerable<string> display = new [] { Address1.NullSafeTrim(), Address2.NullSafeTrim(), this.GetCityStateZipDisplayNoLastComma().NullSafeTrim() }.Where (ap => !string.IsNullOrWhiteSpace (ap));

			return String.Join (Environment.NewLine, display);
		}


		/// <summary>
		/// City and State are joined by ", " first, then the zip is added after a space, so no
		/// comma comes before it. Example: City "A", State "B", Zipcode "123" gives "A, B 123";
		/// with City blank it gives "B 123"; with all three blank it gives an empty string.
		/// </summary>
		public string GetCityStateZipDisplayNoLastComma() {
			var cityStateDisplay = String.Join (", ", new [] { City, this.State }.Where (ap => !string.IsNullOrWhiteSpace (ap)));
			bool hasCityState = !string.IsNullOrWhiteSpace (cityStateDisplay);
			bool hasZip = !string.IsNullOrWhiteSpace (this.Zipcode);

			if (hasCityState && hasZip) {
				return cityStateDisplay + " " + this.Zipcode;
			}

			if (hasCityState) {
				return cityStateDisplay;
			}

			if (hasZip) {
				return this.Zipcode;
			}

			return string.Empty;
		}

		/// <summary>
		/// Address2 and Country are left out of the query; WebUtility.UrlEncode turns spaces into
		/// '+' and percent-escapes the commas.
		/// </summary>
		public string GetMapAddress() {
			var addressDisplay = String.Join (", ", new [] { Address1, City, State, Zipcode }.Where (ap => !string.IsNullOrWhiteSpace (ap)));
			return String.Format("http://maps.apple.com/?address={0}",WebUtility.UrlEncode(addressDisplay));
		}

		/// <summary>
		/// Same query text as GetMapAddress, sent to a different map service.
		/// </summary>
		public string GetGoogleMapAddress() {
			var addressDisplay = String.Join (", ", new [] { Address1, City, State, Zipcode }.Where (ap => !string.IsNullOrWhiteSpace (ap)));
			return String.Format("http://maps.google.co.in/maps?q={0}",WebUtility.UrlEncode(addressDisplay));
		}
	}

	public class AddressWithName : Address
	{
		public string Name { get; set; }

		public AddressWithName() : base()
		{}

 	}
}
