/*
 * Fetches benefit amounts from a configured endpoint over HTTP and parses the JSON reply into a
 * DorlezoBenefitAmountResponse. Both public methods go through one private routine. It resolves
 * the URL through EnvManager, adds the caller's session cookies to a container that all of this
 * instance's requests share, and uses GET or POST depending on whether a member id is given. Each
 * call records the status code with ServicesAnalytics before a non-success status throws.
 */
namespace CrossCarrier.Services.Dorlezo.Api
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;

    using CrossCarrier.Services.Dorlezo.Api.Responses;
    using CrossCarrier.Utilities;

    using Newtonsoft.Json;

    public class DorlezoBenefitAmountApiClient : IDorlezoBenefitAmountApiClient
    {
        private readonly IDorlezoApiConfig _config;
        /// <summary>
        /// The container lives as long as the client, so cookies added on one call are still sent
        /// on later calls made by the same instance.
        /// </summary>
        private readonly CookieContainer _cookieContainer;
        private readonly HttpClient _httpClient;


        public DorlezoBenefitAmountApiClient(IDorlezoApiConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            this._config = config;
            this._cookieContainer = new CookieContainer();
            // Redirects are not followed, so a 3xx reply is logged and then makes
            // EnsureSuccessStatusCode throw, because only 2xx counts as success.
            _httpClient = new HttpClient(new HttpClientHandler
            {
                CookieContainer = _cookieContainer,
                AllowAutoRedirect = false
            });
        }

        public async Task<DorlezoBenefitAmountResponse> GetAllBenefits(CookieCollection sessionCookie)
        {
            var response = await GetBenefits(sessionCookie).ConfigureAwait(false);
            return response;
        }

        public async Task<DorlezoBenefitAmountResponse> GetMemberBenefits(CookieCollection sessionCookie, string memberId)
        {
            // A null or empty memberId makes this send the same GET as GetAllBenefits.
            var response = await GetBenefits(sessionCookie, memberId).ConfigureAwait(false);
            return response;
        }

        private async Task<DorlezoBenefitAmountResponse> GetBenefits(CookieCollection sessionCookie, string memberId = null)
        {
            var url = _config.BenefitAmountUri;

            var uri = EnvManager.Instance.GetBelvenexUrlForPath(url);

            _cookieContainer.Add(uri, sessionCookie);

            // A non-empty memberId is posted as the form field memberId; otherwise a plain GET
            // without a body is sent.
            var httpResponse = string.IsNullOrEmpty(memberId)
                                   ? await _httpClient.GetAsync(uri).ConfigureAwait(false)
                                   : await
                                     _httpClient.PostAsync(
                                         uri,
                                         new FormUrlEncodedContent(
                                             new[]
                                                 {
                                                     new System.Collections.Generic.KeyValuePair<string, string>(
                                                         "memberId",
                                                         memberId)
                                                 })).ConfigureAwait(false);

            // This is logged before the status check so that failed calls are recorded too.
            ServicesAnalytics.Instance.Add(new ReportService(httpResponse.StatusCode.ToString(), uri.OriginalString));
            httpResponse.EnsureSuccessStatusCode();
            var httpContent = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);

            return httpContent.DeserializeJson<DorlezoBenefitAmountResponse>();
        }
    }
}
