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
    /// Calls the plan's gateway for IFaxService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyFaxService : IFaxService
    {
        public async Task<ServiceResponse<string>> SendFax(CancellationToken cToken, string cardType, string depSeqNo, string faxNumber)
        {
            try
            {
                var requestUri = URLConstants.FAX_URL + "?faxNo=" + Uri.EscapeDataString(faxNumber ?? string.Empty) + "&cardType=" + Uri.EscapeDataString(cardType ?? string.Empty) + "&depSeqNo=" + Uri.EscapeDataString(depSeqNo ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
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
