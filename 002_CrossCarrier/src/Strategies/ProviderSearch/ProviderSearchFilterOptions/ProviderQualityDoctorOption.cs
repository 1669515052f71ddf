/*
 * Spinner with options "Yes" and "No". Index 0 keeps only providers that have at least one
 * location and pass CheckIfQualityDoctor. Any other index, including "No", returns a new list with
 * every provider.
 */
using System.Collections.Generic;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderQualityDoctorOption : SpinnerFilter
    {
		public ProviderQualityDoctorOption()
			: base("Quality Doctor", string.Empty, true)
        {
			SetFilterOptions (new List<string>{ "Yes", "No" });
        }

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			if (selectedSpinnerIndex == 0) {
				foreach (ProviderSearch provider in providers) {
					if (provider.locations != null && provider.locations.Count > 0) {
						if (provider.CheckIfQualityDoctor()) {
							filteredProviders.Add(provider);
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
