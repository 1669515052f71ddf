/*
 * Pathway asset with a name and a predicted sorting ratio that starts at 0.0; type "pathway",
 * sub_type "default".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetPathway : ApAssetBase
    {
        public double predicted_sorting_ratio { get; set; }
        public string pathway_name { get; set; }

        public ApAssetPathway()
        {
            type = "pathway";
            sub_type = "default";
            predicted_sorting_ratio = 0.0;
            pathway_name = "";
        }
    }
}
