/*
 * Catalog record with naming, type, description and an active flag. It refers to its algorithms by
 * id strings, not by embedded objects.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApCatalog : ApBase
    {
        public string name { get; set; }
        public string display_name { get; set; }
        public string type { get; set; }
        public string description { get; set; }
        public bool active { get; set; }
        public List<string> ap_algorithm_ids { get; set; }

        public ApCatalog()
        {
        }
    }
}
