/*
 * Checkbox filter that, when checked, keeps providers whose gender starts with the same letter as
 * this option's gender.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderGenderOption : CheckboxFilter
    {
		[JsonProperty]
		private string gender { get; set; }

		[JsonConstructor]
		public ProviderGenderOption(string gender) : base(gender, string.Empty, "", true)
        {
			this.gender = gender;
        }

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			if (isChecked) {
				foreach (ProviderSearch provider in providers) {
					string providerGender = provider.providerInfo?.gender;
					// Only first letters are compared, ignoring case, so "Female" matches "f".
					// Providers with no gender are dropped, and an empty option gender drops every
					// provider. The result is a new list either way.
					if (!string.IsNullOrEmpty(gender) &&
						!string.IsNullOrEmpty(providerGender) &&
						providerGender.Substring(0, 1).ToLower() == 
						gender.Substring(0, 1).ToLower()) {
						filteredProviders.Add(provider);
					}
				}
			} else {
				filteredProviders.AddRange(providers);
			}

			return filteredProviders;
		}
    }
}
