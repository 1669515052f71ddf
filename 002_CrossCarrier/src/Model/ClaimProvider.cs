/*
 * Carries provider and pay-to details for a claim, serialized with Newtonsoft.Json under the
 * camel-case names given in each JsonProperty attribute. Every property but accountID is a plain
 * auto-property; accountID normalizes its value each time it is read, so what serializes out can
 * differ from what was assigned.
 */
using Newtonsoft.Json;
using System;

namespace CrossCarrier.Model
{
    public class ClaimProvider
    {
        /// <summary>
        /// Backing field for accountID; holds the value exactly as assigned, which the getter
        /// rewrites on every read.
        /// </summary>
        string _accountID;
        [JsonProperty(PropertyName = "accountID")]
        public string accountID
        {
            get
            {
                // A null field is replaced with an empty string and stored back, so the getter
                // never returns null and the Replace call below never sees null.
                _accountID = _accountID ?? "";
                // Every occurrence of the first domain suffix becomes the second on each read,
                // while the field keeps the original. An ID ending in the first suffix therefore
                // reads back, and serializes, with the second one.
                return _accountID.Replace("@instamed.com", "@instamed.net");
            }
            set
            {
                // Stored unchanged, null included; the rewriting happens only in the getter.
                _accountID = value;
            }
        }

        [JsonProperty(PropertyName = "payToOverriden")]
        public string payToOverriden { get; set; }

        [JsonProperty(PropertyName = "payToProviderAddress1")]
        public string payToProviderAddress1 { get; set; }

        [JsonProperty(PropertyName = "payToProviderAddress2")]
        public string payToProviderAddress2 { get; set; }

        [JsonProperty(PropertyName = "payToProviderCity")]
        public string payToProviderCity { get; set; }

        [JsonProperty(PropertyName = "payToProviderName")]
        public string payToProviderName { get; set; }

        [JsonProperty(PropertyName = "payToProviderPhone")]
        public string payToProviderPhone { get; set; }

        [JsonProperty(PropertyName = "payToProviderState")]
        public string payToProviderState { get; set; }

        [JsonProperty(PropertyName = "payToProviderZip")]
        public string payToProviderZip { get; set; }

        [JsonProperty(PropertyName = "payerProviderID")]
        public string payerProviderID { get; set; }

        [JsonProperty(PropertyName = "providerBillingTIN")]
        public string providerBillingTIN { get; set; }

        [JsonProperty(PropertyName = "renderingProviderName")]
        public string renderingProviderName {get;set;}

        [JsonProperty(PropertyName = "securityKey")]
        public string securityKey { get; set; }

        [JsonProperty(PropertyName = "parameterEncryptionKey")]
        public string parameterEncryptionKey { get; set; }

    }
}
