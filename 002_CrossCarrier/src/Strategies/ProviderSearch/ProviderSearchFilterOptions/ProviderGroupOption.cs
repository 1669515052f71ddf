/*
 * Free-text filter on group affiliation. Empty input returns a new list with every provider.
 * Otherwise a provider is kept when any group name on its first location contains the input,
 * ignoring case: "heal" matches "Valley Health Group".
 */
using System;
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
	using ProviderSearch = CrossCarrier.Model.ProviderSearch;

	public class ProviderGroupOption : TextInputFilter
    {
		public ProviderGroupOption()
			: base("Group", "Group", "", true)
        {
        }

		public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
		{
			var filteredProviders = new List<ProviderSearch>();
			if (!string.IsNullOrEmpty(inputText)) {
				foreach (ProviderSearch provider in providers) {
					if (provider.locations != null && provider.locations.Count > 0) {
						var groupAffiliations = provider.locations[0].groupAffiliations;
						if (groupAffiliations != null && groupAffiliations.Count > 0) {
							foreach (ProviderGroupAffiliation group in groupAffiliations) {
								if (group.groupName.ToLower().Contains(inputText.ToLower())) {
									filteredProviders.Add(provider);
									// Stops after the first matching group so a provider is added
									// once even when several of its groups match.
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
