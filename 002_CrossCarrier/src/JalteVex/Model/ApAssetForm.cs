/*
 * Form asset whose ap_questions JalteVexResultManager.validateForm checks one by one. It also
 * carries asset infos, attributes, a result and validation errors. The constructor sets type to
 * "form", the same string as JalteVexFormResultAsset, and clears the four flags. The lists stay
 * null, and validateForm needs ap_questions to be set.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetForm : ApAssetBase
    {
        public string caption { get; set; }
        public bool is_required { get; set; }
        public bool is_responded_to { get; set; }
        public bool is_skip_allowed { get; set; }
        public string instructions { get; set; }
        public ApAssetAlgorithm owning_algorithm { get; set; }
        public List<ApAssetQuestionBase> ap_questions { get; set; }
        public List<ApFormAssetInfo> ap_asset_infos { get; set; }
        public List<ApAttribute> ap_attributes { get; set; }
        public ApResultForm ap_result { get; set; }
        public bool has_result_validation_errors { get; set; }
        public List<ApResultValidationError> ap_result_validation_errors { get; set; }

        public ApAssetForm()
        {
            type = "form";
            is_required = false;
            is_responded_to = false;
            is_skip_allowed = false;
            has_result_validation_errors = false;
        }

        
    }
}
