/*
 * Returns provider search results and provider details from JSON embedded in the assembly,
 * choosing the file by demo mode and search node instead of calling a live search. GetProviders
 * reads the chosen resource, deserializes it into a ProviderSearchResponse, records the data in
 * the DataHolder singleton and returns it as a completed task. Paging, filters and location are
 * ignored. GetProviderDetails returns the same embedded details file on every call, whatever
 * provider is passed, and does not touch DataHolder.
 */
using CrossCarrier.Model;
using System.Threading.Tasks;
using System.Reflection;
using System.IO;
using Newtonsoft.Json;
using CrossCarrier.DataHolder;
using System.Threading;

namespace CrossCarrier.Services.Fakes
{
	/// <summary>
	/// Fake provider search service.
	/// </summary>
	public class FakeProviderSearchService : IProviderSearchService
	{
		public Task<ServiceResponse<ProviderSearchResponse>> GetProviders(
			ProviderSearchNode searchNode,
			ProviderSearchLocationFilter locationFilter,
			int startIndex,
			int limit,
			ProviderSearchFilter filterObj,
      CancellationToken cToken)
		{
			// result to return
			var result = string.Empty;
			// All provider resources are looked up in the assembly that defines CrossCarrierData,
			// so the JSON files must be embedded there.
			var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
			Stream providerSearchResponseStream;

			// Demo mode picks a file by search node: QuickCare gets its own file, and every other
			// node, Primary_Care_Physicians included, gets the primary care physicians file.
			// Outside demo mode, one generic response file serves every node.
			if (AppSetup.IsDemo())
			{ 
				if(searchNode == ProviderSearchNode.QuickCare)
				{ 
					providerSearchResponseStream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.demouser01_h4m4.demouser01_h4m4_GetProviders_QuickCare01.json");
				}
				else if(searchNode == ProviderSearchNode.Primary_Care_Physicians)
				{ 
					providerSearchResponseStream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.demouser01_h4m4.demouser01_h4m4_GetProviders_PrimaryCarePhysicians01.json");
				}
				else
				{
					providerSearchResponseStream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.demouser01_h4m4.demouser01_h4m4_GetProviders_PrimaryCarePhysicians01.json");
				}
			}
			else
			{ 
				providerSearchResponseStream = assembly.GetManifestResourceStream("CrossCarrier.Model.JSONData.ProviderSearchResponse.json");
			}

			// reading JSON file from location and getting response
			using (var reader = new StreamReader(providerSearchResponseStream))
			{
				result = reader.ReadToEnd();
			}
			// Deserialization happens before the DataHolder update, so a malformed file throws
			// here and leaves the previous providerSearchData in place.
			var response = new ServiceResponse<ProviderSearchResponse>(JsonConvert.DeserializeObject<ProviderSearchResponse>(result));

			DataHolder.DataHolder.Instance.providerSearchData = response.Data;

			return Task.FromResult(response);
		}

		/// <summary>
		/// Ignores the provider, node and token, and deserializes SearchDetailsResponse.json fresh
		/// on each call.
		/// </summary>
		public Task<ServiceResponse<SearchDetailsResponse>> GetProviderDetails(ProviderSearch provider, ProviderSearchNode searchNode, CancellationToken cToken)
		{
			return Task.FromResult(new ServiceResponse<SearchDetailsResponse>(JsonConvert.DeserializeObject<SearchDetailsResponse>(TestProviderDetailsJson())));
		}

		private string TestProviderJson()
    {
			var file = string.Empty;

			file = "CrossCarrier.Model.JSONData.ProviderSearchResponse.json";

      var resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(ProviderSearchResponse).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
      {
        //Read the stream and save it in result string to return.
        resultJson = reader.ReadToEnd();
      }

      return resultJson;
    }

		private string TestProviderDetailsJson()
		{
			var file = string.Empty;

			file = "CrossCarrier.Model.JSONData.SearchDetailsResponse.json";

			var resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(ProviderSearchResponse).GetTypeInfo().Assembly.GetManifestResourceStream(file)))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

	}
}
