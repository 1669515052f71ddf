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
    /// Calls the plan's gateway for IGlobalUnreadAlertsService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyUnreadAlertsCountService : IGlobalUnreadAlertsService
    {
        public async Task<ServiceResponse<string>> GetUnreadAlertsCount(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_UNREAD_ALERTS_COUNT;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<string>(content);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }
    }
}
