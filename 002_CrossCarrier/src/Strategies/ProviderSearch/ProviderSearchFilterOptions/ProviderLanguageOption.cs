/*
 * Spinner filter on spoken language where index 0 passes every provider through in a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrossCarrier.Model;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderLanguageOption : SpinnerFilter
    {
		public ProviderLanguageOption() 
			: base("Language", "", true)
        {
        }

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			if (selectedSpinnerIndex != 0) {
				foreach (ProviderSearch provider in providers) {
					var languages = provider.locations?.FirstOrDefault()?.languages;
					// A provider is kept only if its first location has a languages list and
					// GetLanguages contains the selected option text exactly.
					if (languages != null && provider.GetLanguages().Contains(GetSelectedOption())) {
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
