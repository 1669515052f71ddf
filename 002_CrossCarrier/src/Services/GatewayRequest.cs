// One gateway request the way the Gtwy* services make it
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    internal static class GatewayRequest
    {
        public static readonly object NoBody = new object(); // a member that sends no request body

        /// <summary>
        /// The gateway call each member makes: the secured request (its body as JSON unless NoBody), the analytics report, the gateway's check, then the content read into the response; any failure comes back as the response's error.
        /// </summary>
        public static async Task<ServiceResponse<T>> Send<T>(HttpMethod method, string requestUri, object body, CancellationToken cToken, Func<string, T> read) where T : class
        {
            try
            {
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(method, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    if (body != NoBody)
                    {
                        request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    }
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<T>(read(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<T>(ex);
            }
        }
    }
}
