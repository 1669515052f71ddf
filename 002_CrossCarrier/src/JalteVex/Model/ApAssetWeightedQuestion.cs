/*
 * Weighted-question asset model. Its type tag is fixed to "weighted_question", and it starts with
 * a zero weighted answer and an empty, non-null summary list.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetWeightedQuestion : ApAssetBase
    {
        public double weighted_answer { get; set; }
        public List<ApWeightedQuestionAnswerSummary> question_answer_summary { get; set; }

        public ApAssetWeightedQuestion()
        {
            type = "weighted_question";
            weighted_answer = 0;
            question_answer_summary = new List<ApWeightedQuestionAnswerSummary>();
        }

    }
}
