/*
 * Three gateway calls register a device for push, save a user's push details and record a push
 * opt-in preference. Each method builds its own HttpClient on the native handler, applies the
 * secured client setup, and appends its arguments to a query string. It then turns that query
 * string into a full gateway URL through EnvManager and issues a GET. The status code and URL go
 * to ServicesAnalytics before the body is read and gateway success is checked. Any exception,
 * including cancellation through cToken, is returned inside a ServiceResponse rather than thrown.
 */
using System;
using System.Threading;
using System.Net.Http;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Holds no fields, so calls share nothing except the singletons they consult.
    /// </summary>
    public class GtwyPushNotificationService : IPushNotificationService
    {
        public GtwyPushNotificationService()
        {
            
        }
        #region IPushNotificationService implementation

        /// <summary>
        /// Registers the device for push notifications through the gateway.
        /// </summary>
        public async Task<ServiceResponse<string>> RegisterDevice(CancellationToken cToken, string deviceId, string deviceToken, string osType, string optInStatus)
        {
            // A fresh client per call means the secured settings applied next affect only this
            // request.
            HttpClient httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            APIUtilities.CreateSecuredHttpClient(httpClient);

            string responseBody;
            // The version falls back to "1.0" when null (via ??) or empty (next check), so a null
            // version yields "appversion=1.0".
            string appVersion = CrossCarrier.HSID.Hsid.Instance.appVersionNumber ?? "1.0";
            if (appVersion == string.Empty)
            {
                appVersion = "1.0";
            }
            string appVersionParam = "appversion=" + appVersion;

            // Parameters appear in a fixed order with appversion last, e.g.
            // ...&osType=x&optInStatus=y&appversion=1.0.
            string pathToInvoke = URLConstants.POST_REGISTER_DEVICE + "?deviceId=" + deviceId + "&deviceToken=" + deviceToken + "&osType=" + osType + "&optInStatus=" + optInStatus;
            pathToInvoke = pathToInvoke + "&" + appVersionParam;
            pathToInvoke = EnvManager.Instance.GetGatewayUrlForPath(pathToInvoke);

            try
            {
                var response = await httpClient.GetAsync(pathToInvoke, cToken).ConfigureAwait(false);

                // Logged before the success check, so failing status codes are recorded as well.
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), pathToInvoke));

                // The body is read first, but if the success check throws, only the exception
                // reaches the caller.
                responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                return new ServiceResponse<string>(responseBody);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }

        /// <summary>
        /// fromPreferences defaults to "true" and is appended whenever a path is built.
        /// </summary>
        public async Task<ServiceResponse<string>> SaveUserInformation(CancellationToken cToken, string deviceId, string deviceToken, string optInStatus, string fromPreferences = "true")
        {
            HttpClient httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            APIUtilities.CreateSecuredHttpClient(httpClient);

            string responseBody;
            string pathToInvoke = string.Empty;


            // deviceId is always sent, while deviceToken and optInStatus are each added only when
            // non-empty. If both are null or empty, no branch runs and pathToInvoke stays empty.
            if (!string.IsNullOrEmpty(deviceToken) && !string.IsNullOrEmpty(optInStatus))
            {
                pathToInvoke = URLConstants.POST_USER_INFO + "?deviceId=" + deviceId + "&deviceToken=" + deviceToken + "&optInStatus=" + optInStatus + "&fromPreferences=" + fromPreferences;

            }
            else if (!string.IsNullOrEmpty(deviceToken))
            {
                pathToInvoke = URLConstants.POST_USER_INFO + "?deviceId=" + deviceId + "&deviceToken=" + deviceToken +  "&fromPreferences=" + fromPreferences;

            }
            else if (!string.IsNullOrEmpty(optInStatus))
            {
                pathToInvoke = URLConstants.POST_USER_INFO + "?deviceId=" + deviceId +  "&optInStatus=" + optInStatus + "&fromPreferences=" + fromPreferences;

            }


            // The empty path from the no-branch case is still resolved and requested.
            pathToInvoke = EnvManager.Instance.GetGatewayUrlForPath(pathToInvoke);

            try
            {
                var response = await httpClient.GetAsync(pathToInvoke, cToken).ConfigureAwait(false);



                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), pathToInvoke));


               

                responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                return new ServiceResponse<string>(responseBody);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }

        /// <summary>
        /// Sends only deviceId, optInStatus and the app version.
        /// </summary>
        public async Task<ServiceResponse<string>> PushPreference(CancellationToken cToken, string deviceId, string optInStatus)
        {
            HttpClient httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
            APIUtilities.CreateSecuredHttpClient(httpClient);

            string responseBody;
            string pathToInvoke = URLConstants.POST_PUSHNOTIFICATION_PREFERENCES + "?deviceId=" + deviceId + "&optInStatus=" + optInStatus;
            // There is no "1.0" fallback here: a null version concatenates as an empty string,
            // giving "appversion=".
            string appVersionParam = "appversion=" + CrossCarrier.HSID.Hsid.Instance.appVersionNumber;
            pathToInvoke = pathToInvoke + "&" + appVersionParam;
            pathToInvoke = EnvManager.Instance.GetGatewayUrlForPath(pathToInvoke);

            try
            {
                var response = await httpClient.GetAsync(pathToInvoke, cToken).ConfigureAwait(false);

                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), pathToInvoke));

                responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                await response.EnsureGatewaySuccess().ConfigureAwait(false);

                return new ServiceResponse<string>(responseBody);
            }
            catch (Exception ex)
            {
                // Failures, including a non-success gateway status, come back as an error
                // response.
                return new ServiceResponse<string>(ex);
            }
        }
        #endregion
    }
}
