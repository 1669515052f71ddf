/*
 * Transfer asset naming a destination asset by id and label, with external and dynamic-transfer
 * flags; type "transfer".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetTransfer : ApAssetBase
    {
        public string description { get; set; }
        public bool is_external { get; set; }
        public string destination_asset_id { get; set; }
        public string destination_asset_label { get; set; }
        public bool is_dynamic_transfer { get; set; }

        public ApAssetTransfer()
        {
            type = "transfer";
        }
    }
}
