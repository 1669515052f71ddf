/*
 * Manages contact and communication preferences. It reads preferences, updates contact info or
 * preference settings, and reads, snoozes or counts alerts. Every call can be cancelled through
 * its token.
 */
using CrossCarrier.Model;
using CrossCarrier.Model.EPMP;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IManagedPreferenceService
	{
		Task<ServiceResponse<ManagedPreferenceResponse>> GetManagedPreference(CancellationToken cToken);
		Task<ServiceResponse<ContactInfoResponse>> UpdateContactInfo(CancellationToken cToken, UpdateContactDetails updateContactInfo);
		Task<ServiceResponse<PreferenceSuccessResponse>> UpdatePreferences(CancellationToken cToken, UpdatePreferences updatePreferences);
		Task<ServiceResponse<PreferenceManagementAlertResponse>> GetAlerts(CancellationToken cToken);
        /// <summary>
        /// Snoozes every alert type listed in alertTypes in a single call.
        /// </summary>
        Task<ServiceResponse<PreferenceManagementSnoozeAlertResponse>> SnoozeAlerts(CancellationToken cToken, List<string> alertTypes);
		Task<ServiceResponse<PreferenceManagementCountResponse>> GetCounts(CancellationToken cToken);
	}
}
