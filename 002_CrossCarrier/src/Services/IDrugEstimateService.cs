/*
 * Drug price estimation: search drugs by text with an autocomplete flag and a result cap, load one
 * drug's details, then price it at a pharmacy near a latitude and longitude.
 */
using CrossCarrier.Enums;
using CrossCarrier.Model;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Services
{
	public interface IDrugEstimateService
	{
		Task<ServiceResponse<DrugEstimate>> GetDrugs(string searchQuery, int maxResults, bool autoComplete, CancellationToken cToken);
		Task<ServiceResponse<DrugEstimateDrug>> GetDrugDetails(string drugId, CancellationToken cToken);
		/// <summary>
		/// Pill pricing takes a quantity and a quantifier. fetchAlternative is a string that
		/// defaults to "false", not a bool.
		/// </summary>
		Task<ServiceResponse<DrugEstimateFinal>> GetDrugFinalPricePill(string ndc, int quantity, int quantifier, int mailDaysSupply, int retailDaysSupply, string pharmacyCode, double latitude, double longitude, string drugType, CancellationToken cToken, string fetchAlternative = "false");
		/// <summary>
		/// Non-pill pricing replaces the quantifier with a package size and a package quantity.
		/// </summary>
		Task<ServiceResponse<DrugEstimateFinal>> GetDrugFinalPriceNonPill(string ndc, int quantity, string packageSize, int packageQuantity, int mailDaysSupply, int retailDaysSupply, string pharmacyCode, double latitude, double longitude, string drugType, CancellationToken cToken, string fetchAlternative = "false");
	}
}
