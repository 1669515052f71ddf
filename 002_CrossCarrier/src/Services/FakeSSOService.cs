/*
 * Fetches SSO data from the secure chat host over HTTP through one client created per instance.
 * GetRevationUrl sends a secured GET request, records the status code in analytics, reads the
 * body, checks gateway success and deserializes an SSO. Errors during sending or parsing come back
 * inside a ServiceResponse rather than being thrown. The token and app store methods return null.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using CrossCarrier.Model.SSO;

namespace CrossCarrier.Services
{
    public class FakeSSOService : ISSOService
    {

        /// <summary>
        /// Reused by every call on this instance; the 30-second timeout limits each request.
        /// </summary>
        private readonly HttpClient _httpClient;
        public FakeSSOService()
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            _httpClient = new HttpClient(clientHandler)
            {
                Timeout = System.TimeSpan.FromSeconds(30)
            };
        }

        public async Task<ServiceResponse<SSO>> GetRevationUrl(CancellationToken cToken)
        {
            HttpResponseMessage response = null;
            var json = "";
            HttpRequestMessage request = null;

            try
            {
                request = new HttpRequestMessage(HttpMethod.Get, string.Format(EnvManager.Instance.SecureChatRevationHost()));
                request.CreateSecuredHttpMessage();

                try
                {
                    response = await _httpClient.SendAsync(request).ConfigureAwait(false);
                    // Recorded before the success check, so failing status codes are reported too.
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), request.RequestUri.OriginalString));
                    json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The body is already read when this throws, and the inner catch turns the
                    // exception into an error ServiceResponse.
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);

                    return new ServiceResponse<SSO>(json.DeserializeJson<SSO>());
                }
                catch (System.Exception e)
                {
                    return new ServiceResponse<SSO>(e);
                }
            }
            catch (System.Exception e)
            {
                // Only failures while building the request reach here; they are rethrown to the
                // caller.
                response = null;
                request = null;
                throw e;
            }
            finally
            {
                response = null;
                request = null;
            }
        }

        public async Task<ServiceResponse<SSO>> GetSSOTokenAsync(CancellationToken cToken, string partnerIdValue)
        {
            // Callers get null here, not a ServiceResponse.
            return null;
        }

        public async Task<ServiceResponse<AppstoreInfoResponse>> GetAppstoreInfo(CancellationToken cToken , string appId)
        {
            return null;
        }
    }
}
