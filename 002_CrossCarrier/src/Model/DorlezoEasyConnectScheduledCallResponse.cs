/*
 * Scheduled-call reply whose property names match the wire keys directly, so Json.NET binds them
 * without attributes. Unlike EasyConnectScheduledCall, the callback and last-status times are
 * DateTime and remaining seconds is an int, so a malformed value fails deserialization rather than
 * staying text.
 */
using System;
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class DorlezoEasyConnectScheduledCallResponse
    {
		public DorlezoEasyConnectScheduledCallResponse ()
        {
        }

		public string PropertyChanged { get; set; }
		public string attemptField { get; set; }
		public DateTime callbackDateTimeField { get; set; }
		public string callerIDField { get; set; }
		public string currentStatusField { get; set; }
		public string finalStatusField { get; set; }
		public DateTime lastStatusDateTimeField { get; set; }
		public int remainingSecondsField { get; set; }
		public string responseMessageField { get; set; }
		public string returnCodeField { get; set; }
		public string statusTextField { get; set; }
    }
}
