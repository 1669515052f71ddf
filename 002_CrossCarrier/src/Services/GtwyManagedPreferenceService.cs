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
        public Task<ServiceResponse<ManagedPreferenceResponse>> GetManagedPreference(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_MANAGED_PREFERENCE, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<ManagedPreferenceResponse>);
        }

        public Task<ServiceResponse<ContactInfoResponse>> UpdateContactInfo(CancellationToken cToken, UpdateContactDetails updateContactInfo)
        {
            return GatewayRequest.Send(HttpMethod.Put, URLConstants.PUT_CONTACT_INFO, updateContactInfo, cToken, JsonConvert.DeserializeObject<ContactInfoResponse>);
        }

        public Task<ServiceResponse<PreferenceSuccessResponse>> UpdatePreferences(CancellationToken cToken, UpdatePreferences updatePreferences)
        {
            return GatewayRequest.Send(HttpMethod.Put, URLConstants.PUT_PREFERENCES, updatePreferences, cToken, JsonConvert.DeserializeObject<PreferenceSuccessResponse>);
        }

        public Task<ServiceResponse<PreferenceManagementAlertResponse>> GetAlerts(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_ALERTS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<PreferenceManagementAlertResponse>);
        }

        public Task<ServiceResponse<PreferenceManagementSnoozeAlertResponse>> SnoozeAlerts(CancellationToken cToken, List<string> alertTypes)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_SNOOZE_ALERTS, alertTypes, cToken, JsonConvert.DeserializeObject<PreferenceManagementSnoozeAlertResponse>);
        }

        public Task<ServiceResponse<PreferenceManagementCountResponse>> GetCounts(CancellationToken cToken)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_COUNTS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<PreferenceManagementCountResponse>);
        }
    }
}
