/*
 * Spinner offering "Miles" and "Kilometers" that adds no filtering of its own and passes providers
 * straight to SpinnerFilter.
 */
using System.Collections.Generic;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderDistanceOption : SpinnerFilter
    {
		public ProviderDistanceOption() : base("Distance","",true)
        {
			SetFilterOptions (new List<string>{ "Miles", "Kilometers" });
        }

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			return base.FilterProviders(providers);
		}
    }
}
