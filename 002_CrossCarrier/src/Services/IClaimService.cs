using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Model;

namespace CrossCarrier.Services
{
	public interface IClaimService
	{
		Task<ServiceResponse<ClaimResponse>> GetClaims(CancellationToken cToken);
		/// <summary>
		/// This overload takes a whole Claim and no cancellation token. The later overload takes a
		/// claim number and a token.
		/// </summary>
		Task<ServiceResponse<Claim>> GetClaimDetails(Claim claim);
		Task<ServiceResponse<ClaimProvider>> GetClaimProvider(CancellationToken cToken, string TinNumber);
		Task<ServiceResponse<Claim>> GetClaimDetails(CancellationToken cToken, string claimNumber);
		Task<ServiceResponse<CurrenciesResponse>> GetCurrencies();
		Task<ServiceResponse<CountriesResponse>> GetCountries();
		Task<ServiceResponse<TypesOfServiceResponse>> GetGlobalTypesOfService();
		Task<ServiceResponse<ManageClaimResponse>> GetManagedClaim(string claimNumber, string draftNumber);
		Task<ServiceResponse<string>> PostManagedClaim(ManageClaimResponse claim);
		Task<ServiceResponse<string>> PostNewClaim(GlobalClaim claim);
		Task<ServiceResponse<string>> PostNewEnIClaim(ClaimEandIMedical claim);
		Task<ServiceResponse<ClaimEOBImage>> GetClaimDocument(CancellationToken cToken, ClaimDocumentInfo documentInfo, string claimType);
		/// <summary>
		/// Sends a string-to-string dictionary and returns the raw string response.
		/// </summary>
		Task<ServiceResponse<string>> InstamedRelayStateCall(Dictionary<string, string> data);

	}

}
