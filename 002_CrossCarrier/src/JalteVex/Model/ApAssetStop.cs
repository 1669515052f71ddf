/*
 * Stop asset with no fields of its own; type "stop", sub_type "default".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetStop : ApAssetBase
    {
        public ApAssetStop()
        {
            type = "stop";
            sub_type = "default";
        }
    }
}
