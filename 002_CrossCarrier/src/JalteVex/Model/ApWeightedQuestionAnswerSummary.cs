/*
 * Summary of one answer to a weighted question and the weight it carries. Each instance gets a new
 * GUID id. Text fields start empty, the weight starts at 0 and is_used starts false, so an
 * untouched summary has zero weight and is marked unused.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
    public class ApWeightedQuestionAnswerSummary : ApBase
    {
        public string question_id { get; set; }
        public string question_label { get; set; }
        public string question_text { get; set; }
        public string answer_label { get; set; }
        public string answer_text { get; set; }
        public double answer_weight { get; set; }
        public bool is_used { get; set; }

        public ApWeightedQuestionAnswerSummary()
        {
            this.id = System.Guid.NewGuid().ToString();
            question_label = "";
            question_text = "";
            answer_label = "";
            answer_text = "";
            answer_weight = 0;
            is_used = false;
        }
    }
}
