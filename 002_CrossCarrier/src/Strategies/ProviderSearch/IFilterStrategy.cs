/*
 * Builds provider filter sections for a search type from the current results, and reports whether
 * a feature supports name search.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Strategies.ProviderSearch
{
    public interface IFilterStrategy
    {
        Task<IEnumerable<ProviderFilterSection>> GetFilterSections(ProviderSearchNode searchType, IEnumerable<Model.ProviderSearch> currentSearchResults, CancellationToken cToken);
        bool HasNameSearch(Feature searchFeature);
    }
}
