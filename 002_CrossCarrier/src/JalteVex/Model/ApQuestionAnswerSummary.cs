/*
 * Summary of one question and its chosen answer, with the type, subtype and categories held as
 * text. Each instance gets a new GUID id. Every text field except question_id starts empty,
 * question_id stays null, and non_visual starts true unless it is set otherwise.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
    public class ApQuestionAnswerSummary : ApBase
    { 
        public string question_id { get; set; }
        public string question_label { get; set; }
        public string question_text { get; set; }
        public string answer_label { get; set; }
        public string answer_text { get; set; }
        public string question_type { get; set; }
        public string question_subtype { get; set; }
        public bool non_visual { get; set; }
        public string question_categories { get; set; }

        public ApQuestionAnswerSummary()
        {
            this.id = System.Guid.NewGuid().ToString();
            question_label = "";
            question_text = "";
            answer_label = "";
            answer_text = "";
            question_type = "";
            question_subtype = "";
            non_visual = true;
            question_categories = "";
        }
    }
}
