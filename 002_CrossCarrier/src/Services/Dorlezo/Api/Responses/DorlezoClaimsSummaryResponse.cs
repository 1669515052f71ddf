/*
 * Models one page of a member's claims summary as JSON: pagination data, the member's name, a list
 * of claim rows and any errors. Callers deserialize it and then run EnsureSuccessResponse, which
 * routes listed errors through DorlezoErrorHelper so that a failed request throws rather than
 * yielding an empty claim list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    public class DorlezoClaimsSummaryResponse
    {
        [JsonProperty("response")]
        public ResponseInfo Response { get; set; }

        /// <summary>
        /// Response must be non-null. A null or empty error list returns without throwing.
        /// </summary>
        public void EnsureSuccessResponse()
        {
            DorlezoErrorHelper.ThrowOnError(Response.Errors?.Error);
        }

        public class ResponseInfo
        {
            [JsonProperty("pagination")]
            public Pagination Pagination { get; set; }

            [JsonProperty("memberFirstName")]
            public string MemberFirstName { get; set; }

            [JsonProperty("memberLastName")]
            public string MemberLastName { get; set; }

            [JsonProperty("claim")]
            public IList<Claim> Claim { get; set; }

            [JsonProperty("errors")]
            public DorlezoErrorCollection Errors { get; set; }
        }

        /// <summary>
        /// Offset describes the page position and Results the record counts. Most of these numbers
        /// stay strings, so callers parse them before doing arithmetic.
        /// </summary>
        public class Pagination
        {
            [JsonProperty("offset")]
            public Offset Offset { get; set; }

            [JsonProperty("results")]
            public Results Results { get; set; }
        }

        public class Offset
        {
            [JsonProperty("current")]
            public string Current { get; set; }

            /// <summary>
            /// Max is the one typed number in pagination. Json.NET converts it during
            /// deserialization, so a non-numeric value fails there rather than later.
            /// </summary>
            [JsonProperty("max")]
            public int Max { get; set; }
        }

        public class Results
        {
            [JsonProperty("total")]
            public string Total { get; set; }

            [JsonProperty("current")]
            public string Current { get; set; }
        }

        /// <summary>
        /// Each claim row repeats the member's name, which the enclosing ResponseInfo also carries
        /// at the top level.
        /// </summary>
        public class Claim
        {
            [JsonProperty("memberFirstName")]
            public string MemberFirstName { get; set; }

            [JsonProperty("memberLastName")]
            public string MemberLastName { get; set; }

            [JsonProperty("claimId")]
            public string ClaimId { get; set; }

            [JsonProperty("providerName")]
            public string ProviderName { get; set; }

            [JsonProperty("providerId")]
            public string ProviderId { get; set; }

            [JsonProperty("dateVisited")]
            public string DateVisited { get; set; }

            [JsonProperty("amountBilled")]
            public string AmountBilled { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("patientResponsibility")]
            public string PatientResponsibility { get; set; }
        }
    }
}
