/*
 * Logs in to the healthcare cost estimator with a form post and returns its SMSESSION cookie. The
 * constructor ties one HttpClient to a CookieContainer with redirects followed, so cookies set by
 * the login response and its redirects are collected there. GetSessionCookie then posts the
 * credentials, logs the status, requires a 2xx reply and reads the SMSESSION cookie back for the
 * login URI.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;
using System.Threading.Tasks;
using System.Linq;
using ModernHttpClient;

namespace CrossCarrier.Services
{
    public class HealthcareCostEstimatorLoginService : IHealthcareCostEstimatorLoginService
    {
        private readonly Uri _loginUri;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Shared across calls, so cookies from earlier logins stay in it.
        /// </summary>
        private readonly CookieContainer _cookieContainer;

        public HealthcareCostEstimatorLoginService(Uri loginUri)
        {
            // A null URI fails at construction rather than on the first login.
            if (loginUri == null) {
                throw new ArgumentNullException ("loginUri");
            }
            _loginUri = loginUri;

            _cookieContainer = new CookieContainer ();

            var handler = new HttpClientHandler() {
                CookieContainer = _cookieContainer,
                AllowAutoRedirect = true
            };

            _httpClient = new HttpClient (handler);
        }

        public async Task<ServiceResponse<Cookie>> GetSessionCookie(string username, string password)
        {
            try {
                var message = new HttpRequestMessage (HttpMethod.Post, _loginUri);
                message.Headers.Add ("mobileapp", "true");
                message.Content = new FormUrlEncodedContent (new KeyValuePair<string, string>[] {
                    new KeyValuePair<string, string> ("USER", username),
                    new KeyValuePair<string, string> ("PASSWORD", password),
                    new KeyValuePair<string, string> ("target", "/ctmobile/secure/")
                });
                var response = await _httpClient.SendAsync (message).ConfigureAwait (false);
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(),_loginUri.OriginalString));
                response.EnsureSuccessStatusCode ();

                // The cookie name is matched case-insensitively. First throws when no SMSESSION
                // cookie was set, and that exception is returned as a failure.
                var cookie = (from Cookie c in _cookieContainer.GetCookies (_loginUri) where c.Name.Equals ("SMSESSION", StringComparison.OrdinalIgnoreCase) select c).First ();
                return new ServiceResponse<Cookie> (cookie);
            }
            catch (Exception e) {
                return new ServiceResponse<Cookie> (e);
            }
        }
    }
}
