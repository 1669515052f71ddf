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
    /// Calls the plan's gateway for IPillInfoService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyPillInfoService : IPillInfoService
    {
        public async Task<ServiceResponse<List<PillInfo>>> GetPillInfo(CancellationToken cToken, string imprintSideOne, String colorId, String shapeId, int maxResults)
        {
            try
            {
                var requestUri = URLConstants.GET_PILL_INFO + "?imprintSideOne=" + Uri.EscapeDataString(imprintSideOne ?? string.Empty) + "&colorId=" + Uri.EscapeDataString(colorId ?? string.Empty) + "&shapeId=" + Uri.EscapeDataString(shapeId ?? string.Empty) + "&maxResults=" + Convert.ToString(maxResults, System.Globalization.CultureInfo.InvariantCulture);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<List<PillInfo>>(JsonConvert.DeserializeObject<List<PillInfo>>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<PillInfo>>(ex);
            }
        }
    }
}
