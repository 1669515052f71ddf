/*
 * Reference entry with type, source, title, author, notes and attached media. It keeps its own id
 * instead of deriving from ApBase, and the media list starts null.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApReference
    {
        public string id { get; set; }

        public string type { get; set; }
        public string source { get; set; }
        public string title { get; set; }
        public string author { get; set; }
        public string notes { get; set; }      
        public List<ApMedium> ap_media { get; set; }

        public ApReference ()
        {
        }
    }
}
