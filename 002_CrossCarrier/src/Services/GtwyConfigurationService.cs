/*
 * Fetches the app configuration and an encrypted UUID from the gateway using one shared
 * HttpClient. Each call builds a gateway URL through EnvManager, has APIUtilities secure the
 * request, sends it, and reports the status code to ServicesAnalytics. It then reads the body and
 * passes the response to EnsureGatewaySuccess before returning. Any exception along that path is
 * caught and returned inside a ServiceResponse rather than thrown, so callers inspect the result
 * instead of catching.
 */
using ModernHttpClient;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using CrossCarrier.HSID;

namespace CrossCarrier.Services
{
    public class GtwyConfigurationService : IConfigurationService
    {
        /// <summary>
        /// One client serves both methods for the life of the service, so the 45-second timeout set
        /// in the constructor applies to every request it sends.
        /// </summary>
        private readonly HttpClient _handler;

        public GtwyConfigurationService()
        {
            _handler = new HttpClient(new NativeMessageHandler());
            _handler.Timeout = TimeSpan.FromSeconds(45);
        }

        public async Task<ServiceResponse<Model.Configuration.Configuration>> GetConfiguration()
        {
            try
            {
                // The app version is appended as a query string; for a version of 5.2 the path
                // becomes GET_CONFIGURATION followed by "?appversion=5.2".
                string secNonce = "appversion=" + Hsid.Instance.appVersionNumber;
                var requestUri = URLConstants.GET_CONFIGURATION + "?" + secNonce;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                HttpRequestMessage requestContentMessage = new HttpRequestMessage(HttpMethod.Get, gatewayUrl);
                APIUtilities.CreateSecuredHttpMessage(requestContentMessage);

                var responseMessage = await _handler.SendAsync(requestContentMessage).ConfigureAwait(false);

                try
                {
                    // Any exception from reporting is swallowed here, so analytics trouble cannot
                    // turn a received response into an error result.
                    ServicesAnalytics.Instance.Add(new ReportService(responseMessage.StatusCode.ToString(), requestContentMessage.RequestUri.OriginalString,
                        (int)responseMessage.StatusCode));
                }
                catch (Exception ex) { };

                var response = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The body has already been read at this point; if EnsureGatewaySuccess throws,
                // the outer catch returns that exception and the body is dropped.
                await responseMessage.EnsureGatewaySuccess().ConfigureAwait(false);
                return new ServiceResponse<Model.Configuration.Configuration>(StringExtensions.DeserializeJson<Model.Configuration.Configuration>(response));
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Model.Configuration.Configuration>(ex);
            }

        }

        public async Task<ServiceResponse<string>> GetEncryptedUUID()
        {
            try
            {
                var requestUri = URLConstants.GET_ENCRYPTED_UUID;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                HttpRequestMessage requestContentMessage = new HttpRequestMessage(HttpMethod.Get, gatewayUrl);
                APIUtilities.CreateSecuredHttpMessage(requestContentMessage);

                var responseMessage = await _handler.SendAsync(requestContentMessage).ConfigureAwait(false);

                try
                {
                    ServicesAnalytics.Instance.Add(new ReportService(responseMessage.StatusCode.ToString(), requestContentMessage.RequestUri.OriginalString,
                        (int)responseMessage.StatusCode));
                }
                catch (Exception ex) { };

                var response = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
                await responseMessage.EnsureGatewaySuccess().ConfigureAwait(false);
                // The raw body string is returned as is, without JSON parsing.
                return new ServiceResponse<string>(response);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }

        }
    }
}
