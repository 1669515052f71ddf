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
            try
            {
                var requestUri = URLConstants.GET_CLAIMS;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    var claims = new ServiceResponse<ClaimResponse>(JsonConvert.DeserializeObject<ClaimResponse>(content));
                    DataHolder.DataHolder.Instance.ClaimData = claims.Data; // the claims list reads them back when it does not refresh, as with FakeClaimService
                    return claims;
                }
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
                var requestUri = URLConstants.GET_CLAIM_DETAILS + "?claimNumber=" + Uri.EscapeDataString(claim.ID ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<Claim>(JsonConvert.DeserializeObject<Claim>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Claim>(ex);
            }
        }

        public async Task<ServiceResponse<ClaimProvider>> GetClaimProvider(CancellationToken cToken, string TinNumber)
        {
            try
            {
                var requestUri = URLConstants.GET_CLAIM_PROVIDER + "?TinNumber=" + Uri.EscapeDataString(TinNumber ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ClaimProvider>(JsonConvert.DeserializeObject<ClaimProvider>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ClaimProvider>(ex);
            }
        }

        public async Task<ServiceResponse<Claim>> GetClaimDetails(CancellationToken cToken, string claimNumber)
        {
            try
            {
                var requestUri = URLConstants.GET_CLAIM_DETAILS + "?claimNumber=" + Uri.EscapeDataString(claimNumber ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<Claim>(JsonConvert.DeserializeObject<Claim>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<Claim>(ex);
            }
        }

        public async Task<ServiceResponse<CurrenciesResponse>> GetCurrencies()
        {
            try
            {
                var requestUri = URLConstants.GET_CURRENCIES;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<CurrenciesResponse>(JsonConvert.DeserializeObject<CurrenciesResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CurrenciesResponse>(ex);
            }
        }

        public async Task<ServiceResponse<CountriesResponse>> GetCountries()
        {
            try
            {
                var requestUri = URLConstants.GET_COUNTRIES;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<CountriesResponse>(JsonConvert.DeserializeObject<CountriesResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<CountriesResponse>(ex);
            }
        }

        public async Task<ServiceResponse<TypesOfServiceResponse>> GetGlobalTypesOfService()
        {
            try
            {
                var requestUri = URLConstants.GET_GLOBAL_TYPES_OF_SERVICE;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<TypesOfServiceResponse>(JsonConvert.DeserializeObject<TypesOfServiceResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<TypesOfServiceResponse>(ex);
            }
        }

        public async Task<ServiceResponse<ManageClaimResponse>> GetManagedClaim(string claimNumber, string draftNumber)
        {
            try
            {
                var requestUri = URLConstants.GET_MANAGED_CLAIM + "?claimNumber=" + Uri.EscapeDataString(claimNumber ?? string.Empty) + "&draftNumber=" + Uri.EscapeDataString(draftNumber ?? string.Empty);
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Get, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ManageClaimResponse>(JsonConvert.DeserializeObject<ManageClaimResponse>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ManageClaimResponse>(ex);
            }
        }

        public async Task<ServiceResponse<string>> PostManagedClaim(ManageClaimResponse claim)
        {
            try
            {
                var requestUri = URLConstants.POST_MANAGED_CLAIM;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(claim), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<string>(content);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }

        public async Task<ServiceResponse<string>> PostNewClaim(GlobalClaim claim)
        {
            try
            {
                var requestUri = URLConstants.POST_NEW_CLAIM;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(claim), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<string>(content);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }

        public async Task<ServiceResponse<string>> PostNewEnIClaim(ClaimEandIMedical claim)
        {
            try
            {
                var requestUri = URLConstants.POST_NEW_EN_ICLAIM;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(claim), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<string>(content);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }

        public async Task<ServiceResponse<ClaimEOBImage>> GetClaimDocument(CancellationToken cToken, ClaimDocumentInfo documentInfo, string claimType)
        {
            try
            {
                var requestUri = URLConstants.POST_CLAIM_DOCUMENT;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(new Dictionary<string, object> { { "claimType", claimType }, { "documentInfo", documentInfo } }), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request, cToken).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<ClaimEOBImage>(JsonConvert.DeserializeObject<ClaimEOBImage>(content));
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<ClaimEOBImage>(ex);
            }
        }

        public async Task<ServiceResponse<string>> InstamedRelayStateCall(Dictionary<string, string> data)
        {
            try
            {
                var requestUri = URLConstants.POST_INSTAMED_RELAY_STATE_CALL;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                using (var client = new HttpClient(new NativeMessageHandler()))
                using (var request = new HttpRequestMessage(HttpMethod.Post, gatewayUrl))
                {
                    APIUtilities.CreateSecuredHttpMessage(request);
                    request.Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                    var response = await client.SendAsync(request).ConfigureAwait(false);
                    ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl, (int)response.StatusCode));
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    await response.EnsureGatewaySuccess().ConfigureAwait(false);
                    return new ServiceResponse<string>(content);
                }
            }
            catch (Exception ex)
            {
                return new ServiceResponse<string>(ex);
            }
        }
    }
}
