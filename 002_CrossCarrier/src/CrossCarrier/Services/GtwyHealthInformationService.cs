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
    /// Calls the plan's gateway for IHealthInformationService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyHealthInformationService : IHealthInformationService
    {
        public async Task<ServiceResponse<List<LeadPromotion>>> GetHealthInformation(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_HEALTH_INFORMATION;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<List<LeadPromotion>>(JsonConvert.DeserializeObject<List<LeadPromotion>>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<LeadPromotion>>(ex);
            }
        }

        public async Task<ServiceResponse<LeadInteractionExtendedType>> UpdateHealthInformation(CancellationToken cToken, UpdateLeadPromotionObject healthObj)
        {
            try
            {
                var requestUri = URLConstants.PUT_HEALTH_INFORMATION;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Put, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(healthObj), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<LeadInteractionExtendedType>(JsonConvert.DeserializeObject<LeadInteractionExtendedType>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<LeadInteractionExtendedType>(ex);
            }
        }
    }
}
