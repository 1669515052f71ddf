/*
 * One answer option of a question. validateBaseQuestion reads its nullable value, and only true
 * counts as answered; null and false do not. The constructor sets type to "answer" and both plain
 * flags to false.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetAnswer : ApAssetBase
    {        
        public ApLiteracy ap_literacy { get; set; }
        public bool is_exclusive { get; set; }
        public bool is_hidden { get; set; }
        public bool? is_displayed_from_set { get; set; }
        public bool? value { get; set; }
        public bool? value_default { get; set; }
        public bool? value_user_response { get; set; }
        public string expert_help { get; set; }        
        public ApImage ap_image { get; set; }


        public ApAssetAnswer()
        {
            type = "answer";
            is_exclusive = false;
            is_hidden = false;
        }
    }
}
