/*
 * Returns Dorlezo financial accounts without any network call. Both methods return an already
 * completed task whose response holds a new, empty account list.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using Newtonsoft.Json;
using CrossCarrier.HSID;

namespace CrossCarrier.Services.Dorlezo
{
    public class DorlezoFinancialService : IFinancialService
    {
        public Task<ServiceResponse<FinancialAccountsResponse>> GetAccounts()
        {
            // The list is empty rather than null, so callers can enumerate financialAccounts
            // directly.
            return Task.FromResult(new ServiceResponse<FinancialAccountsResponse>(new FinancialAccountsResponse {
                financialAccounts = new List<FinancialAccount>()
            }));
        }

        public Task<ServiceResponse<FinancialAccountsResponse>> GetAccountsForiOS()
        {
            // Gives the same empty result as GetAccounts.
            return Task.FromResult(new ServiceResponse<FinancialAccountsResponse>(new FinancialAccountsResponse
            {
                financialAccounts = new List<FinancialAccount>()
            }));
        }
    }
}
