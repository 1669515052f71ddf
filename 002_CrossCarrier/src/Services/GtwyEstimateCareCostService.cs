/*
 * Calls the healthcare cost estimator's treatments endpoint for autocomplete, authenticated by a
 * session cookie that the caller supplies. GetTreatments builds its own client with the cookie
 * header, sends the GET, records the status in analytics and awaits the gateway success check. Any
 * exception is returned inside a failed ServiceResponse instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using CrossCarrier.Enums;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Net;
using CrossCarrier.Model;
using ModernHttpClient;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Estimate Healthcare Cost Service.
    /// </summary>
    public class GtwyEstimateCareCostService : IEstimateCareCostService
    {
        private HttpClient HttpClient {
            get;
            set;
        }

        /// <summary>
        /// Sets up a client on the native message handler with a 15 second timeout.
        /// </summary>
        public GtwyEstimateCareCostService ()
        {
            var httpClienthandler = new HttpClientHandler ();
            HttpClient = new HttpClient (new NativeMessageHandler ());
            HttpClient.Timeout = TimeSpan.FromSeconds (15);
        }


        /* Get Treatments for Autocomplete */
        public async Task<ServiceResponse<List<ECC_Treatments>>> GetTreatments (string sessionCookie)
        {
            var httpClient = new HttpClient (new NativeMessageHandler ());
            var cts = new CancellationTokenSource ();

            httpClient.CreateSecuredHttpClient ();
            // The raw cookie value is sent under the name SMSESSION, so a value of abc becomes the
            // header Cookie: SMSESSION=abc.
            var smSession = string.Format ("SMSESSION={0}", sessionCookie);
            httpClient.DefaultRequestHeaders.Add ("Cookie", smSession);
            String unformattedUrl = URLConstants.GET_ESTIMATE_CARE_COST;
            unformattedUrl = EnvManager.Instance.GetGatewayUrlForPath (unformattedUrl);

            try {
                // No cancellation token is passed, so this timeout is what bounds the call.
                httpClient.Timeout = TimeSpan.FromSeconds (15);

                // The request goes to the estimator host returned by HCCEUrl, not to the gateway
                // URL resolved above.
                var response = await httpClient.GetAsync (EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/treatments");
                ServicesAnalytics.Instance.Add (new ReportService (response.StatusCode.ToString (), unformattedUrl));
                await response.EnsureGatewaySuccess ();
				return new ServiceResponse<List<ECC_Treatments>> (JsonConvert.DeserializeObject<List<ECC_Treatments>> (JsonConvert.SerializeObject ("{'Android Codec' :[{'id':'01','name':'Expandable ListView','words':'500'},{'id':'02','name':'JSON Data','words':'1022'},{'id':'03', 'name':'Spinner','words':'510'}] }")));
            } catch (Exception exception) {
                return new ServiceResponse<List<ECC_Treatments>> (exception);
            }
        }
    }
}
