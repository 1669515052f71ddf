using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System;
using CrossCarrier.Model;
using ModernHttpClient;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Calls the plan's gateway for IClaimService, the way the other Gtwy* services do.
    /// </summary>
    public class GtwyClaimService : IClaimService
    {
        public async Task<ServiceResponse<ClaimResponse>> GetClaims(CancellationToken cToken)
        {
            var claims = await GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_CLAIMS, GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<ClaimResponse>).ConfigureAwait(false);
            return claims.OnSuccess(data => DataHolder.DataHolder.Instance.ClaimData = data); // the claims list reads them back when it does not refresh, as with FakeClaimService
        }

        public async Task<ServiceResponse<Claim>> GetClaimDetails(Claim claim)
        {
            try
            {
                var requestUri = URLConstants.GET_CLAIM_DETAILS + "?claimNumber=" + Uri.EscapeDataString(claim.ID ?? string.Empty);
                return await GatewayRequest.Send(HttpMethod.Get, requestUri, GatewayRequest.NoBody, CancellationToken.None, JsonConvert.DeserializeObject<Claim>).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Claim>(ex);
            }
        }

        public Task<ServiceResponse<ClaimProvider>> GetClaimProvider(CancellationToken cToken, string TinNumber)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_CLAIM_PROVIDER + "?TinNumber=" + Uri.EscapeDataString(TinNumber ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<ClaimProvider>);
        }

        public Task<ServiceResponse<Claim>> GetClaimDetails(CancellationToken cToken, string claimNumber)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_CLAIM_DETAILS + "?claimNumber=" + Uri.EscapeDataString(claimNumber ?? string.Empty), GatewayRequest.NoBody, cToken, JsonConvert.DeserializeObject<Claim>);
        }

        public Task<ServiceResponse<CurrenciesResponse>> GetCurrencies()
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_CURRENCIES, GatewayRequest.NoBody, CancellationToken.None, JsonConvert.DeserializeObject<CurrenciesResponse>);
        }

        public Task<ServiceResponse<CountriesResponse>> GetCountries()
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_COUNTRIES, GatewayRequest.NoBody, CancellationToken.None, JsonConvert.DeserializeObject<CountriesResponse>);
        }

        public Task<ServiceResponse<TypesOfServiceResponse>> GetGlobalTypesOfService()
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_GLOBAL_TYPES_OF_SERVICE, GatewayRequest.NoBody, CancellationToken.None, JsonConvert.DeserializeObject<TypesOfServiceResponse>);
        }

        public Task<ServiceResponse<ManageClaimResponse>> GetManagedClaim(string claimNumber, string draftNumber)
        {
            return GatewayRequest.Send(HttpMethod.Get, URLConstants.GET_MANAGED_CLAIM + "?claimNumber=" + Uri.EscapeDataString(claimNumber ?? string.Empty) + "&draftNumber=" + Uri.EscapeDataString(draftNumber ?? string.Empty), GatewayRequest.NoBody, CancellationToken.None, JsonConvert.DeserializeObject<ManageClaimResponse>);
        }

        public Task<ServiceResponse<string>> PostManagedClaim(ManageClaimResponse claim)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_MANAGED_CLAIM, claim, CancellationToken.None, content => content);
        }

        public Task<ServiceResponse<string>> PostNewClaim(GlobalClaim claim)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_NEW_CLAIM, claim, CancellationToken.None, content => content);
        }

        public Task<ServiceResponse<string>> PostNewEnIClaim(ClaimEandIMedical claim)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_NEW_EN_ICLAIM, claim, CancellationToken.None, content => content);
        }

        public Task<ServiceResponse<ClaimEOBImage>> GetClaimDocument(CancellationToken cToken, ClaimDocumentInfo documentInfo, string claimType)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_CLAIM_DOCUMENT, new Dictionary<string, object> { { "claimType", claimType }, { "documentInfo", documentInfo } }, cToken, JsonConvert.DeserializeObject<ClaimEOBImage>);
        }

        public Task<ServiceResponse<string>> InstamedRelayStateCall(Dictionary<string, string> data)
        {
            return GatewayRequest.Send(HttpMethod.Post, URLConstants.POST_INSTAMED_RELAY_STATE_CALL, data, CancellationToken.None, content => content);
        }
    }
}
