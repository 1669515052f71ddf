/*
 * Talks to a gateway callback endpoint at one path, keyed by phone number: a POST schedules a
 * callback, a GET reads the scheduled call and a DELETE cancels it. Each request creates its own
 * HttpClient with a native message handler. Each request carries the same four headers, built from
 * EnvManager and the Hsid singleton. Every response's status code is reported to ServicesAnalytics
 * before the gateway success check. RequestCallBack goes through RequestCallBackWithParams, which
 * sends via CallApi and maps the JSON reply through EasyConnectResponseCode.GetMessage. Send and
 * parse failures come back inside ServiceResponse, while setup failures in the get and cancel
 * calls are rethrown.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static CrossCarrier.Utilities.Format;
using CrossCarrier.HSID;
using CrossCarrier.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CrossCarrier.Utilities;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
    public class GtwyEasyConnectService : IEasyConnectService
    {
        private static HttpClient HttpClient { get; set; }
        /// <summary>
        /// Used twice: as the message of the wrapping exception when a callback request fails, and
        /// as the fallback text handed to EasyConnectResponseCode.GetMessage.
        /// </summary>
        private static string serviceErrorMessage = "Callback Error: This service is currently down.";

        /// <summary>
        /// Public entry point; the optional arguments keep their defaults and pass straight
        /// through, so the result is whatever RequestCallBackWithParams returns.
        /// </summary>
        public async Task<ServiceResponse<string>> RequestCallBack(string number, string type1, string type2, string waitTime,
            CancellationToken cToken, string commentString = null, string tollFreeNumber = "",
                string questionType = "", string productType = "", string callerType = "", string userAddress = "")
        {
            return await RequestCallBackWithParams(number, type1, type2, waitTime, cToken, commentString,
                tollFreeNumber, questionType, productType, callerType, userAddress).ConfigureAwait(false);
        }

        private static async Task<ServiceResponse<string>> RequestCallBackWithParams(string phoneNumber, string type1, string type2, string waitTime,
            CancellationToken cToken, string commentString = null, string tollFreeNumber = "",
                string questionType = "", string productType = "", string callerType = "", string userAddress = "")
        {
            try
            {
                HttpResponseMessage response = await CallApi(phoneNumber, type1, type2, waitTime, cToken, commentString,
                    tollFreeNumber, questionType, productType, callerType, userAddress).ConfigureAwait(false);
                
                // The body is read only after the gateway check on the response.
                await response.EnsureGatewaySuccess();

                string responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Expects fields such as
                // {"ResponseMessage":"...","ResponseReturnCode":0,"WaitTimeMinutes":"5"}; invalid
                // JSON, or a missing or non-numeric return code, throws here and lands in the
                // catch below.
                JObject job = JObject.Parse(responseString);
                string message = (string)job.GetValue("ResponseMessage");
                int responseCode = (int)job.GetValue("ResponseReturnCode");
                string waitTimeMinutes = (string)job.GetValue("WaitTimeMinutes");

                // The integer is cast to the enum without range checks, so GetMessage decides the
                // text from the code, the gateway message, the wait time and the fallback.
                return new ServiceResponse<string>(EasyConnectResponseCode.GetMessage(
                    (CrossCarrier.Enums.EasyConnectResponseCodes)responseCode, message, waitTimeMinutes, serviceErrorMessage));
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown from CallApi, becomes a ServiceResponse whose
                // exception carries serviceErrorMessage and keeps the original as the inner
                // exception.
                return new ServiceResponse<string>(new Exception(serviceErrorMessage, ex));
            }
        }

        private static async Task<HttpResponseMessage> CallApi(string phoneNumber, string type1, string type2, string waitTime,
            CancellationToken cToken, string commentString = null, string tollFreeNumber = "",
                string questionType = "", string productType = "", string callerType = "", string userAddress = "")
        {
            try
            {
                // Dashes are stripped, e.g. "555-123-4567" becomes "5551234567"; type1, type2,
                // phone and waitTime are appended as given, while comment text is percent-encoded.
                phoneNumber = phoneNumber.Replace("-", string.Empty);
                string queryString = "?type1=" + type1 + "&type2=" + type2 + "&phone=" + phoneNumber + "&waitTime=" + waitTime;
                // The location is folded into the comments parameter rather than sent on its own:
                // comment "Call me" with address "Main St" gives
                // "&comments=Call%20me%20Location%3A%3DMain%20St".
                if (commentString != null && commentString.Length > 0)
                {
                    queryString = queryString + "&comments=" + Uri.EscapeDataString(commentString);
                    if (!String.IsNullOrEmpty(userAddress))
                    {
                        queryString = queryString + Uri.EscapeDataString(" Location:=" + userAddress);
                    }
                }
                else if (!String.IsNullOrEmpty(userAddress))
                {
                    // Without a comment, the location text alone becomes the comments value, with
                    // no leading space.
                    queryString = queryString + "&comments=" + Uri.EscapeDataString("Location:=" + userAddress);
                }
                if (tollFreeNumber != null && tollFreeNumber.Length > 0)
                {
                    string digitsOnly = CrossCarrier.Utilities.Format.PhoneNumber.ExtractDigits(tollFreeNumber);
                    // An 11-character result starting with '1' loses that first character, e.g.
                    // 18005550100 becomes 8005550100; any other length is sent unchanged.
                    if ((digitsOnly.Length == 11) && (digitsOnly[0] == '1'))//remove the 1 from the tfn if it is in as a country code
                    {
                        digitsOnly = digitsOnly.Substring(1, digitsOnly.Length - 1);
                    }
                    queryString = queryString + "&tfn=" + digitsOnly;

                }
                if (!String.IsNullOrEmpty(questionType))
                {
                    queryString = queryString + "&questionType=" + questionType;
                }
                if (!String.IsNullOrEmpty(productType))
                {
                    queryString = queryString + "&productType=" + productType;
                }
                if (!String.IsNullOrEmpty(callerType))
                {
                    queryString = queryString + "&callerType=" + callerType;
                }

                // The relative path with its query is turned into a full gateway URL by
                // EnvManager.
                var pathUrl = URLConstants.REQUEST_CALLBACK_URL + queryString;
                var newUrl = EnvManager.Instance.GetGatewayUrlForPath(pathUrl);

                HttpClient httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, newUrl);
                // The same four headers are added in GetScheduledCall and CancelScheduledCall, so
                // a header change must be made in all three places.
                request.Headers.Add("client_id", EnvManager.Instance.ClientId());
                request.Headers.Add("PlanSelections", Hsid.Instance.PlanSelectionBase64);
                request.Headers.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
                request.Headers.Add("Source", EnvManager.Instance.GetOIDCSource());

                // All callback data travels in the query string, so the POST body is an empty
                // UTF-8 string.
                string requestJson = ""; 
                request.Content = new StringContent(requestJson, Encoding.UTF8);
				
				try
                {
                    HttpResponseMessage httpResp = await httpClient.SendAsync(request, cToken).ConfigureAwait(false);

                    // Analytics records the status and URL for every response received, whether or
                    // not it succeeded.
                    ServicesAnalytics.Instance.Add(new ReportService(
                        httpResp.StatusCode.ToString (),
                        newUrl));

                    return httpResp;
                }
                catch (Exception exc)
                {
                    // A failed send, including cancellation through cToken, returns null instead
                    // of throwing, so the outcome reaches the caller only through the catch in
                    // RequestCallBackWithParams.
                    return null;
                }
            }
            catch (Exception exc)
            {
                // A rethrow keeps the original stack trace, and RequestCallBackWithParams turns it
                // into the service error response.
                throw;
            }
        }

        /// <summary>
        /// Sends a GET to the same callback path with only the phone number, which, unlike CallApi,
        /// is not stripped of dashes. Headers go on DefaultRequestHeaders, since the client lives
        /// for this one call.
        /// </summary>
        public async Task<ServiceResponse<EasyConnectScheduledCall>> GetScheduledCall(string number, CancellationToken cToken)
        {
            try
            {
                HttpClient httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
                httpClient.DefaultRequestHeaders.Add("client_id", EnvManager.Instance.ClientId());
                httpClient.DefaultRequestHeaders.Add("PlanSelections", Hsid.Instance.PlanSelectionBase64);
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
                httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());

                var pathUrl = URLConstants.REQUEST_CALLBACK_URL + "?phone=" + number;
                var newUrl = EnvManager.Instance.GetGatewayUrlForPath(pathUrl);

                try
                {
                    HttpResponseMessage httpResp = await httpClient.GetAsync(newUrl, cToken).ConfigureAwait(false);

                    ServicesAnalytics.Instance.Add(new ReportService(
                       httpResp.StatusCode.ToString(),
                       newUrl));
                    
                    // Analytics has already logged the status, so a failed check here is still
                    // reported before the exception is wrapped.
                    await httpResp.EnsureGatewaySuccess().ConfigureAwait(false);
                    string responseString = await httpResp.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The whole body is deserialized into EasyConnectScheduledCall and wrapped as
                    // the successful payload.
                    ServiceResponse<EasyConnectScheduledCall> response = new ServiceResponse<EasyConnectScheduledCall>(JsonConvert.DeserializeObject<EasyConnectScheduledCall>(responseString, new JsonSerializerSettings()
                    {
                        Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                        {
                        }
                    }));
                    return response;
                }
                catch (Exception exc)
                {
                    // Errors from sending, the gateway check or deserialization are returned
                    // inside the response rather than thrown.
                    return new ServiceResponse<EasyConnectScheduledCall>(exc);
                }
            }
            catch (Exception excc)
            {
                // Only failures while building the client, headers or URL reach this point, and
                // they propagate to the caller.
                throw;
            }
        }

        /// <summary>
        /// Cancels by sending a DELETE to the same path and phone query that GetScheduledCall
        /// reads, with the same per-call client and headers.
        /// </summary>
        public async Task<ServiceResponse<string>> CancelScheduledCall(string number, CancellationToken cToken)
        {
            try
            {
                HttpClient httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
                httpClient.DefaultRequestHeaders.Add("client_id", EnvManager.Instance.ClientId());
                httpClient.DefaultRequestHeaders.Add("PlanSelections", Hsid.Instance.PlanSelectionBase64);
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
                httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());

                var pathUrl = URLConstants.REQUEST_CALLBACK_URL + "?phone=" + number;
                var newUrl = EnvManager.Instance.GetGatewayUrlForPath(pathUrl);

                try
                {
                    HttpResponseMessage httpResp = await httpClient.DeleteAsync(newUrl, cToken).ConfigureAwait(false);

                    ServicesAnalytics.Instance.Add(new ReportService(
                      httpResp.StatusCode.ToString(),
                      newUrl));
                    
                    await httpResp.EnsureGatewaySuccess().ConfigureAwait(false);
                    string responseString = await httpResp.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Success is signalled by an empty-string payload, while errors from sending
                    // or the gateway check come back through the inner catch.
                    return new ServiceResponse<string>("");
                }
                catch (Exception exc)
                {
                    return new ServiceResponse<string>(exc);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }

    }

}
