/*
 * Question asset carrying a list of algorithms and its own result object; type "dynamic_transfer".
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetDynamicTransfer : ApAssetQuestionBase
    {
        public List<ApAssetAlgorithm> ap_algorithms { get; set; }
        public ApResultDynamicTransfer ap_result { get; set; }

        public ApAssetDynamicTransfer()
        {
            type = "dynamic_transfer";
        }
    }
}
