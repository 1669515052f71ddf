/*
 * Answer tied to an image rectangle given by x, y, width and height, which all start at zero, with
 * no label; type "hotspot_answer_value".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetAnswerHotSpot : ApAssetAnswer
    {
        public int x { get; set; }

        public int y { get; set; }

        public int height { get; set; }

        public int width { get; set; }

        public string image_label { get; set; }

        public ApAssetAnswerHotSpot()
        {
            type = "hotspot_answer_value";
            x = 0;
            y = 0;
            height = 0;
            width = 0;
            image_label = null;
        }
    }
}
