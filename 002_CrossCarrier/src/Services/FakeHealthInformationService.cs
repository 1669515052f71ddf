/*
 * Serves health-information calls from JSON files embedded in the assembly rather than from the
 * network, so each call returns the same canned data. Both methods take one path: find the
 * manifest resource by its full name, read it all as text, deserialize it into a response wrapper,
 * and hand one member of that wrapper to a new ServiceResponse.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;

using Newtonsoft.Json;

using CrossCarrier.Model;



namespace CrossCarrier.Services
{
	public class FakeHealthInformationService : IHealthInformationService
    {
        public FakeHealthInformationService()
        {
            HttpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler());
        }

		private HttpClient HttpClient { get; set; }

		public async Task<ServiceResponse<List<LeadPromotion>>> GetHealthInformation(CancellationToken cToken)
		{
			var assembly = typeof(FakeHealthInformationService).GetTypeInfo().Assembly;
			// The name must match the embedded resource exactly: root namespace, then folder path,
			// joined with dots. A mismatch yields a null stream, which the StreamReader
			// constructor rejects with ArgumentNullException.
			Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.HealthInformation.json");
			string result;
			using (var reader = new System.IO.StreamReader(stream))
			{
				result = await reader.ReadToEndAsync().ConfigureAwait(false);
			}
			return new ServiceResponse<List<LeadPromotion>>(JsonConvert.DeserializeObject<HealthInformationResponse>(result).leadPromotion);		
		}

		public async Task<ServiceResponse<LeadInteractionExtendedType>> UpdateHealthInformation(CancellationToken cToken, UpdateLeadPromotionObject healthObj)
        {
			var assembly = typeof(FakeHealthInformationService).GetTypeInfo().Assembly;
			Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.UpdateHealthInformation.json");
			string result;
			using (var reader = new System.IO.StreamReader(stream))
			{
				result = await reader.ReadToEndAsync().ConfigureAwait(false);
			}
			return new ServiceResponse<LeadInteractionExtendedType>(JsonConvert.DeserializeObject<LeadInteractionResponse>(result).LeadInteractionExtendedType);
        }
    }
}
