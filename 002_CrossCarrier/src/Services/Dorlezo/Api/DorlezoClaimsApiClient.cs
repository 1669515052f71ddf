/*
 * Calls a remote claims service over HTTP and turns its JSON replies into typed claim summary,
 * claim detail and summary option responses. Every public method resolves its endpoint from the
 * injected config through EnvManager and copies the caller's session cookies into the one
 * CookieContainer used by the single HttpClient. It then sends the request, records the status
 * code and URL with ServicesAnalytics, throws unless the status is 2xx, and deserializes the body.
 * Both public summary methods funnel into one private overload that builds the date-range form.
 */
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace CrossCarrier.Services.Dorlezo.Api
{
    public class DorlezoClaimsApiClient : IDorlezoClaimsApiClient
    {
        private readonly IDorlezoApiConfig _config;

        private readonly CookieContainer _cookieContainer;
        private readonly HttpClient _httpClient;

        public DorlezoClaimsApiClient(IDorlezoApiConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            _config = config;

            _cookieContainer = new CookieContainer();
            // Redirects are not followed, so a 3xx reply reaches EnsureSuccessStatusCode and
            // throws instead of being chased; the handler and its cookie container live as long as
            // this client.
            _httpClient = new HttpClient(
                new HttpClientHandler
                {
                    CookieContainer = _cookieContainer,
                    AllowAutoRedirect = false
                });
        }

        /// <summary>
        /// Same as GetMemberClaims, but it sends the portal's member selector constant in place of
        /// a specific member id.
        /// </summary>
        public async Task<DorlezoClaimsSummaryResponse> GetAllClaims(CookieCollection sessionCookie)
        {
            return await GetMemberClaims(sessionCookie, DorlezoConstants.DorlezoPortalMemberSelector);
        }

        public async Task<DorlezoClaimsSummaryResponse> GetMemberClaims(CookieCollection sessionCookie, string memberId)
        {
            // The window ends at midnight today in local time and begins 18 months earlier;
            // AddMonths clamps the day, so an end on the 31st starts on the last day of a shorter
            // month.
            var todaysDate = DateTime.Now;
            var rangeEnd = todaysDate.Date;
            var rangeStart = rangeEnd.AddMonths(-18);
            // Only offset 0 is ever passed from here.
            var offset = 0;

            return await GetMemberClaims(sessionCookie, memberId, offset, rangeStart, rangeEnd);
        }

        private async Task<DorlezoClaimsSummaryResponse> GetMemberClaims(CookieCollection sessionCookie, string memberId, int offset, DateTime rangeStart, DateTime rangeEnd)
        {
            var endpointUri = _config.ClaimSummaryUri;
            var usablenetUri = EnvManager.Instance.GetUsablenetUrlForPath(endpointUri);

            // Cookies are added to the shared container on every call, so those from earlier calls
            // stay alongside the new session cookies.
            _cookieContainer.Add(usablenetUri, sessionCookie);
            // Dates are sent as separate month, day and year fields in the invariant culture, so
            // the digits don't depend on the machine's locale; dateOfService is always "range".
            var response = await _httpClient.PostAsync(usablenetUri,
                new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("memberId", memberId),
                    new KeyValuePair<string, string>("offset", offset.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("dateOfService", "range"),
                    new KeyValuePair<string, string>("startMonth", rangeStart.Month.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("startDay", rangeStart.Day.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("startYear", rangeStart.Year.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("endMonth", rangeEnd.Month.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("endDay", rangeEnd.Day.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("endYear", rangeEnd.Year.ToString(CultureInfo.InvariantCulture))
                })).ConfigureAwait(false);

            // The status is logged before the success check, so failed calls are recorded too.
            ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), usablenetUri.OriginalString));
            response.EnsureSuccessStatusCode();

            var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            return responseData.DeserializeJson<DorlezoClaimsSummaryResponse>();
        }

        public async Task<DorlezoClaimDetailResponse> GetClaimDetail(CookieCollection sessionCookie, string claimId)
        {
            var endpointUri = _config.ClaimDetailUri;
            var usablenetUri = EnvManager.Instance.GetUsablenetUrlForPath(endpointUri);

            // Each call re-adds the given session cookies under this endpoint's URI before
            // sending.
            _cookieContainer.Add(usablenetUri, sessionCookie);
            var response = await _httpClient.PostAsync(usablenetUri,
                new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("claimId", claimId)
                })).ConfigureAwait(false);

            ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), usablenetUri.OriginalString));
            response.EnsureSuccessStatusCode();

            var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            return responseData.DeserializeJson<DorlezoClaimDetailResponse>();
        }

        /// <summary>
        /// Reads the same summary endpoint as the claim searches, but with a GET instead of a POST,
        /// and parses the reply as summary options.
        /// </summary>
        public async Task<DorlezoClaimSummaryOptionsResponse> GetClaimOptions(CookieCollection sessionCookie)
        {
            var endpointUri = _config.ClaimSummaryUri;
            var usablenetUri = EnvManager.Instance.GetUsablenetUrlForPath(endpointUri);

            _cookieContainer.Add(usablenetUri, sessionCookie);
            var response = await _httpClient.GetAsync(usablenetUri).ConfigureAwait(false);
            ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), usablenetUri.OriginalString));
            response.EnsureSuccessStatusCode();

            var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            return responseData.DeserializeJson<DorlezoClaimSummaryOptionsResponse>();
        }
    }
}
