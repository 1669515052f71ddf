/*
 * Request body listing, as strings, the alert types to snooze.
 */
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class PreferenceManagementSnoozeAlertRequest
    {
        public PreferenceManagementSnoozeAlertRequest()
        {
        }
        public List<string> alertTypes {get;set;}
    }
}
