/*
 * Maps one care-gap record from JSON, with HEDIS codes, descriptions, and an adherence string, and
 * decides adherence by comparing that string to one fixed word.
 */
using System;

using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class GapsInCare
	{
		/// <summary>
		/// Lower-case, so that it matches the lowered Adherence value in IsAdherent.
		/// </summary>
		private const string ADHERENT = "adherent";

		[JsonProperty("adherence")] public string Adherence { get; set; }
		[JsonProperty("categoryRule")] public string CategoryRule { get; set; }
		[JsonProperty("hedisAlteredLongDesc")] public string HedisAlteredLongDesc { get; set; }
		[JsonProperty("hedisAlteredShortDesc")] public string HedisAlteredShortDesc { get; set; }
		[JsonProperty("hedisCode")] public string HedisCode { get; set; }
		[JsonProperty("hedisLongDesc")] public string HedisLongDesc { get; set; }
		[JsonProperty("hedisShortDesc")] public string HedisShortDesc { get; set; }
		[JsonProperty("hedisTitle")] public string HedisTitle { get; set; }
		[JsonProperty("isChecked")] public bool IsChecked { get; set; }

		/// <summary>
		/// Null or empty Adherence counts as not adherent. Otherwise the value is lower-cased with
		/// the current culture and must equal the constant exactly: "Adherent" gives true, while
		/// "non-adherent" or "adherent " with a trailing space gives false.
		/// </summary>
		public bool IsAdherent()
		{
			if (string.IsNullOrEmpty(Adherence)) {
				return false;
			}
			return Adherence.ToLower().Equals(GapsInCare.ADHERENT);
		}
	}
}
