/*
 * Dorlezo provider search calls. GetSearchMeta returns search metadata. The other eight methods
 * share one signature: each takes the session cookie collection, a location filter and a filter
 * object, and returns a DorlezoProviderSearchResponse for one provider category, from convenience
 * care to dentists. IDorlezoProviderMapper.MapProvider turns the ProviderInfo entries in that
 * response into ProviderSearch models.
 */
using System.Net;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Services.Dorlezo.Api.Responses;

namespace CrossCarrier.Services.Dorlezo.Api
{
    public interface IDorlezoProviderSearchApiClient
    {
        Task<DorlezoProviderSearchMetaResponse> GetSearchMeta(CookieCollection sessionCookie);
        /// <summary>
        /// The seven methods below take the same parameter list, and only the provider category
        /// requested differs, so a caller picks one method per category.
        /// </summary>
        Task<DorlezoProviderSearchResponse> GetConvenienceCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetUrgentCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetEmergencyCareResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetHospitalResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetAncillaryFacilityResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetPrimaryCarePhysicianResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetSpecialistResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
        Task<DorlezoProviderSearchResponse> GetDentistResults(CookieCollection sessionCookie, ProviderSearchLocationFilter locationFilter, ProviderSearchFilter filterObj);
    }
}
