/*
 * Asset with no fields of its own; type "undetermined_pathway", sub_type "default".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetUndeterminedPathway : ApAssetBase
    {
        public ApAssetUndeterminedPathway()
        {
            type = "undetermined_pathway";
            sub_type = "default";
        }
    }
}
