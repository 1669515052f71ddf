/*
 * Calls the Dorlezo EasyConnect gateway endpoint to cancel, read or request a callback to a
 * member's phone. Each method strips dashes from the phone number, resolves the same endpoint path
 * through EnvManager and puts its parameters in a URL-encoded query string. It then sends one
 * request through a fresh HttpClient that carries the apikey, the Hsid bearer token and the Source
 * header, with a 15-second timeout. The HTTP verb selects the operation: DELETE cancels, GET reads
 * the scheduled call, and POST sends member details as JSON. Each status code is reported to
 * ServicesAnalytics before success is checked, and failures inside each try come back as the same
 * service-down error.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Newtonsoft.Json;
using System.Threading;
using System.Net;
using CrossCarrier.HSID;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using System.Globalization;
using CrossCarrier.Enums;
using CrossCarrier.Services.Dorlezo.Api;

namespace CrossCarrier.Services.Dorlezo
{
	public class DorlezoEasyConnectService : IEasyConnectService
	{
        public DorlezoEasyConnectService(IDorlezoApiConfig config,HttpClientHandler handler)
        {
        }

        /// <summary>
        /// Sends DELETE with only the phone number in the query and returns the raw response body
        /// as the result string.
        /// </summary>
        public async Task<ServiceResponse<string>> CancelScheduledCall(string number, CancellationToken cToken)
        {
            // A number of 555-123-4567 becomes 5551234567. A null number throws here, before the
            // try, so the task faults instead of returning an error response.
            number = number.Replace("-", String.Empty);
            var httpClient = new HttpClient();

            try
            {
                KeyValuePair<string, string>[] _params = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("phone", number)
                };

                string url = URLConstants.DORLEZO_EASYCONNECT_URL;
                // EnvManager maps the shared EasyConnect path to the gateway URL used for the
                // request, and all three methods use this same endpoint.
                url = EnvManager.Instance.GetGatewayUrlForPath(url);

                UriBuilder uriBuilder = new UriBuilder(url);
                // Setting Query replaces any query already on the gateway URL, and each key and
                // value is URL-encoded; with the number above, the result is phone=5551234567.
                uriBuilder.Query = string.Join("&", _params.Select(p => WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value)));

                var uri = uriBuilder.Uri.AbsoluteUri;

                // Headers go on this client's defaults, and because the client is created per
                // call, they apply only to this one request.
                httpClient.DefaultRequestHeaders.Add("apikey", EnvManager.Instance.ClientId());
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
                httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());
                httpClient.Timeout = TimeSpan.FromSeconds(15);
                var httpResponseMessage = await httpClient.DeleteAsync(uri, cToken).ConfigureAwait(false);

                // This is recorded before EnsureSuccessStatusCode, so error statuses are reported
                // as well as successes.
                ServicesAnalytics.Instance.Add(new ReportService(httpResponseMessage.StatusCode.ToString(), uri));

                var responseString = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                // A non-success status throws HttpRequestException here, after the body has been
                // read, and the catch turns it into the error response.
                httpResponseMessage.EnsureSuccessStatusCode();

                return new ServiceResponse<string>(responseString);
            }
            catch (Exception ex)
            {
                // Timeouts, cancellation, network errors and error statuses all end here, and the
                // original exception is kept as the inner exception.
                return new ServiceResponse<string>(new Exception("Callback Error: This service is currently down.", ex));
            }
        }

        /// <summary>
        /// Uses the same request shape as CancelScheduledCall but sends GET, then maps the JSON
        /// body into an EasyConnectScheduledCall.
        /// </summary>
        public async Task<ServiceResponse<Model.EasyConnectScheduledCall>> GetScheduledCall(string number, CancellationToken cToken)
        {
            number = number.Replace("-", String.Empty);
            var httpClient = new HttpClient();

            try
            {
                KeyValuePair<string, string>[] _params = new KeyValuePair<string, string>[] 
                {
                    new KeyValuePair<string, string>("phone", number)
                };  
				               
                string url = URLConstants.DORLEZO_EASYCONNECT_URL;
                url = EnvManager.Instance.GetGatewayUrlForPath(url);

                UriBuilder uriBuilder = new UriBuilder(url);
                uriBuilder.Query = string.Join("&", _params.Select(p => WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value)));            

                var uri = uriBuilder.Uri.AbsoluteUri;

				httpClient.DefaultRequestHeaders.Add("apikey", EnvManager.Instance.ClientId());
				httpClient.Timeout = TimeSpan.FromSeconds(15);

                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
                httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());                
                var httpResponseMessage = await httpClient.GetAsync(uri, cToken).ConfigureAwait(false);

                ServicesAnalytics.Instance.Add(new ReportService(httpResponseMessage.StatusCode.ToString(), uri));

                var responseString = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                httpResponseMessage.EnsureSuccessStatusCode();

                var settings = new JsonSerializerSettings
				{
                    Error = (sender, args) =>
                    {
                        return;
                    }
				};

                var scheduledCallResponse = JsonConvert.DeserializeObject<CrossCarrier.Model.DorlezoEasyConnectScheduledCallResponse>(responseString, settings);

                // Only callbackDateTimeField and currentStatusField come from the response; every
                // other field is set to String.Empty.
                CrossCarrier.Model.EasyConnectScheduledCall call = new Model.EasyConnectScheduledCall
                {
                    PropertyChanged = String.Empty,
                    AttemptField = String.Empty,
                    CallBackDateTime = scheduledCallResponse.callbackDateTimeField,
                    CallerId = String.Empty,
                    CurrentStatus = scheduledCallResponse.currentStatusField,
                    FinalStatus = String.Empty,
                    LastStatusDateTime = String.Empty,
                    RemainingSeconds = String.Empty,
                    ResponseMessage = String.Empty,
                    ReturnCode = String.Empty,
                    StatusText = String.Empty
                };

                return new ServiceResponse<CrossCarrier.Model.EasyConnectScheduledCall>(call);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CrossCarrier.Model.EasyConnectScheduledCall>(new Exception("Callback Error: This service is currently down.", ex));
            }
        }

        /// <summary>
        /// Posts the member's identity and time zone as JSON, with phone, type1, type2 and waitTime
        /// in the query. It returns a message chosen from the response status and wait time.
        /// </summary>
        public async Task<ServiceResponse<string>> RequestCallBack(
	        string number,
	        string type1,
	        string type2,
	        string waitTime,
	        CancellationToken cToken,
	        string commentString = null,
	        string tollFreeNumber = "",
	        string questionType = "",
	        string productType = "",
	        string callTyper = "",
	        string userAddress = "")
        {
	        // This step runs before the try, like the cast, the URL building and the serialization
	        // below, so exceptions from these steps fault the task rather than becoming an error
	        // response.
	        number = number.Replace("-", String.Empty);
	        var httpClient = new HttpClient();

	        // The shared user must be a DorlezoConfigurationUser, or the cast throws
	        // InvalidCastException.
	        DorlezoConfigurationUser user = (DorlezoConfigurationUser)Configuration.SharedConfiguration.User;

	        KeyValuePair<string, string>[] _params = new KeyValuePair<string, string>[]
	        {
		        new KeyValuePair<string, string>("phone", number),
		        new KeyValuePair<string, string>("type1", type1),
		        new KeyValuePair<string, string>("type2", type2),
		        new KeyValuePair<string, string>("waitTime", waitTime)
	        };

	        string url = URLConstants.DORLEZO_EASYCONNECT_URL;
	        url = EnvManager.Instance.GetGatewayUrlForPath(url);

	        UriBuilder uriBuilder = new UriBuilder(url);
	        uriBuilder.Query = string.Join("&", _params.Select(p => WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value)));

	        TimeZoneInfo tz = TimeZoneInfo.Local;

	        // Inside daylight saving time the local zone's DaylightName is sent, and otherwise its
	        // StandardName is sent.
	        var daylightSavings = tz.IsDaylightSavingTime(DateTime.Now);

	        // dateOfBirth is formatted with the invariant culture, so 7 March 1980 is sent as
	        // 1980-03-07 regardless of the device locale.
	        DorlezoEasyConnectRequest callback = new DorlezoEasyConnectRequest
	        {
		        memberId = user.MemberId,
		        firstName = user.FirstName,
		        lastName = user.LastName,
		        dateOfBirth = user.DateOfBirth.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
		        userTimeZone = (daylightSavings ? tz.DaylightName : tz.StandardName)
	        };

	        // sourceDialedNumber is set only for a non-empty tollFreeNumber; otherwise it keeps
	        // the request object's default.
	        if (!String.IsNullOrEmpty(tollFreeNumber))
	        {
		        tollFreeNumber = tollFreeNumber.Replace("-", String.Empty);
		        // An 11-digit number that starts with 1 loses that leading 1, so 1-800-555-0100
		        // becomes 18005550100 and then 8005550100. A 10-digit number is kept as it is.
		        if (tollFreeNumber.Length == 11 && tollFreeNumber.StartsWith("1", StringComparison.Ordinal))
			        tollFreeNumber = tollFreeNumber.Substring(1);
		        callback.sourceDialedNumber = tollFreeNumber;
	        }

	        var postBody = JsonConvert.SerializeObject(callback);

	        try
	        {
		        var uri = uriBuilder.Uri.AbsoluteUri;

		        httpClient.DefaultRequestHeaders.Add("apikey", EnvManager.Instance.ClientId());
		        httpClient.Timeout = TimeSpan.FromSeconds(15);

		        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Hsid.Instance.accessToken);
		        httpClient.DefaultRequestHeaders.Add("Source", EnvManager.Instance.GetOIDCSource());
		        var httpContent = new StringContent(postBody, Encoding.UTF8, "application/json");
		        var httpResponseMessage = await httpClient.PostAsync(uri, httpContent, cToken);
		        ServicesAnalytics.Instance.Add(new ReportService(httpResponseMessage.StatusCode.ToString(), uri));

		        var responseString = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
		        httpResponseMessage.EnsureSuccessStatusCode();

		        var settings = new JsonSerializerSettings
		        {
			        Error = (sender, args) =>
			        {
				        return;
			        }
		        };

		        var easyConnectCallbackResponse = JsonConvert.DeserializeObject<DorlezoEasyConnectResponse>(responseString, settings);

		        EasyConnectResponseCodes easyConnectCallbackResponseStatus;
		        // Parses the status text into EasyConnectResponseCodes, ignoring case. When no
		        // name matches, the out variable is left at the enum's default value, and that
		        // default then selects the message.
		        Enum.TryParse(easyConnectCallbackResponse.Status.ToString(), true, out easyConnectCallbackResponseStatus);

		        // The message comes from EasyConnectResponseCode.GetMessage, using the parsed
		        // status and the wait time in minutes formatted with the invariant culture.
		        var response = EasyConnectResponseCode.GetMessage(easyConnectCallbackResponseStatus, string.Empty, easyConnectCallbackResponse.WaitTimeMinutes.ToString(CultureInfo.InvariantCulture));
		        return new ServiceResponse<string>(response);
	        }
            catch (Exception ex)
            {
                // Any failure inside the try, including a non-success status, a timeout or
                // cancellation, returns this same error with the cause as the inner exception.
                return new ServiceResponse<string>(new Exception("Callback Error: This service is currently down.", ex));
            }
        }
    }
}
