/*
 * A local Yes/No spinner for primary care providers. Index 0, the "Yes" entry, keeps providers
 * that have at least one location and pass CheckIfPrimaryCareProvider; "No" copies every provider
 * into a new list.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderPCPOption : SpinnerFilter
    {
        public ProviderPCPOption() : base("Primary Care Provider", "", true)
        {
            SetFilterOptions(new List<string> { "Yes", "No" });
        }

        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch>();
            if (selectedSpinnerIndex == 0)
            {
                foreach (var prvdr in providers)
                {
                    // The checks run left to right and stop at the first false one, so
                    // CheckIfPrimaryCareProvider is reached only for providers that have a
                    // non-empty location list.
                    if (prvdr.locations != null && prvdr.locations.Count > 0 && prvdr.CheckIfPrimaryCareProvider())
                    {
                        filteredProviders.Add(prvdr);
                    }
                }
            }
            else
            {
                filteredProviders.AddRange(providers);
            }
            return filteredProviders;

        }
    }
}
