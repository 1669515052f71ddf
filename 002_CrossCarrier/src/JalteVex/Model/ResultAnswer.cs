/*
 * Shape of a question's result as a whole: literacy texts, required, responded, skip, validation
 * and agent-only flags, validation errors, owning algorithm, answers, child questions and one
 * standard result. The class has no access modifier, so it is internal to its assembly. With no
 * constructor, every list and object starts null and every bool starts false.
 */
using System.Collections.Generic;
using CrossCarrier.JalteVex.Model;
using Newtonsoft.Json;

namespace CrossCarrier.JalteVex.Model
{
        class ResultAnswer
        {
            public ApLiteracy ap_literacy { get; set; }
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
            public List<ApAssetAnswer> ap_answers { get; set; }
            public ApResultQuestionStandard ap_result { get; set; }
            public List<ApAssetQuestionBase> ap_questions { get; set; }
        }
}
