/*
 * Models the JSON body returned for a member's benefit amounts, split into in-network and
 * out-of-network lists, with each amount kept as a string as it arrives. After deserializing,
 * callers run EnsureSuccessResponse, which passes any reported errors to DorlezoErrorHelper so
 * that a failure becomes an exception instead of empty benefit data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    public class DorlezoBenefitAmountResponse
    {
        [JsonProperty("response")]
        public ResponseInfo Response { get; set; }

        /// <summary>
        /// Response must be set, since it is read without a null check. A missing errors object or
        /// error list counts as success and returns normally.
        /// </summary>
        public void EnsureSuccessResponse()
        {
            DorlezoErrorHelper.ThrowOnError(Response.Errors?.Error);
        }

        public class ResponseInfo
        {
            [JsonProperty("benefits")]
            public Benefits Benefits { get; set; }
            [JsonProperty("errors")]
            public DorlezoErrorCollection Errors { get; set; }
        }

        public class Benefits
        {
            [JsonProperty("inNetwork")]
            public IList<Benefit> InNetwork { get; set; }
            [JsonProperty("outOfNetwork")]
            public IList<Benefit> OutOfNetwork { get; set; }
        }

        public class Benefit
        {
            [JsonProperty("memberId")]
            public string MemberId { get; set; }

            [JsonProperty("deductibleApplied")]
            public string DeductibleApplied { get; set; }

            [JsonProperty("deductibleRemaining")]
            public string DeductibleRemaining { get; set; }

            [JsonProperty("deductibleMax")]
            public string DeductibleMax { get; set; }

            [JsonProperty("outOfPockeApplied")]
            public string OutOfPockeApplied { get; set; }

            [JsonProperty("outOfPocketRemaining")]
            public string OutOfPocketRemaining { get; set; }

            [JsonProperty("outOfPocketMax")]
            public string OutOfPocketMax { get; set; }
        }
    }
}
