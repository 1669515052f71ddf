/*
 * Models the JSON list of filter fields available for claim summaries. Each named field carries
 * code and description options nested as response.fields[].set.options.option[].
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CrossCarrier.Services.Dorlezo.Api.Responses
{
    /// <summary>
    /// Unlike the other JSON responses here, this type has no EnsureSuccessResponse and no errors
    /// member, so it does not surface error content in the reply.
    /// </summary>
    public class DorlezoClaimSummaryOptionsResponse
    {
        [JsonProperty("response")]
        public ResponseInfo Response { get; set; }

        public class ResponseInfo
        {
            [JsonProperty("fields")]
            public IList<Field> Fields { get; set; }
        }

        public class Field
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("set")]
            public Set Set { get; set; }
        }

        public class Set
        {
            [JsonProperty("options")]
            public Options Options { get; set; }
        }

        public class Options
        {
            [JsonProperty("option")]
            public IList<Option> Option { get; set; }
        }

        public class Option
        {
            [JsonProperty("code")]
            public string Code { get; set; }

            [JsonProperty("description")]
            public string Description { get; set; }
        }
    }
}
