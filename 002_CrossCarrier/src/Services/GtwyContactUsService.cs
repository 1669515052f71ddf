/*
 * Fetches the contact-us configuration list from the gateway and wraps it in a ServiceResponse.
 * The path constant is resolved to a full gateway URL, a secured GET is sent with the caller's
 * cancellation token, the status is logged to analytics, and the body is deserialized. Every
 * failure, including cancellation and an empty payload, comes back as a ServiceResponse carrying
 * the exception rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using ModernHttpClient;
using System.Net.Http.Headers;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Services
{
    public class GtwyContactUsService: IContactUsService
    {
        public GtwyContactUsService ()
        {
        }

        #region IContactUsService implementation

        public async Task<ServiceResponse<List<ContactUsConfiguration>>> GetContactUsConfiguration(ConfigurationMode type, CancellationToken cToken)
        {
            string unformattedUrl = URLConstants.GET_CONTACT_US;
            unformattedUrl = EnvManager.Instance.GetGatewayUrlForPath (unformattedUrl);
            var client = new HttpClient(new NativeMessageHandler());
            var message = new HttpRequestMessage(HttpMethod.Get, unformattedUrl);
            message.CreateSecuredHttpMessage();
            try
            {
                var response = await client.SendAsync(message, cToken);
                // Logged before the success check so that failed calls are recorded too.
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(),unformattedUrl));
                await response.EnsureGatewaySuccess();

                var responseBody = await response.Content.ReadAsStringAsync();
				ContactUsConfigurationBase response_data = JsonConvert.DeserializeObject<ContactUsConfigurationBase>(responseBody, new JsonSerializerSettings
				{
					Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
					{
					}
				});
                // A body that deserializes to null, or that lacks ContactUsObjects, is treated as
                // a failure and reported with the raw body in the exception text.
                if (response_data != null && response_data.ContactUsObjects != null) {
					return new ServiceResponse<List<ContactUsConfiguration>> (response_data.ContactUsObjects);
				}
				throw new Exception("Unsuccessful Response: " + responseBody);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<List<ContactUsConfiguration>>(ex);
            }
        }
        #endregion
    }
}
