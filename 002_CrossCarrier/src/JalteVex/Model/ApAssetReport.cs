/*
 * Report outcome gathering question-and-answer summaries and recommendations under a title. Its
 * type is "report" and is_non_visual starts false; the lists stay null until assigned.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetReport : ApAssetOutcomeBase
    {
        public bool is_non_visual { get; set; }
        public string title { get; set; }
        public List<ApQuestionAnswerSummary> ap_question_answer_summaries { get; set; }
        public List<ApAssetRecommendation> ap_recommendations { get; set; }

        public ApAssetReport()
        {
            type = "report";
            is_non_visual = false;
        }
    }
}
