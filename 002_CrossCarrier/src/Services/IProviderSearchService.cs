/*
 * Searches providers by search node and location filter, paged by start index and limit and
 * narrowed by a filter object. Details are fetched for one provider within its search node.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IProviderSearchService
    {
        Task<ServiceResponse<ProviderSearchResponse>> GetProviders(ProviderSearchNode searchNode, ProviderSearchLocationFilter locationFilter, int startIndex, int limit, ProviderSearchFilter filterObj, CancellationToken cToken);
        Task<ServiceResponse<SearchDetailsResponse>> GetProviderDetails(ProviderSearch provider, ProviderSearchNode searchNode, CancellationToken cToken);
    }
}
