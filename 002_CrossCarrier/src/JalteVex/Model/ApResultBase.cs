/*
 * Base for result payloads, holding the root asset id and a skip flag that starts false.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApResultBase
    {
        public string root_ap_asset_id { get; set; }
        public bool skip { get; set; }

        public ApResultBase() 
        {
            skip = false;
        }
    }
}
