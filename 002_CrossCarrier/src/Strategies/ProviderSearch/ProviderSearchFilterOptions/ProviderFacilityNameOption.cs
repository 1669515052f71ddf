/*
 * A local text filter, titled and placeholdered "Facility Name", that keeps providers whose
 * facility name contains the typed text, ignoring case. Null or empty input copies every provider
 * through.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderFacilityNameOption : TextInputFilter
    {
        public ProviderFacilityNameOption() : base("Facility Name", "Facility Name", "", true)
        {

        }
        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            //filter facilities (user selected facility name)
            List<ProviderSearch> filteredProviders = new List<ProviderSearch> { };
            if (!string.IsNullOrEmpty(inputText))
            {
                foreach (var prvdr in providers)
                {
                    // This is a substring match on lowered text, with the name taken from GetName
                    // for the CNS_Facilities node: the input "mercy" keeps "Mercy General
                    // Hospital".
                    if (prvdr.GetName(ProviderSearchNode.CNS_Facilities).ToLower().Contains(inputText.ToLower()))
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
