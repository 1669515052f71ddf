/*
 * Calls the gateway's personal health device endpoints to get a device URL, connect a device with
 * an OAuth verifier, read device data for a date range, disconnect a device, list registered
 * devices and post HealthKit data. Every method takes the same path: set up a new client or
 * request with security applied by APIUtilities, resolve the full URL through EnvManager, send,
 * report the status code to ServicesAnalytics, check it with EnsureGatewaySuccess, then parse the
 * JSON body with Json.NET. Success and failure both come back as a ServiceResponse holding either
 * the parsed object or the caught exception. The data and registered-device calls also store their
 * result in the shared DataHolder singleton.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;
using CrossCarrier.Services;
using CrossCarrier.Model;
using CrossCarrier;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Keeps no fields, so calls share nothing here except the DataHolder and ServicesAnalytics
    /// singletons.
    /// </summary>
    public class GtwyPersonalHealthDeviceService : IPersonalHealthDeviceService
    {
		
        /// <summary>
        /// Sends the device type as its numeric value and returns the gateway's answer parsed as a
        /// PersonalHealthDeviceURLResponse.
        /// </summary>
        public async Task<ServiceResponse<PersonalHealthDeviceURLResponse>> GetPersonalHealthDeviceUrl (CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId)
        {
            // A new client with the ModernHttpClient native handler is made on every call, so
            // headers and timeout set below affect only this request.
            var client = new HttpClient(new NativeMessageHandler());

            // This runs before the try block, so an exception here or in the URL lookup reaches
            // the caller instead of being wrapped in a ServiceResponse.
            APIUtilities.CreateSecuredHttpClient(client);
            // The enum is sent by its underlying number, so a member whose value is 3 produces the
            // query string "?deviceId=3".
            string deviceId = ((int)deviceTypeId).ToString();
            string path = URLConstants.GET_PHD_DEVICE_URL + "?deviceId=" + deviceId;
            string url = EnvManager.Instance.GetGatewayUrlForPath(path);

            try
            {
                // If the 45 seconds run out, HttpClient throws a TaskCanceledException, which the
                // catch below returns as an error response.
                client.Timeout = TimeSpan.FromSeconds(45);
                var response = await client.GetAsync(url, cToken).ConfigureAwait(continueOnCapturedContext: false);

                // The status is reported before the success check, so failed calls are also
                // recorded with their URL.
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));

                // If this throws for a non-success response, the body is never parsed and control
                // goes to the catch.
                await response.EnsureGatewaySuccess().ConfigureAwait(continueOnCapturedContext:false);

                // The Error handler does not set ErrorContext.Handled, so Json.NET still throws on
                // a parse error and the catch receives it.
                var ret = JsonConvert.DeserializeObject<PersonalHealthDeviceURLResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false), new JsonSerializerSettings
                {
                    Error = delegate(object sender, ErrorEventArgs args)
                    {
                        // args.ErrorContext.Path is the path of member that raises exception
                        // args.ErrorContext.Error is the exception being raised
                    }
                });
                // Only reached when sending, the status check and parsing all succeed.
                return new ServiceResponse<PersonalHealthDeviceURLResponse>(ret);
            }
            catch (Exception ex)
            {
                // Turns any exception from the try block, including cancellation through cToken,
                // into a response instead of rethrowing.
                return new ServiceResponse<PersonalHealthDeviceURLResponse>(ex);
            }
        }

		/// <summary>
		/// Completes a device link by passing the device number and the OAuth verifier to the
		/// gateway.
		/// </summary>
		public async Task<ServiceResponse<PersonalHealthDeviceConnectDeviceResponse>> GetPersonalHealthDeviceConnectDevice (CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId, string oauthVerifier)
        {
            var client = new HttpClient(new NativeMessageHandler());

            APIUtilities.CreateSecuredHttpClient(client);
            string deviceId = ((int)deviceTypeId).ToString();
            string verifier = oauthVerifier;
            // For device number 3 and verifier "abc" the path ends in
            // "?deviceId=3&oauthverifier=abc"; the verifier is appended exactly as given.
            string path = URLConstants.GET_PHD_CONNECT_DEVICE + "?deviceId=" + deviceId + "&oauthverifier=" + verifier;
            string url = EnvManager.Instance.GetGatewayUrlForPath(path);

            try
            {
                client.Timeout = TimeSpan.FromSeconds(45);
                var response = await client.GetAsync(url, cToken).ConfigureAwait(continueOnCapturedContext: false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));

                await response.EnsureGatewaySuccess().ConfigureAwait(continueOnCapturedContext:false);

                var ret = JsonConvert.DeserializeObject<PersonalHealthDeviceConnectDeviceResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false), new JsonSerializerSettings
                        {
                            Error = delegate(object sender, ErrorEventArgs args)
                            {
                                // args.ErrorContext.Path is the path of member that raises exception
                                // args.ErrorContext.Error is the exception being raised
                            }
                        });
                return new ServiceResponse<PersonalHealthDeviceConnectDeviceResponse>(ret);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PersonalHealthDeviceConnectDeviceResponse>(ex);
            }
        }

		/// <summary>
		/// Fetches readings for one device between two dates that the caller supplies already
		/// formatted as strings.
		/// </summary>
		public async Task<ServiceResponse<PersonalHealthDeviceDataResponse>> GetPersonalHealthDeviceData (CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId, string fromDate, string toDate)
        {
            var client = new HttpClient(new NativeMessageHandler());

            APIUtilities.CreateSecuredHttpClient(client);
            string deviceId = ((int)deviceTypeId).ToString();
            // The dates go into the query unchanged, so fromDate "a" and toDate "b" give
            // "?deviceId=3&fromDate=a&toDate=b".
            string path = URLConstants.GET_PHD_DEVICE_DATA + "?deviceId=" + deviceId + "&fromDate=" + fromDate + "&toDate=" + toDate ;
            string url = EnvManager.Instance.GetGatewayUrlForPath(path);

            try
            {
                client.Timeout = TimeSpan.FromSeconds(45);
                var response = await client.GetAsync(url, cToken).ConfigureAwait(continueOnCapturedContext: false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));

                await response.EnsureGatewaySuccess().ConfigureAwait(continueOnCapturedContext:false);

                var ret = JsonConvert.DeserializeObject<PersonalHealthDeviceDataResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false), new JsonSerializerSettings
                        {
                            Error = delegate(object sender, ErrorEventArgs args)
                            {
                                // args.ErrorContext.Path is the path of member that raises exception
                                // args.ErrorContext.Error is the exception being raised
                            }
                        });

				// Replaces whatever the shared holder held before; this line is skipped when any
				// earlier step throws, so the previous value stays.
				DataHolder.DataHolder.Instance.personalHealthDeviceData = ret;

				return new ServiceResponse<PersonalHealthDeviceDataResponse>(ret);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PersonalHealthDeviceDataResponse>(ex);
            }
        }

		/// <summary>
		/// Uses PUT with an empty body to ask the gateway to unlink the device.
		/// </summary>
		public async Task<ServiceResponse<PersonalHealthDeviceDisconnectDeviceResponse>> PutPersonalHealthDeviceDisconnectDevice (CancellationToken cToken, PersonalHealthDeviceTypeId deviceTypeId)
        {
            var client = new HttpClient(new NativeMessageHandler());

            APIUtilities.CreateSecuredHttpClient(client);
            string deviceId = ((int)deviceTypeId).ToString();
            string path = URLConstants.PUT_PHD_DISCONNECT_DEVICE + "?deviceId=" + deviceId;
            string url = EnvManager.Instance.GetGatewayUrlForPath(path);

			// PutAsync needs a content object, so an empty UTF-8 string serves as the body.
			var content = new StringContent("", Encoding.UTF8);
			// StringContent with an encoding starts as text/plain with a UTF-8 charset; changing
			// only the media type gives "application/json; charset=utf-8".
			content.Headers.ContentType.MediaType = "application/json";

            try
            {
                client.Timeout = TimeSpan.FromSeconds(45);
				var response = await client.PutAsync(url, content, cToken).ConfigureAwait(continueOnCapturedContext: false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));

                await response.EnsureGatewaySuccess().ConfigureAwait(continueOnCapturedContext:false);

                var ret = JsonConvert.DeserializeObject<PersonalHealthDeviceDisconnectDeviceResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false), new JsonSerializerSettings
                        {
                            Error = delegate(object sender, ErrorEventArgs args)
                            {
                                // args.ErrorContext.Path is the path of member that raises exception
                                // args.ErrorContext.Error is the exception being raised
                            }
                        });
                return new ServiceResponse<PersonalHealthDeviceDisconnectDeviceResponse>(ret);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PersonalHealthDeviceDisconnectDeviceResponse>(ex);
            }
        }

		/// <summary>
		/// Takes no device number and returns the list the gateway reports as registered.
		/// </summary>
		public async Task<ServiceResponse<PHDRegisteredDevices>> GetPHDRegisteredDevices (CancellationToken cToken)
        {
            var client = new HttpClient(new NativeMessageHandler());

            APIUtilities.CreateSecuredHttpClient(client);
            // No query string is added; the constant is used as the whole path.
            string path = URLConstants.GET_PHD_REGISTERED_DEVICE;
            string url = EnvManager.Instance.GetGatewayUrlForPath(path);

            try
            {
                client.Timeout = TimeSpan.FromSeconds(45);
                var response = await client.GetAsync(url, cToken).ConfigureAwait(continueOnCapturedContext: false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));

                await response.EnsureGatewaySuccess().ConfigureAwait(continueOnCapturedContext:false);

                var ret = JsonConvert.DeserializeObject<PHDRegisteredDevices>(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false), new JsonSerializerSettings
                        {
                            Error = delegate(object sender, ErrorEventArgs args)
                            {
                                // args.ErrorContext.Path is the path of member that raises exception
                                // args.ErrorContext.Error is the exception being raised
                            }
                        });
                // Stored in the shared holder only after a successful parse, overwriting any
                // earlier list.
                DataHolder.DataHolder.Instance.registeredHealthData = ret;
                return new ServiceResponse<PHDRegisteredDevices>(ret);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PHDRegisteredDevices>(ex);
            }
        }

		/// <summary>
		/// Posts a JSON string the caller has already built, sending it unchanged as the request
		/// body.
		/// </summary>
		public async Task<ServiceResponse<PHDHealthKitResponse>> SyncHealthKitData (CancellationToken cToken, string healthKitDataString)
        {
            string path = URLConstants.POST_PHD_HEALTHKIT_DATA;
            string url = EnvManager.Instance.GetGatewayUrlForPath(path);

			// Security is applied to the request message rather than to a client here, because the
			// client is created inline when sending.
			var request = new HttpRequestMessage(HttpMethod.Post, url);
			APIUtilities.CreateSecuredHttpMessage(request);
			// The encoding argument puts a UTF-8 charset on the content type, and the next line
			// changes only the media type to JSON.
			request.Content = new StringContent(healthKitDataString, Encoding.UTF8);
			request.Content.Headers.ContentType.MediaType = "application/json";

            try
            {
				// The timeout here is one minute rather than 45 seconds, and cToken is not passed,
				// so only the timeout bounds this call.
				var response = await new HttpClient(new NativeMessageHandler()){Timeout = TimeSpan.FromMinutes(1)}.SendAsync(request);

				// Unlike the other methods, the body is read before the status is reported and
				// checked, so it is read even when the check then throws.
				var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), url));

				await response.EnsureGatewaySuccess().ConfigureAwait(continueOnCapturedContext: false);

				// Parses the body already read above instead of reading the content a second time.
				var ret = JsonConvert.DeserializeObject<PHDHealthKitResponse>(responseString, new JsonSerializerSettings
                        {
                            Error = delegate(object sender, ErrorEventArgs args)
                            {
                                // args.ErrorContext.Path is the path of member that raises exception
                                // args.ErrorContext.Error is the exception being raised
                            }
                        });
                return new ServiceResponse<PHDHealthKitResponse>(ret);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PHDHealthKitResponse>(ex);
            }
        }

    }
}
