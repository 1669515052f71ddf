/*
 * Serves claim data from JSON embedded in the assembly in place of a remote service, matching the
 * IClaimService contract. GetClaims loads and deserializes the claim list and also stores it on
 * the shared DataHolder instance, so later readers of ClaimData see the sample claims. The
 * claim-number lookup reuses GetClaims, and GetManagedClaim stamps the caller's numbers onto a
 * sample draft. Members with no sample data throw NotImplementedException.
 */
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CrossCarrier.Model;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Services
{
    public class FakeClaimService : IClaimService
    {
        public async Task<ServiceResponse<ClaimResponse>> GetClaims(CancellationToken cToken)
        {
            string data;
            // The assembly is found through CrossCarrierData, so the resource name must match a
            // resource embedded in that type's assembly.
            var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01.sampleuser01_GetClaims02.json");
            using (var reader = new StreamReader(stream))
            {
                // ConfigureAwait(false) lets the rest of the method, including the DataHolder
                // write, continue without returning to the caller's synchronization context.
                data = await reader.ReadToEndAsync().ConfigureAwait(false);
            }
            ServiceResponse<ClaimResponse> response = new ServiceResponse<ClaimResponse>(JsonConvert.DeserializeObject<ClaimResponse>(data));
            // Caches the deserialized claims globally as a side effect; each call reloads the
            // resource and replaces the previous value.
            DataHolder.DataHolder.Instance.ClaimData = response.Data;
            return response;
        }

        /// <summary>
        /// Echoes the given claim back as a successful response without looking anything up.
        /// </summary>
        public Task<ServiceResponse<Claim>> GetClaimDetails(Claim claim)
        {
            return Task.FromResult(new ServiceResponse<Claim>(claim));
        }

        /// <summary>
        /// Looks a claim up by its ID in the full sample list. A missing claim or a non-success
        /// list response both yield a response built from a bare Exception, and anything thrown
        /// while loading or parsing is caught and returned the same way.
        /// </summary>
        public async Task<ServiceResponse<Claim>> GetClaimDetails(CancellationToken cToken, string claimNumber)
        {

            try
            {
                ServiceResponse<ClaimResponse> claimsResponse = await GetClaims(cToken);
                if (claimsResponse != null && claimsResponse.Status == ServiceResponseStatus.Success)
                {
                    // Find compares ID to claimNumber exactly and returns the first match, or null
                    // when none matches.
                    Claim claim = claimsResponse.Data.claims.Find(i => i.ID == claimNumber);
                    if (claim != null)
                    {
                        return new ServiceResponse<Claim>(claim);
                    }
                        
                    return new ServiceResponse<Claim>(new System.Exception());
                }
                return new ServiceResponse<Claim>(new System.Exception());
            }
            catch(System.Exception e)
            {
                return new ServiceResponse<Claim>(e);
            }
        }

        public async Task<ServiceResponse<ManageClaimResponse>> GetManagedClaim(string claimNumber, string draftNumber)
        {
            string data;
            var assembly = typeof(CrossCarrierData).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream("CrossCarrier.Services.Fakes.JSON.sampleuser01.sampleuser01_GetManagedClaim.json");
            using (var reader = new StreamReader(stream))
            {
                data = await reader.ReadToEndAsync().ConfigureAwait(false);
            }
            ServiceResponse<ManageClaimResponse> response = new ServiceResponse<ManageClaimResponse>(JsonConvert.DeserializeObject<ManageClaimResponse>(data));
            // The sample draft is stamped with the requested claim and draft numbers, so the same
            // file answers any request.
            response.Data.ClaimNumber = claimNumber;
            response.Data.DraftNumber = draftNumber;
            return response;
        }
        public Task<ServiceResponse<ClaimProvider>> GetClaimProvider(CancellationToken cToken, string TinNumber) => throw new System.NotImplementedException();
        public Task<ServiceResponse<CurrenciesResponse>> GetCurrencies() => throw new System.NotImplementedException();
        public Task<ServiceResponse<CountriesResponse>> GetCountries() => throw new System.NotImplementedException();
        public Task<ServiceResponse<TypesOfServiceResponse>> GetGlobalTypesOfService() => throw new System.NotImplementedException();
        public Task<ServiceResponse<string>> PostManagedClaim(ManageClaimResponse claim) => throw new System.NotImplementedException();
        public Task<ServiceResponse<string>> PostNewClaim(GlobalClaim claim) => throw new System.NotImplementedException();
        public Task<ServiceResponse<string>> PostNewEnIClaim(ClaimEandIMedical claim) => throw new System.NotImplementedException();
        public Task<ServiceResponse<ClaimEOBImage>> GetClaimDocument(CancellationToken cToken, ClaimDocumentInfo documentInfo, string claimType) => throw new System.NotImplementedException();
        public Task<ServiceResponse<string>> InstamedRelayStateCall(System.Collections.Generic.Dictionary<string, string> data) => throw new System.NotImplementedException();
    }
}
