using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model.EPMP;
using CrossCarrier.Model;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IManagedPreferenceService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyManagedPreferenceService : IManagedPreferenceService
    {
        public async Task<ServiceResponse<ManagedPreferenceResponse>> GetManagedPreference(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_MANAGED_PREFERENCE;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ManagedPreferenceResponse>(JsonConvert.DeserializeObject<ManagedPreferenceResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ManagedPreferenceResponse>(ex);
            }
        }

        public async Task<ServiceResponse<ContactInfoResponse>> UpdateContactInfo(CancellationToken cToken, UpdateContactDetails updateContactInfo)
        {
            try
            {
                var requestUri = URLConstants.PUT_CONTACT_INFO;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Put, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(updateContactInfo), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ContactInfoResponse>(JsonConvert.DeserializeObject<ContactInfoResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ContactInfoResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PreferenceSuccessResponse>> UpdatePreferences(CancellationToken cToken, UpdatePreferences updatePreferences)
        {
            try
            {
                var requestUri = URLConstants.PUT_PREFERENCES;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Put, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(updatePreferences), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PreferenceSuccessResponse>(JsonConvert.DeserializeObject<PreferenceSuccessResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PreferenceSuccessResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PreferenceManagementAlertResponse>> GetAlerts(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_ALERTS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PreferenceManagementAlertResponse>(JsonConvert.DeserializeObject<PreferenceManagementAlertResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PreferenceManagementAlertResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PreferenceManagementSnoozeAlertResponse>> SnoozeAlerts(CancellationToken cToken, List<string> alertTypes)
        {
            try
            {
                var requestUri = URLConstants.POST_SNOOZE_ALERTS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(alertTypes), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PreferenceManagementSnoozeAlertResponse>(JsonConvert.DeserializeObject<PreferenceManagementSnoozeAlertResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PreferenceManagementSnoozeAlertResponse>(ex);
            }
        }

        public async Task<ServiceResponse<PreferenceManagementCountResponse>> GetCounts(CancellationToken cToken)
        {
            try
            {
                var requestUri = URLConstants.GET_COUNTS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<PreferenceManagementCountResponse>(JsonConvert.DeserializeObject<PreferenceManagementCountResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<PreferenceManagementCountResponse>(ex);
            }
        }
    }
}
