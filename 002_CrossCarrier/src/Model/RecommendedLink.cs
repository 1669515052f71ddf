/*
 * A titled group of vendor links that sorts by title. Each vendor entry maps the type_label and
 * vendor_link JSON keys to a display name and a URL.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class RecommendedLink : IComparable<RecommendedLink>
	{
		public RecommendedLink() { }

		public string Title { get; set; }
		public List<RecommendedLinkVendor> VendorLinks { get; set; }

		/// <summary>
		/// Uses culture-sensitive string comparison. A null Title on this instance throws
		/// NullReferenceException.
		/// </summary>
		public int CompareTo (RecommendedLink obj)
		{
		    return Title.CompareTo(obj.Title);
		}
	}

	public class RecommendedLinkVendor
	{
		public RecommendedLinkVendor () { }

		[JsonProperty(PropertyName = "type_label")]
		public string DisplayName { get; set; }

		[JsonProperty(PropertyName = "vendor_link")]
		public string URL { get; set; }
	}
}
