/*
 * Product record with naming, type, description and an active flag. Its catalogs form a list of
 * lists, so they arrive grouped rather than flat, and the outer list starts null.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApProduct : ApBase
    {

        public string name { get; set; }
        public string display_name { get; set; }
        public string type { get; set; }
        public string description { get; set; }
        public bool active { get; set; }

        public List<List<ApCatalog>> ap_catalogs { get; set; }
        public ApProduct()
        {
        }
    }
}
