/*
 * Callback-service reply mapped from the ResponseMessage and ResponseReturnCode keys;
 * WaitTimeMinutes has no attribute, so Json.NET binds it by its own property name.
 */
using System;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class DorlezoEasyConnectResponse
    {
		public DorlezoEasyConnectResponse ()
        {
        }

		[JsonProperty (PropertyName = "ResponseMessage")]
		public string Message { get; set; }

		[JsonProperty (PropertyName = "ResponseReturnCode")]
		public Int32 Status { get; set; }

		public int WaitTimeMinutes { get; set; }
    }
}
