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
        public async Task<ServiceResponse<ProviderSearchResponse>> GetFilteredPharmaciesNearLocationAPI(double latitude, double longitude, int searchRadius, ProviderSearchFilter filterObj, CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.POST_FILTERED_PHARMACIES_NEAR_LOCATION;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "latitude", latitude }, { "longitude", longitude }, { "searchRadius", searchRadius }, { "filterObj", filterObj } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ProviderSearchResponse>(JsonConvert.DeserializeObject<ProviderSearchResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ProviderSearchResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PharmacyDefault>> GetDefaultPharmacyAPI(double latitude, double longitude, CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_DEFAULT_PHARMACY + "?latitude=" + Convert.ToString(latitude, System.Globalization.CultureInfo.InvariantCulture) + "&longitude=" + Convert.ToString(longitude, System.Globalization.CultureInfo.InvariantCulture);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PharmacyDefault>(JsonConvert.DeserializeObject<PharmacyDefault>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PharmacyDefault>(ex);
            }
        }
    }
}
