/*
 * Serves claim data for the Dorlezo carrier. Each request takes the session cookie from the shared
 * configuration user, calls the claims API client, checks the response and converts it with the
 * claim mapper. Summary results are also stored in the DataHolder singleton's ClaimData. Failures
 * come back inside a ServiceResponse instead of being thrown, and operations this carrier lacks
 * return a NotSupportedException the same way.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services.Dorlezo.Api;
using CrossCarrier.Services.Dorlezo.Api.Responses;
using CrossCarrier.Services.Dorlezo.Mappers;

namespace CrossCarrier.Services.Dorlezo
{
    public class DorlezoClaimsService : IClaimService
    {
        private readonly IDorlezoClaimsApiClient _claimsApi;
        private readonly IDorlezoClaimMapper _mapper;

        public DorlezoClaimsService(IDorlezoClaimsApiClient claimsApi, IDorlezoClaimMapper mapper)
        {
            _claimsApi = claimsApi;
            _mapper = mapper;
        }
        public async Task<ServiceResponse<ClaimResponse>> GetClaims(CancellationToken cToken)
        {
            try
            {
                // The cast throws InvalidCastException if the shared user is another carrier's
                // type, and a null user fails on the next line; the catch below turns both into an
                // error response.
                var user = (DorlezoConfigurationUser) Configuration.SharedConfiguration.User;
                DorlezoClaimsSummaryResponse apiResponse;

                // With more than one family member, the household's whole claim list is fetched;
                // with one member or an empty list, only that member's claims are requested by
                // MemberId. For example, a count of 3 calls GetAllClaims and a count of 1 calls
                // GetMemberClaims.
                if (user.FamilyMembers.Count > 1)
                {
                    apiResponse = await _claimsApi.GetAllClaims(user.SessionCookie).ConfigureAwait(false);
                }
                else
                {
                    apiResponse = await _claimsApi.GetMemberClaims(user.SessionCookie, user.MemberId).ConfigureAwait(false);
                }
                apiResponse.EnsureSuccessResponse();
                var response = new ServiceResponse<ClaimResponse>(_mapper.Map(apiResponse));
                // Caching runs only after the success check and mapping pass, so a failed call
                // leaves the earlier ClaimData in place.
                DataHolder.DataHolder.Instance.ClaimData = response.Data;
                return response;
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ClaimResponse>(ex);
            }
        }

        public async Task<ServiceResponse<Claim>> GetClaimDetails(Claim claim)
        {
            try
            {
                var user = (DorlezoConfigurationUser)Configuration.SharedConfiguration.User;
                // Only the claim's ID goes to the API; its other fields come from the claim passed
                // in.
                var apiResponse = await _claimsApi.GetClaimDetail(user.SessionCookie, claim.ID).ConfigureAwait(false);
                apiResponse.EnsureSuccessResponse();

                // The response carries whatever object AddDetails returns.
                claim = _mapper.AddDetails(apiResponse, claim);

                return new ServiceResponse<Claim>(claim);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Claim>(ex);
            }
        }
        /// <summary>
        /// The Claim built here holds only the ID, so any field the mapper does not fill stays at
        /// its default.
        /// </summary>
        public Task<ServiceResponse<Claim>> GetClaimDetails(CancellationToken cToken, string claimNumber) => GetClaimDetails(new Claim { ID = claimNumber });
        /// <summary>
        /// These members return an already-completed task whose response holds a
        /// NotSupportedException; nothing is thrown, so callers must inspect the response.
        /// </summary>
        public Task<ServiceResponse<ManageClaimResponse>> GetManagedClaim(string claimNumber, string draftNumber) => Task.FromResult(new ServiceResponse<ManageClaimResponse>(new NotSupportedException()));
        public Task<ServiceResponse<ClaimProvider>> GetClaimProvider(CancellationToken cToken, string TinNumber) => Task.FromResult(new ServiceResponse<ClaimProvider>(new NotSupportedException()));
        public Task<ServiceResponse<CurrenciesResponse>> GetCurrencies() => Task.FromResult(new ServiceResponse<CurrenciesResponse>(new NotSupportedException()));
        public Task<ServiceResponse<CountriesResponse>> GetCountries() => Task.FromResult(new ServiceResponse<CountriesResponse>(new NotSupportedException()));
        public Task<ServiceResponse<TypesOfServiceResponse>> GetGlobalTypesOfService() => Task.FromResult(new ServiceResponse<TypesOfServiceResponse>(new NotSupportedException()));
        public Task<ServiceResponse<string>> PostManagedClaim(ManageClaimResponse claim) => Task.FromResult(new ServiceResponse<string>(new NotSupportedException()));
        public Task<ServiceResponse<string>> PostNewClaim(GlobalClaim claim) => Task.FromResult(new ServiceResponse<string>(new NotSupportedException()));
        public Task<ServiceResponse<string>> PostNewEnIClaim(ClaimEandIMedical claim) => Task.FromResult(new ServiceResponse<string>(new NotSupportedException()));
        public Task<ServiceResponse<ClaimEOBImage>> GetClaimDocument(CancellationToken cToken, ClaimDocumentInfo documentInfo, string claimType) => Task.FromResult(new ServiceResponse<ClaimEOBImage>(new NotSupportedException()));
        public Task<ServiceResponse<string>> InstamedRelayStateCall(System.Collections.Generic.Dictionary<string, string> data) => Task.FromResult(new ServiceResponse<string>(new NotSupportedException()));
    }
}
