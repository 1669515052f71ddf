/*
 * Checkbox filter for providers accepting new patients. When checked it defers to
 * ProviderSearchFilter; otherwise it returns a new list holding every input provider. The
 * constructor value is passed to the base and also kept in a private JSON property so the
 * JsonConstructor can rebuild the option.
 */
using System.Collections.Generic;
using CrossCarrier.Model;
using Newtonsoft.Json;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderAcceptNewPatientOption : CheckboxFilter
	{
		[JsonProperty]
		private string anp { get; set; }

		[JsonConstructor]
		public ProviderAcceptNewPatientOption(string anp) : base(anp, string.Empty, "", true)
		{
			this.anp = anp;
		}

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			if (isChecked) {
				filteredProviders = ProviderSearchFilter.FilterProvidersByAcceptingNewPatients (providers);
			} else {
				filteredProviders.AddRange(providers);
			}

			return filteredProviders;
		}
	}
}
