/*
 * Free-text question keeping value, default and user response strings. max_length is a string
 * preset to "1024"; type "question/text".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetQuestionText : ApAssetQuestionBase
    {
        public string value { get; set; }
        public string value_default { get; set; }
        public string value_user_response { get; set; }
        public string max_length { get; set; }
        public ApResultQuestionText ap_result { get; set; }

        public ApAssetQuestionText()
        {
            type = "question/text";
            max_length = "1024";
        }
    }
}
