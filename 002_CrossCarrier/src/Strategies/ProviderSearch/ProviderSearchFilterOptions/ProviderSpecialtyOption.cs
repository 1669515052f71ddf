/*
 * Spinner filter on specialty whose title and key are supplied by the caller.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderSpecialtyOption : SpinnerFilter
	{
		public ProviderSpecialtyOption (string newTitle, string newKey)
			: base(newTitle, newKey, true)
		{
		}

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			// Index 0 returns the input list itself, not a copy. Any other index keeps providers
			// whose GetSpecialtiesWithProviderType contains the selected option text.
			if (selectedSpinnerIndex == 0) {
				//All
				return providers;
			} else {
				foreach (ProviderSearch provider in providers) {
					if (provider.GetSpecialtiesWithProviderType().Contains(GetSelectedOption())) {
						filteredProviders.Add(provider);
					}
				}
			}
			return filteredProviders;
		}
	}
}
