/*
 * Reply to a snooze-alert request, carrying a status and a description.
 */
namespace CrossCarrier.Model
{
    public class PreferenceManagementSnoozeAlertResponse
    {
        public PreferenceManagementSnoozeAlertResponse()
        {
        }
        public string description {get;set;}
        public string status {get;set;}
    }
}
