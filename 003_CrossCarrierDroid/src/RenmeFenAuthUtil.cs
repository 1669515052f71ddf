/*
 * Performs a session hand-off by posting an empty body, the given SMSESSION cookie and member
 * headers to the authentication host's hsidMobInit path. Cookies the response sets are kept in
 * CookieContainer. The resulting SMSESSION and JSESSIONID values go to a success delegate, or an
 * error string goes to a failure delegate. The short overload builds fresh HSIDMobLoginProperties
 * so the headers reflect the configuration at call time.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier;
using CrossCarrier.Droid;
using ModernHttpClient;
using Xamarin.Android.Net;
using System.Net.Http.Headers;

namespace CrossCarrier.Droid
{
    public class RenmeFenAuthUtil
    {
        public delegate void AuthenticationFinished(string smsession, string jsession);
        public delegate void AuthenticationFailed(string message);

        /// <summary>
        /// Shared by every request from this instance, so cookies set by one call are available to
        /// GetCookieValue and to later calls.
        /// </summary>
        public CookieContainer CookieContainer { get; private set; }
        Uri appHost;

        public RenmeFenAuthUtil()
        {
            CookieContainer = new CookieContainer();
            appHost = new Uri(EnvManager.Instance.RenmeFenAuthenticationHost());
        }

        public async Task<HttpResponseMessage> Authenticate(string smsession, AuthenticationFinished successDelegate, AuthenticationFailed failedDelegate)
        {
            return await Authenticate(smsession, new HSIDMobLoginProperties(), successDelegate, failedDelegate);
        }


        public async Task<HttpResponseMessage> Authenticate(string smsession, HSIDMobLoginProperties properties, AuthenticationFinished successDelegate, AuthenticationFailed failedDelegate)
        {
            // A new client is created per call, but its handler writes into the instance-wide
            // CookieContainer.
            HttpClient client = new HttpClient(new AndroidClientHandler() { CookieContainer = CookieContainer });
            // Re-read on each call so GetCookieValue looks up cookies for the host the request
            // actually went to.
            appHost = new Uri(EnvManager.Instance.RenmeFenAuthenticationHost());
            HttpResponseMessage response;
            var request = new HttpRequestMessage(HttpMethod.Post, appHost + "member/hsidMobInit.do?mobileapp=true");
            var values = "";

            request.Content = new StringContent(values, Encoding.UTF8);
            request.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };
            // The incoming session is sent as a raw Cookie header, while cookies the server
            // returns land in the container.
            request.Headers.Add("Cookie", "SMSESSION=" + smsession);
            request.Headers.Add("action", properties.Action);
            request.Headers.Add("groupId", properties.GroupId);
            request.Headers.Add("idMemberType", properties.IdMemberType);
            request.Headers.Add("idPolicyType", properties.IdPolicyType);
            request.Headers.Add("memberId", properties.MemberId);
            request.Headers.Add("UUID", properties.UUID);
            request.Headers.Add("mobileapp", "true");

            request.Headers.Add("Accept", "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8");
            request.Headers.Add("Accept-Language", "en-US,en;q=0.5");
            request.Headers.Add("Accept-Encoding", "gzip, deflate");
            request.Headers.Add("User-Agent", "Mozilla/5.0 (Macintosh; Intel Mac OS X x.y; rv:10.0) Gecko/20100101 Firefox/10.0");

            try
            {
                response = await client.SendAsync(request);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    foreach (var myHeader in response.Headers)
                    {
                        var header = myHeader.Key;
                        var headerValues = myHeader.Value;
                        foreach (var headerValue in headerValues)
                        {
                        }
                    }

                    // Either value is null when the response set no cookie of that name for
                    // appHost.
                    successDelegate(GetCookieValue("SMSESSION"), GetCookieValue("JSESSIONID"));
                }
                else
                {
                    // For non-OK statuses, the failure delegate runs and the response is still
                    // returned to the caller. For example, a 401 reports Error code:Unauthorized.
                    failedDelegate("Error code:" + response.StatusCode.ToString());
                }

                return response;
            }
            catch (Exception e)
            {
                // Any exception during sending is reported as InternalServerError, and the method
                // then returns null, so callers must handle a null result.
                failedDelegate("Error code:" + HttpStatusCode.InternalServerError.ToString());
            }
            
            return null;
        }

        private string GetCookieValue(string cookieName)
        {
            // Returns the first cookie with a matching name, compared case-sensitively, or null if
            // none matches.
            var cookies = CookieContainer.GetCookies(appHost);
            foreach (Cookie cookie in cookies)
            {
                if (cookie.Name == cookieName)
                {
                    return cookie.Value;
                }
            }

            return null;
        }
    }
}
