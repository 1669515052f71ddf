/*
 * Sub-item of a recommendation with literacy data and hidden, select and heading flags, which all
 * start false; type "recommendation/subpoint".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetRecommendationSubpoint : ApAssetBase
    {
        public ApLiteracy ap_literacy { get; set; }
        public bool is_hidden { get; set; }
        public bool is_select { get; set; }
        public bool is_heading { get; set; }

        public ApAssetRecommendationSubpoint()
        {
            type = "recommendation/subpoint";
            is_hidden = false;
            is_select = false;
            is_heading = false;
        }
    }
}
