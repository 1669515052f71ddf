/*
 * Returns member plan coverage parsed from an embedded JSON resource, reading it anew on each
 * call. Unlike the claim and financial fakes, it stores nothing on DataHolder.
 */
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
	public class FakeMemberPlanService : IMemberPlanService
	{
		public async Task<ServiceResponse<CoverageResponse>> GetMemberPlanAPI(CancellationToken cToken)
		{
			string data;
			var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
			Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Model.JSONData.MemberPlanCandSmax2.json");
			using (var reader = new StreamReader(stream))
			{
				data = await reader.ReadToEndAsync().ConfigureAwait(false);

			}
			// The parsed object is wrapped directly, with no status or content check.
			ServiceResponse<CoverageResponse> response = new ServiceResponse<CoverageResponse>(JsonConvert.DeserializeObject<CoverageResponse>(data));
			return response;
		}
	}
}
