/*
 * Serves managed-preference data from a JSON file embedded in the assembly and answers update
 * requests by echoing the request back. GetManagedPreference reads and deserializes that file,
 * then also stores the result on the shared DataHolder singleton. The count, snooze and alert
 * calls throw NotSupportedException.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.DataHolder;
using Newtonsoft.Json;
using CrossCarrier.Model;
using CrossCarrier.Model.EPMP;

namespace CrossCarrier.Services
{
	public class FakeManagedPreferenceService : IManagedPreferenceService
	{
		public async Task<ServiceResponse<ManagedPreferenceResponse>> GetManagedPreference(CancellationToken cToken)
		{
			var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
			// The lookup uses the full manifest name; if no resource matches, the stream is null
			// and the StreamReader constructor throws.
			Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.ManagedPreferenceResponse.json");

			string jsonString;
			using (StreamReader sr = new StreamReader(stream))
			{
				jsonString = await sr.ReadToEndAsync ().ConfigureAwait (false);
			}

			var serviceResponse = new ServiceResponse<ManagedPreferenceResponse>(JsonConvert.DeserializeObject<ManagedPreferenceResponse> (jsonString));
			// Code that reads ManagedPreferenceData from the singleton only sees this data after
			// this method has run.
			DataHolder.DataHolder.Instance.ManagedPreferenceData = serviceResponse.Data;
			return serviceResponse;
		}

		public async Task<ServiceResponse<ContactInfoResponse>> UpdateContactInfo(CancellationToken cToken, UpdateContactDetails updateContactInfo)
		{
			// Serializing the request and deserializing it as the response copies every JSON
			// property whose name matches; response properties with no match keep their defaults.
			return await Task.FromResult (new ServiceResponse<ContactInfoResponse> (JsonConvert.DeserializeObject<ContactInfoResponse> (JsonConvert.SerializeObject (updateContactInfo))));
		}

		public async Task<ServiceResponse<PreferenceSuccessResponse>> UpdatePreferences(CancellationToken cToken, UpdatePreferences updatePreferences)
		{
			return await Task.FromResult (new ServiceResponse<PreferenceSuccessResponse> (JsonConvert.DeserializeObject<PreferenceSuccessResponse> (JsonConvert.SerializeObject (updatePreferences))));
		}

		public Task<ServiceResponse<PreferenceManagementCountResponse>> GetCounts (CancellationToken cToken)
		{
			throw new NotSupportedException ();
		}

		public Task<ServiceResponse<PreferenceManagementSnoozeAlertResponse>> SnoozeAlerts (CancellationToken cToken, List<string> alertTypes)
		{
			throw new NotSupportedException ();
		}

		public Task<ServiceResponse<PreferenceManagementAlertResponse>> GetAlerts (CancellationToken cToken)
		{
			throw new NotSupportedException ();
		}
	}
}
