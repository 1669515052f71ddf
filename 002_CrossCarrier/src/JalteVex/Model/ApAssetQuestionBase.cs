/*
 * Shared base of the question assets. An answer is held either in ap_answers or in
 * ap_measure_units. JalteVexResultManager.validateBaseQuestion reads these lists together with
 * is_required to decide whether the question is answered. The constructor sets type to "question",
 * which subclasses overwrite, and sets all six flags to false. The lists stay null until assigned.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetQuestionBase : ApAssetBase
    {
        public ApLiteracy ap_literacy { get; set; }
        public List<ApMeasureUnit> ap_measure_units { get; set; }
        public List<ApAssetAnswer> ap_answers { get; set; }
        public bool is_required { get; set; }
        public bool is_responded_to { get; set; }
        public bool is_skip_allowed { get; set; }
        public bool has_result_validation_errors { get; set; }
        public bool was_user_response_requested { get; set; }
        public bool is_agent_only { get; set; }
        public ApAssetAlgorithm owning_algorithm { get; set; }
        public List<ApResultValidationError> ap_result_validation_errors { get; set; }
        public string expert_help { get; set; }
        public string set_name { get; set; }

        public ApAssetQuestionBase()
        {
            type = "question";
            is_required = false;
            is_responded_to = false;
            is_skip_allowed = false;
            has_result_validation_errors = false;
            was_user_response_requested = false;
            is_agent_only = false;
        }

        public static explicit operator ApAssetQuestionBase(AssetItem v)
        {
            throw new System.NotImplementedException();
        }
    }
}
