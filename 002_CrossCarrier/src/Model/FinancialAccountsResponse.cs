/*
 * Wraps the financial accounts list and any warning strings returned together in one JSON
 * response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class FinancialAccountsResponse
    {
        public FinancialAccountsResponse()
        {
        }

        [JsonProperty(PropertyName = "financialAccounts")]
        public List<FinancialAccount> financialAccounts { get; set; }

        [JsonProperty(PropertyName = "warnings")]
        public List<string> warnings { get; set; }
    }
}
