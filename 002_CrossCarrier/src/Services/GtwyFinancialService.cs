/*
 * Retrieves the user's financial accounts from the gateway and narrows them to those with status
 * code "A". Both public methods run the same steps. Each creates its own HttpClient with a native
 * handler and a 45-second timeout, then builds and secures a GET request to the financial path. It
 * reports the status to ServicesAnalytics, checks gateway success, and deserializes the body with
 * Json.NET. The deserialized object is stored in DataHolder's shared instance before the account
 * list is filtered. Exceptions anywhere in the sequence are caught and returned wrapped in a
 * ServiceResponse.
 */
using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using ModernHttpClient;

namespace CrossCarrier.Services
{
    public class GtwyFinancialService : IFinancialService
    {
        private string host;

        private HttpClient HttpClient { get; set; }

        public HttpStatusCode lastStatusCode { get; private set; }

        public enum AccountStatus
        {
            Both, Open, Closed
        };

        public GtwyFinancialService()
        {
        }

        public async Task<ServiceResponse<FinancialAccountsResponse>> GetAccountsForiOS()
        {
            try
            {
                // A fresh client is made on every call, so the handler and timeout settings belong
                // to this request alone.
                var handler = new HttpClient(new NativeMessageHandler());
                var cts = new System.Threading.CancellationTokenSource();
                var requestUri = URLConstants.FINANCIAL_HAPI_URL;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                HttpRequestMessage requestContentMessage = new HttpRequestMessage(HttpMethod.Get, gatewayUrl);
                APIUtilities.CreateSecuredHttpMessage(requestContentMessage);

                handler.Timeout = TimeSpan.FromSeconds(45);
                HttpResponseMessage response = await handler.SendAsync(requestContentMessage, cts.Token).ConfigureAwait(false);
                // Report/Log:
                Services.ServicesAnalytics.Instance.Add(
                    new Services.ReportService(response.StatusCode.ToString(), gatewayUrl));

                // Success is checked before the body is read, so if EnsureGatewaySuccess throws,
                // the body is never read and the catch returns the exception.
                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                var responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var accountsResponse = JsonConvert.DeserializeObject<FinancialAccountsResponse>(responseBody);
                // The object is stored in DataHolder before filtering, so it is already there even
                // if the filtering step below throws.
                DataHolder.DataHolder.Instance.FinancialAccountsResponse = accountsResponse;
                ServiceResponse< FinancialAccountsResponse > fAccntResp = new ServiceResponse<FinancialAccountsResponse>(accountsResponse);
                // Accounts are kept when accountStatusCode.code equals "A" ignoring case, so "a"
                // matches too; codes A, C and a leave two accounts. If financialAccounts is null,
                // the null-conditionals yield null and the list stays null.
                fAccntResp.Data.financialAccounts = fAccntResp?.Data?.financialAccounts?.FindAll(obj => obj.accountStatusCode.code.Equals("A", System.StringComparison.OrdinalIgnoreCase));
                response = null;
                return fAccntResp;
            }
            catch (Exception ex)
            {
                return new ServiceResponse<FinancialAccountsResponse>(ex);
            }
        }
        /// <summary>
        /// Performs the same request, storage and filtering as GetAccountsForiOS; only the way the
        /// analytics call is written differs.
        /// </summary>
        public async Task<ServiceResponse<FinancialAccountsResponse>> GetAccounts()
        {

            try
            {
                var handler = new HttpClient(new NativeMessageHandler());
                var cts = new System.Threading.CancellationTokenSource();
                var requestUri = URLConstants.FINANCIAL_HAPI_URL;
                var gatewayUrl = EnvManager.Instance.GetGatewayUrlForPath(requestUri);
                HttpRequestMessage requestContentMessage = new HttpRequestMessage(HttpMethod.Get, gatewayUrl);
                APIUtilities.CreateSecuredHttpMessage(requestContentMessage);

                handler.Timeout = TimeSpan.FromSeconds(45);
                HttpResponseMessage response = await handler.SendAsync(requestContentMessage, cts.Token).ConfigureAwait(false);

                // Report/Log:
                ServicesAnalytics.Instance.Add(new ReportService(response.StatusCode.ToString(), gatewayUrl));

                await response.EnsureGatewaySuccess().ConfigureAwait(false);
                var responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var accountsResponse = JsonConvert.DeserializeObject<FinancialAccountsResponse>(responseBody);
                DataHolder.DataHolder.Instance.FinancialAccountsResponse = accountsResponse;
                ServiceResponse<FinancialAccountsResponse> fAccntResp = new ServiceResponse<FinancialAccountsResponse>(accountsResponse);
                // Applies the same case-insensitive "A" filter as the iOS variant, so both methods
                // return identical account lists for the same response.
                fAccntResp.Data.financialAccounts = fAccntResp?.Data?.financialAccounts?.FindAll(obj => obj.accountStatusCode.code.Equals("A", System.StringComparison.OrdinalIgnoreCase));
                response = null;
                return fAccntResp;
            }
            catch (Exception ex)
            {
                return new ServiceResponse<FinancialAccountsResponse>(ex);
            }
        }
    }
    
}
