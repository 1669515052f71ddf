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
    /// Calls the plan's gateway for IEvidenceOfCoverageService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyEvidenceOfCoverageService : IEvidenceOfCoverageService
    {
        public async Task<ServiceResponse<EvidenceOfCoverage>> GetEvidenceOfCoverage()
        {
            try
            {
                var requestUri = URLConstants.GET_EVIDENCE_OF_COVERAGE;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<EvidenceOfCoverage>(JsonConvert.DeserializeObject<EvidenceOfCoverage>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<EvidenceOfCoverage>(ex);
            }
        }
    }
}
