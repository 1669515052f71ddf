/*
 * Image record with size, image type, inline image_data and a url. Its ap_id field is separate
 * from the inherited id.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApImage : ApBase
    {
        public string ap_id { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public string image_type { get; set; }
        public string image_data { get; set; }
        public string url { get; set; }

        public ApImage()
        {

        }
    }
}
