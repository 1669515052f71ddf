using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Model.SSO;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Asks the Genesys pre-chat service (EnvManager.GetPrechatURLforGenesisChatv2) for a chat session,
    /// sending the member's chat parameters with the SSO open token.
    /// </summary>
    public class GenesisChatService : IGenesisChatService
    {
        public async Task<ServiceResponse<PrechatServiceResponse>> GetPrechatServiceDetails(string openToken, ChatParameters chatParameters, CancellationToken cToken)
        {
            try
            {
                var prechatUrl = EnvManager.Instance.GetPrechatURLforGenesisChatv2();
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, prechatUrl))
                {
                    request.Headers.Add("opentoken", openToken);
                    request.Content = new StringContent(JsonConvert.SerializeObject(chatParameters), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), prechatUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PrechatServiceResponse>(JsonConvert.DeserializeObject<PrechatServiceResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PrechatServiceResponse>(ex);
            }
        }
    }
}
