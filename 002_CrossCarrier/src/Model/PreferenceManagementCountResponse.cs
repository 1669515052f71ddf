/*
 * Models the reply carrying per-preference-type counts and a status; count arrives as a string for
 * callers to parse.
 */
using System.Collections.Generic;

namespace CrossCarrier.Model
{
    public class PreferenceManagementCountResponse
    {
        public PreferenceManagementCountResponse()
        {

        }
        public List<PreferenceManagementCountItem> items {get;set;}
        public string status {get;set;}
    }

    public class PreferenceManagementCountItem
    {
        public string count {get;set;}
        public string preferenceType {get;set;}
    }
}
