/*
 * Holds the filter state for a find-care screen, which only has content for the pharmacy type.
 * ApplyFilters turns the chosen labels into three boolean flags. GetFilterParams then writes all
 * three flags into a query string, so ApplyFilters must run first for the choices to appear.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Model
{
	using CrossCarrier.Enums;

	public class FindCareFilter
	{
		/// <summary>
		/// Stays null until GetFilterItems runs on a pharmacy screen. For other screen types
		/// GetFilterItems returns null.
		/// </summary>
		List<string> searchFilterItems;
		Dictionary<string, FindCareFilterParam> dictionary;
		Dictionary<string, string> filterDictionary;

		Dictionary<string, string> pharmacyDictionary;

		string[] pharmacySearchFilters;

		FindCareType screenType;

		public FindCareFilter (FindCareType screenType)
		{
			this.dictionary = new Dictionary<string, FindCareFilterParam> ();
			this.filterDictionary = new Dictionary<string, string> ();

			// Maps each display label to its query key. The labels must match those in
			// pharmacySearchFilters and the literals in ApplyFilters.
			this.pharmacyDictionary = new Dictionary<string, string> () {
				{"In-Network", "inNetwork"},
				{"90-Day Retail", "ninetyDayRetail"},
				{"24 Hour Pharmacy", "twentyFourHourPharmacy"},
			};

			this.pharmacySearchFilters = new string[]{ "In-Network", "90-Day Retail", "24 Hour Pharmacy" };


			this.screenType = screenType;
		}

		public bool inNetwork{ get; set; }

		public bool ninetyDayRetail {get; set;}

		public bool twentyFourHourPharmacy { get; set; }

		public string GetFilterTypeTitle ()
		{
			// Only the pharmacy screen has a title. Other types get an empty string.
			if (this.screenType == FindCareType.Pharmacy) {
				return "PHARMACY TYPE";
			}

			return "";
		}

		public List<string> GetFilterItems ()
		{
			if (this.screenType == FindCareType.Pharmacy) {
				this.searchFilterItems = new List<string> (pharmacySearchFilters);
			}

			return this.searchFilterItems;
		}

		public void ApplyFilters (List<string> appliedKeys)
		{
			string queryString = "";
			// Labels are matched exactly and case-sensitively. Any label that is not passed in
			// sets its flag to false.
			inNetwork = appliedKeys.Contains ("In-Network");
			ninetyDayRetail = appliedKeys.Contains ("90-Day Retail");
			twentyFourHourPharmacy = appliedKeys.Contains ("24 Hour Pharmacy");
			if (appliedKeys.Count > 0) {
				foreach (string key in appliedKeys) {

					if (this.pharmacyDictionary.ContainsKey (key)) {
						queryString += pharmacyDictionary [key] + "=true&";
					}

				}
				queryString = queryString.Trim (new char[]{ '&' });
			} else {
				queryString = "";
			}
		}

		public string GetFilterParams ()
		{
			// For pharmacy screens all three keys are always written. Example: with only
			// In-Network applied, the result is
			// "?inNetwork=true&ninetyDayRetail=false&twentyFourHourPharmacy=false". Other screens
			// get just "?".
			string queryString = "?";
			if (screenType == FindCareType.Pharmacy) {
				string inNetworkQuery = inNetwork ? "inNetwork=true" : "inNetwork=false";
				string ninetyDayRetailQuery = ninetyDayRetail ? "ninetyDayRetail=true" : "ninetyDayRetail=false";
				string twentyFourHourPharmacyQuery = twentyFourHourPharmacy ? "twentyFourHourPharmacy=true" : "twentyFourHourPharmacy=false";

				queryString += inNetworkQuery + "&" + ninetyDayRetailQuery + "&" + twentyFourHourPharmacyQuery;
			}

			return queryString;
		}

	}

	/// <summary>
	/// Pairs a query fragment with a flag recording whether it is applied.
	/// </summary>
	public class FindCareFilterParam
	{
		public FindCareFilterParam (string query, bool isApplied)
		{
			this.query = query;
			this.isApplied = isApplied;
		}

		public string query { get; set; }

		public bool isApplied { get; set; }
	}

}
