/*
 * Models the JSON body for a single claim's details: identifiers, status, dates and the money
 * breakdown from billed amount to pay amount, with every value kept as a string as sent.
 * EnsureSuccessResponse turns any errors listed alongside those fields into exceptions through
 * DorlezoErrorHelper, so callers run it before reading the fields.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    public class DorlezoClaimDetailResponse
    {
        [JsonProperty("response")]
        public ResponseInfo Response { get; set; }

        /// <summary>
        /// Response must be present. When Errors or its list is null, ThrowOnError returns and the
        /// claim fields can be used.
        /// </summary>
        public void EnsureSuccessResponse()
        {
            DorlezoErrorHelper.ThrowOnError(Response.Errors?.Error);
        }

        /// <summary>
        /// The claim fields and the errors list sit side by side in one object, so an error reply
        /// deserializes into this same shape with the absent claim fields left null.
        /// </summary>
        public class ResponseInfo
        {
            [JsonProperty("claimId")]
            public string ClaimId { get; set; }

            [JsonProperty("provider")]
            public string Provider { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("dateReceived")]
            public string DateReceived { get; set; }

            [JsonProperty("diagnosisCode")]
            public string DiagnosisCode { get; set; }

            [JsonProperty("currentStatus")]
            public string CurrentStatus { get; set; }

            [JsonProperty("datePaid")]
            public string DatePaid { get; set; }

            [JsonProperty("billedAmount")]
            public string BilledAmount { get; set; }

            [JsonProperty("maxAmount")]
            public string MaxAmount { get; set; }

            [JsonProperty("deductibleAmount")]
            public string DeductibleAmount { get; set; }

            [JsonProperty("copayment")]
            public string Copayment { get; set; }

            [JsonProperty("coins")]
            public string Coins { get; set; }

            [JsonProperty("cobAmoutn")]
            public string CobAmoutn { get; set; }

            [JsonProperty("responsibility")]
            public string Responsibility { get; set; }

            [JsonProperty("payAmount")]
            public string PayAmount { get; set; }

            [JsonProperty("errors")]
            public DorlezoErrorCollection Errors { get; set; }
        }
    }
}
