/*
 * Pairs an algorithm id with its label and adds no behaviour to ApBase.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApCatalogAlgorithm : ApBase
    {
        public string algorithm_id { get; set; }
        public string algorithm_label { get; set; }

        public ApCatalogAlgorithm()
        {
        }
    }
}
