/*
 * Stands in for the drug estimate service by deserializing fixed JSON files embedded in the
 * assembly. It ignores the search text, NDC, quantities, days supply, pharmacy, location and
 * cancellation token it is given. Each public method reads its resource through one of the private
 * Test…Json helpers, deserializes it with Json.NET and wraps it in an already completed task. The
 * details call and both final price calls also store their result in the shared DataHolder
 * singleton, so screens reading DataHolder see the same object the caller received. The drug
 * search does not touch DataHolder.
 */
using CrossCarrier.Model;
using CrossCarrier.DataHolder;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Reflection;
using System.IO;
using CrossCarrier.Enums;
using System.Threading;

namespace CrossCarrier.Services.Fakes
{
	/// <summary>
	/// Fake drug estimate service.
	/// </summary>
	public class FakeDrugEstimateService : IDrugEstimateService
	{


		public Task<ServiceResponse<DrugEstimateDrug>> GetDrugDetails(string drugId, CancellationToken cToken)
		{
			// build response
			DrugEstimateDrug drugDetails = JsonConvert.DeserializeObject<DrugEstimateDrug>(TestGetDrugDetailsJson());
			// Stored before returning so that later readers of DataHolder.DrugDetails get this
			// same instance; each call replaces the one stored before it.
			DataHolder.DataHolder.Instance.DrugDetails = drugDetails;


			return Task.FromResult(new ServiceResponse<DrugEstimateDrug>(drugDetails));
		}

		public Task<ServiceResponse<DrugEstimateFinal>> GetDrugFinalPriceNonPill(string ndc, int quantity, string packageSize, int packageQuantity, int mailDaysSupply, int retailDaysSupply, string pharmacyCode, double latitude, double longitude, string drugType, CancellationToken cToken, string fetchAlternative = "false")
		{
			// build stub final price object
			DrugEstimateFinal drugFinalPrice = JsonConvert.DeserializeObject<DrugEstimateFinal>(TestGetDrugFinalPriceJson());
			// Non-pill pricing reads the same DrugPricing.json as the pill path, so both return
			// identical prices.
			DataHolder.DataHolder.Instance.DrugFinalPrice = drugFinalPrice;


			// build response
			return Task.FromResult(new ServiceResponse<DrugEstimateFinal>(drugFinalPrice));
		}

		public Task<ServiceResponse<DrugEstimateFinal>> GetDrugFinalPricePill(string ndc, int quantity, int quantifier,  int mailDaysSupply, int retailDaysSupply, string pharmacyCode, double latitude, double longitude, string drugType, CancellationToken cToken, string fetchAlternative = "false")
		{
			// build stub final price object
			DrugEstimateFinal drugFinalPrice = JsonConvert.DeserializeObject<DrugEstimateFinal>(TestGetDrugFinalPriceJson());
			// Overwrites DataHolder.DrugFinalPrice, the same field the non-pill method writes, so
			// the most recent price call of either kind is the one that stays.
			DataHolder.DataHolder.Instance.DrugFinalPrice = drugFinalPrice;


			// build response
			return Task.FromResult(new ServiceResponse<DrugEstimateFinal>(drugFinalPrice));
		}

		public Task<ServiceResponse<DrugEstimate>> GetDrugs(string searchQuery, int maxResults, bool autoComplete, CancellationToken cToken)
		{
			return Task.FromResult(new ServiceResponse<DrugEstimate>(JsonConvert.DeserializeObject<DrugEstimate>(TestGetDrugsJson())));
		}



		private string TestGetDrugsJson()
		{
			string resultJson = string.Empty;

			// Only the assembly of the given type matters for this lookup; the resource name
			// itself is fixed, and a name that does not match makes the StreamReader constructor
			// throw.
			using (var reader = new StreamReader(typeof(DrugEstimate).GetTypeInfo().Assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.DrugList.json")))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}


		private string TestGetDrugDetailsJson()
		{
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(DrugEstimateDrug).GetTypeInfo().Assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.DrugDetail.json")))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

		private string TestGetDrugFinalPriceJson()
		{
			string resultJson = string.Empty;

			using (var reader = new StreamReader(typeof(DrugEstimateFinal).GetTypeInfo().Assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.DrugPricing.json")))
			{
				//Read the stream and save it in result string to return.
				resultJson = reader.ReadToEnd();
			}

			return resultJson;
		}

	}
}
