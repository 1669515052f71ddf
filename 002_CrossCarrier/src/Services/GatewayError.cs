using System;
using Newtonsoft.Json;

namespace CrossCarrier.Services
{
    /// <summary>
    /// Error payload from the gateway. The JsonProperty names bind the wire fields ErrorID,
    /// ErrorCode, ErrorMessage and Advice, so renaming a C# property leaves the JSON contract
    /// unchanged.
    /// </summary>
    public class GatewayError
    {
        /// <summary>
        /// Gets the error Id.
        /// </summary>
        /// <value>The Id.</value>
        [JsonProperty(PropertyName = "ErrorID")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The code.</value>
        [JsonProperty(PropertyName = "ErrorCode")]
        public string Code { get; set; }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The message.</value>
        [JsonProperty(PropertyName = "ErrorMessage")]
        public string Message { get; set; }

        /// <summary>
        /// Gets extra information on how to extricate the error.
        /// </summary>
        /// <value>The advice.</value>
        [JsonProperty(PropertyName = "Advice")]
        public string Advice { get; set; }
    }
}
