/*
 * Common base of the asset types, holding naming, placement, attached categories, references,
 * media and a set of flags. Subclass constructors run after this one, so the type string each one
 * sets takes effect. This constructor sets summary_text to empty and every flag to false. The
 * three lists stay null until assigned, so readers must allow for null.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetBase : ApBase
    {
        public string name { get; set; }
        public string type { get; set; }
        public string sub_type { get; set; }
        public string help_text { get; set; }
        public long? node_id {get;set;}
        public string owning_chart_id {get;set;}
        public List<ApCategory> ap_categories { get; set; }
        public List<ApReference> ap_references { get; set; }
        public List<ApMedium> ap_media { get; set; }
        public string summary_text { get; set; }
        public bool is_last_in_path { get; set; }
        public bool is_first_in_path { get; set; }
        public bool has_references { get; set; }
        public bool has_media { get; set; }
        public bool has_comments { get; set; }
        public bool user_interactable { get; set; }
        public string _key { get;set; }

        public ApAssetBase()
        {
            summary_text = "";
            is_last_in_path = false;
            is_first_in_path = false;
            has_references = false;
            has_media = false;
            has_comments = false;
            user_interactable = false;
        }

        
    }
}
