/*
 * A local spinner whose title and key come from the caller; its options are filled elsewhere
 * through SetFilterOptions. Index 0 returns the input list itself, unfiltered. Any other selection
 * keeps providers whose GetProviderType equals the selected text, compared ordinally and ignoring
 * case.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderFacilityTypeOption : SpinnerFilter
    {
        public ProviderFacilityTypeOption(string newTitle, string newKey) : base(newTitle, newKey, true)
        {
        }
        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            //filter facilities (user selected facility type)
            List<ProviderSearch> filteredProviders = new List<ProviderSearch> { };
            if (selectedSpinnerIndex == 0)
            {
                return providers;
            }
            foreach (ProviderSearch prvdr in providers)
            {
                // Whole strings are compared, so "Urgent Care" does not match "Urgent Care
                // Center".
                if (string.Compare(prvdr.GetProviderType(), GetSelectedOption(), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    filteredProviders.Add(prvdr);
                }
            }
            return filteredProviders;
        }
    }
}
