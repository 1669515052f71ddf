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
    /// Calls the plan's gateway for IGlobalLocationUpdateService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyGlobalPostLocationUpdates : IGlobalLocationUpdateService
    {
        public async Task<ServiceResponse<string>> SendLocationUpdates(CancellationToken cToken, string firstName, string lastName, string dateOfBirth, string employeeId, string deviceId, double latitude, double longitude)
        {
            try
            {
                var requestUri = URLConstants.POST_SEND_LOCATION_UPDATES;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "firstName", firstName }, { "lastName", lastName }, { "dateOfBirth", dateOfBirth }, { "employeeId", employeeId }, { "deviceId", deviceId }, { "latitude", latitude }, { "longitude", longitude } }), Encoding.UTF8, "application/json");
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
