using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Newtonsoft.Json;
using CrossCarrier.Model.SSO;

namespace CrossCarrier.Services
{
    public class GtwySSOService : ISSOService
    {
        HttpClient HttpClient { get; set; }

        public GtwySSOService()
        {
#if __IOS__
            var platReqHandler = new ModernHttpClient.NativeMessageHandler();
#else
            var platReqHandler = new ModernHttpClient.NativeMessageHandler();
#endif

            HttpClient = new HttpClient(platReqHandler)
            {
                Timeout = System.TimeSpan.FromSeconds(15)
            };
        }

        public async Task<ServiceResponse<SSO>> GetRevationUrl(CancellationToken cToken)
        {
            HttpResponseMessage response = null;
            var json = "";
            HttpRequestMessage request = null;

            try
            {
                request = new HttpRequestMessage(HttpMethod.Get, string.Format(EnvManager.Instance.SecureChatRevationHost()));
                request.CreateSecuredHttpMessage();

                try
                {
                    response = await HttpClient.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), request.RequestUri.OriginalString));
                    json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    await response.EnsureGatewaySuccess().ConfigureAwait(false);

                    return new ServiceResponse<SSO>(json.DeserializeJson<SSO>());
                }
                catch (System.Exception e)
                {
                    return new ServiceResponse<SSO>(e);
                }
            }
            catch (System.Exception e)
            {
                response = null;
                request = null;
                throw e;
            }
            finally
            {
                response = null;
                request = null;
            }
        }

        public async Task<ServiceResponse<SSO>> GetSSOTokenAsync(CancellationToken cToken, string partnerIdValue)
        {
            HttpResponseMessage response = null;
            var json = "";
            HttpRequestMessage request = null;

            try
            {

                var finalPath = EnvManager.Instance.GetGatewayUrlForPath(string.Format(@"/ssotokenservice?partnerId=" + partnerIdValue));
                request = new HttpRequestMessage(HttpMethod.Get, System.Uri.EscapeUriString(finalPath));
                request.CreateSecuredHttpMessage();

                try
                {
                    response = await HttpClient.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), request.RequestUri.OriginalString));
                    json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    await response.EnsureGatewaySuccess().ConfigureAwait(false);

                    return new ServiceResponse<SSO>(json.DeserializeJson<SSO>());
                }
                catch (System.Exception e)
                {
                    return new ServiceResponse<SSO>(e);
                }
            }
            catch (System.Exception e)
            {
                response = null;
                request = null;
                throw e;
            }
            finally
            {
                response = null;
                request = null;
            }
        }

        public async Task<ServiceResponse<AppstoreInfoResponse>> GetAppstoreInfo(CancellationToken cToken , string appId)
        {
            HttpResponseMessage response = null;

            try
            {
                
                string finalPath = (EnvManager.Instance.GatewayBaseHost() + "/appstoreinfo?appId=" + appId);
                var request = new HttpRequestMessage(HttpMethod.Get, finalPath);
                request.CreateSecuredHttpMessage();

                try
                {
                    response = await HttpClient.SendAsync(request,cToken).ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    var results = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    AppstoreInfoResponse appResult = JsonConvert.DeserializeObject<AppstoreInfoResponse>(results);
                    var datahold = DataHolder.DataHolder.Instance;
                    return new ServiceResponse<AppstoreInfoResponse>(appResult);
                }
                catch (System.Exception e)
                {
                    return new ServiceResponse<AppstoreInfoResponse>(e);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

    }
}
