/*
 * Question answered by picking areas on an image; type "question/hotspot". Its own ap_answers
 * hides the inherited list. Code that reads the question as ApAssetQuestionBase, such as
 * validateBaseQuestion, therefore sees the inherited ap_answers and not this one.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetQuestionHotspot : ApAssetQuestionBase
    {
        public List<ApAssetAnswer> ap_answers { get; set; }
        public ApImage ap_image { get; set; }
        public bool show_labels { get; set; }
        public bool single_answer { get; set; }
        public string default_value { get; set; }
        public ApResultQuestionHotSpot ap_result { get; set; }

        public ApAssetQuestionHotspot()
        {
            type = "question/hotspot";
            ap_image = null;
            show_labels = false;
            single_answer = false;
            default_value = null;
        }
    }
}
