/*
 * Scheduled-call record whose Json.NET attributes map the "...Field" keys to readable names. Only
 * the callback time is typed as DateTime; the other values stay strings. GetScheduledTimeString
 * turns that time into display text through ContactUsUtilities.
 */
using System;
using Newtonsoft.Json;
using CrossCarrier.Utilities;

namespace CrossCarrier.Model
{
    public class EasyConnectScheduledCall
    {
        [JsonProperty("PropertyChanged")]
        public string PropertyChanged { get; set; }

        [JsonProperty("attemptField")]
        public string AttemptField { get; set; }

        [JsonProperty("callbackDateTimeField")]
        public DateTime CallBackDateTime { get; set; }

        [JsonProperty("callerIDField")]
		public string CallerId { get; set; }

		[JsonProperty("currentStatusField")]
		public string CurrentStatus { get; set; }

		[JsonProperty("finalStatusField")]
		public string FinalStatus { get; set; }

		[JsonProperty("lastStatusDateTimeField")]
		public string LastStatusDateTime { get; set; }

		[JsonProperty("remainingSecondsField")]
		public string RemainingSeconds { get; set; }

		[JsonProperty("responseMessageField")]
		public string ResponseMessage { get; set; }

		[JsonProperty("returnCodeField")]
		public string ReturnCode { get; set; }

		[JsonProperty("statusTextField")]
		public string StatusText { get; set; }

		public string GetScheduledTimeString()
		{
			DateTime outDateTime;
			// Round-trips the value through a current-culture string, which drops fractional
			// seconds; string.Empty is returned only when that text fails to parse back.
			if (DateTime.TryParse(CallBackDateTime.ToString(), out outDateTime)){
				return ContactUsUtilities.FormatScheduledCallDateTime(outDateTime);
			}

			return string.Empty;
		}
    }
}
