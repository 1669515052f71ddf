/*
 * Answers the family-member request from a JSON resource embedded in the assembly, parses it and
 * caches the result in the shared DataHolder singleton, the same side effect the network-backed
 * service has.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using CrossCarrier.Model;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Services
{
	public class FakeFamilyService : IFamilyService
	{
		public FakeFamilyService ()
		{

		}

		public async Task<ServiceResponse<FamilyMemberResponse>> GetFamilyMembers(CancellationToken cToken)
		{
			var jsonString = string.Empty;
			// The token is ignored and nothing is caught, so a missing resource or unparsable JSON
			// throws to the caller.
			var stream = typeof(FamilyMemberResponse)
				.GetTypeInfo().Assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01.sampleuser01_GetFamilyMembers.json");
			using (var reader = new StreamReader(stream)) 
				jsonString = await reader.ReadToEndAsync().ConfigureAwait(false);
				
			var data = JsonConvert.DeserializeObject<FamilyMemberResponse>(jsonString);
			DataHolder.DataHolder.Instance.familyMemberResponseData = data;
			return new ServiceResponse<FamilyMemberResponse>(data);
		}
	}
}
