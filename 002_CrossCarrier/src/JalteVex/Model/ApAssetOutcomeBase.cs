/*
 * Base for outcome assets that adds a link to the owning algorithm.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetOutcomeBase : ApAssetBase
    {
        public ApAssetAlgorithm owning_algorithm { get; set; }
    }
}
