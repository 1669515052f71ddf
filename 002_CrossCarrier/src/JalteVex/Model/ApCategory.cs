/*
 * Named, described category holding child categories of the same type, so categories form a tree.
 * The child list starts null.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApCategory : ApBase
    {
        public string name { get; set; }
        public string description { get; set; }
        public List<ApCategory> ap_categories { get; set; }

        public ApCategory()
        {

            
        }
    }
}
