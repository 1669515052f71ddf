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
    /// Calls the plan's gateway for IHRService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyHealthInfoRecordService : IHRService
    {
        public async Task<ServiceResponse<List<HealthRecord>>> GetHealthInfoRecord(CancellationToken cToken, bool IsDetailsPageClick)
        {
            try
            {
                var requestUri = URLConstants.GET_HEALTH_INFO_RECORD + "?IsDetailsPageClick=" + Convert.ToString(IsDetailsPageClick, System.Globalization.CultureInfo.InvariantCulture);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<List<HealthRecord>>(JsonConvert.DeserializeObject<HealthInfoRecord>(content).HealthRecords);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<HealthRecord>>(ex);
            }
        }
    }
}
