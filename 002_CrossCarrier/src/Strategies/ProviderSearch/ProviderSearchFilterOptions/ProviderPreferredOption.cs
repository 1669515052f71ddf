/*
 * Checkbox filter that narrows to preferred providers through ProviderSearchFilter when checked.
 * When unchecked it returns the input list itself rather than a copy, so changes to the result
 * affect the caller's list.
 */
using System.Collections.Generic;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderPreferredOption : CheckboxFilter
	{
		public ProviderPreferredOption() : base("Preferred Only", "", "", true)
		{
		}

		public override List<ProviderSearch> FilterProviders (List<ProviderSearch> providers)
		{
			return isChecked ? ProviderSearchFilter.FilterProvidersByPreferred (providers) : providers;
		}
	}
}
