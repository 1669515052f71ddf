/*
 * Free-text filter on hospital affiliation. Empty input returns a new list with every provider.
 * Otherwise a provider is kept when any hospital name on its first location contains the input,
 * ignoring case. Other locations are not examined.
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderHospitalAffiliationOption : TextInputFilter
    {
		public ProviderHospitalAffiliationOption()
			: base("Hospital Affiliation", "Hospital Affiliation", "", true)
        {
        }

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			if (!string.IsNullOrEmpty(inputText)) {
				foreach (ProviderSearch provider in providers) {
					if (provider.locations != null && provider.locations.Count > 0) {
						var hospitalAffiliations = provider.locations[0].hospitalAffiliations;
						if (hospitalAffiliations != null && hospitalAffiliations.Count > 0) {
							foreach (string hospital in hospitalAffiliations) {
								if (hospital.ToLower().Contains(inputText.ToLower())) {
									filteredProviders.Add(provider);
									// Stops after the first matching hospital so each provider
									// appears at most once.
									break;
								}
							}
						}
					}
				}
			} else {
				filteredProviders.AddRange(providers);
			}

			return filteredProviders;
		}
    }
}
