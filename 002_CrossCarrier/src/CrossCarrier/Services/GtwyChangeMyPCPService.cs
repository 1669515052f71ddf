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
    /// Calls the plan's gateway for IChangeMyPCP, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyChangeMyPCPService : IChangeMyPCP
    {
        public async Task<ServiceResponse<ChangeMyPcp>> NotifyMemberServices(CancellationToken cToken, string phoneNumber, string callTime)
        {
            try
            {
                var requestUri = URLConstants.POST_NOTIFY_MEMBER_SERVICES;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "phoneNumber", phoneNumber }, { "callTime", callTime } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ChangeMyPcp>(JsonConvert.DeserializeObject<ChangeMyPcp>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ChangeMyPcp>(ex);
            }
        }
    }
}
