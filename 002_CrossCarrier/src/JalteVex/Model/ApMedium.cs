/*
 * Media item with type, subtype, name, url and mimetype. Its date is kept as a plain string rather
 * than a DateTime.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApMedium : ApBase
    {
        public string type { get; set; }
        public string sub_type { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string date { get; set; }
        public string mimetype { get; set; }


        public ApMedium()
        {

        }
    }
}
