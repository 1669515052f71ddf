/*
 * Pharmacy search around a latitude and longitude: either a filtered list within a search radius,
 * or the default pharmacy for that location.
 */
using System.Threading;
using System.Threading.Tasks;

using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public interface IPharmacySearchService
    {
        Task<ServiceResponse<ProviderSearchResponse>> GetFilteredPharmaciesNearLocationAPI(double latitude, double longitude, int searchRadius, ProviderSearchFilter filterObj, CancellationToken cToken);
        Task<ServiceResponse<PharmacyDefault>> GetDefaultPharmacyAPI(double latitude, double longitude, CancellationToken cToken);
    }
}
