/*
 * Asset for an action step; the constructor sets type to "action" and starts all four text fields
 * as empty strings rather than null.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetAction : ApAssetBase
    {
        public string action_type { get; set; }
        public string description { get; set; }
        public string alert_type { get; set; }
        public string alert_text { get; set; }

        public ApAssetAction()
        {
            type = "action";
            action_type = "";
            description = "";
            alert_type = "";
            alert_text = "";
        }
    }
}
