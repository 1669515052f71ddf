using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IPharmacySearchService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyPharmacySearchService : IPharmacySearchService
    {
        public Task<ServiceResponse<ProviderSearchResponse>> GetFilteredPharmaciesNearLocationAPI(double latitude, double longitude, int searchRadius, ProviderSearchFilter filterObj, CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_FILTERED_PHARMACIES_NEAR_LOCATION, new Dictionary<string, object> { { "latitude", latitude }, { "longitude", longitude }, { "searchRadius", searchRadius }, { "filterObj", filterObj } }, cToken, JsonConvert.DeserializeObject<ProviderSearchResponse>);
        }

        public Task<ServiceResponse<PharmacyDefault>> GetDefaultPharmacyAPI(double latitude, double longitude, CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_DEFAULT_PHARMACY + "?latitude=" + Convert.ToString(latitude, System.Globalization.CultureInfo.InvariantCulture) + "&longitude=" + Convert.ToString(longitude, System.Globalization.CultureInfo.InvariantCulture), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<PharmacyDefault>);
        }
    }
}
