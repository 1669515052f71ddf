/*
 * A spinner titled "Programs" with the filter key "programList" and the default isLocal of false;
 * its constructor sets no options.
 */
using System.Collections.Generic;

namespace CrossCarrier.Strategies.ProviderSearch.ProviderSearchFilterOptions
{
    using CrossCarrier.Model;

    public class ProviderProgramOption : SpinnerFilter
    {
        public ProviderProgramOption() : base("Programs", "programList")
        {

        }

        public override List<ProviderSearch> FilterProviders(List<ProviderSearch> providers)
        {
            List<ProviderSearch> filteredProviders = new List<ProviderSearch> { };
            return filteredProviders;
        }
    }
}
