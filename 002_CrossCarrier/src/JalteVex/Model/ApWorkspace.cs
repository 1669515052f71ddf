/*
 * Workspace record with name, state, permanent id, creator and creation time. New workspaces start
 * with is_primary set to false.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
    public class ApWorkspace : ApBase
    {
        public string name { get; set; }
        public string state { get; set; }
        public string permanent_id { get; set; }
        public bool is_primary { get; set; }
        public string created_by { get; set; }
        public DateTime created_on { get; set; }

        public ApWorkspace () {
            is_primary = false;
        }
    }
}
