/*
 * Question answered with measured values; type "question/value". Its ap_measure_units hides the
 * inherited list. validateBaseQuestion reads through ApAssetQuestionBase, so it checks the base
 * list rather than this one. The user response keeps a measure unit string and a dictionary of
 * values, shaped like JalteVexQuestionResult.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetQuestionValue : ApAssetQuestionBase
    {
        public bool has_dont_know_answer { get; set; }
        public List<ApMeasureUnit> ap_measure_units { get; set; }
        public bool value_user_response_dont_know_answer { get; set; }
        public string value_user_response_measure_unit { get; set; }
        public Dictionary<string, string> value_user_response_measure_unit_values { get; set; }
        public bool show_measurement { get; set; }
        public ApResultQuestionValue ap_result { get; set; }

        public ApAssetQuestionValue()
        {
            type = "question/value";
            has_dont_know_answer = false;
            value_user_response_dont_know_answer = false;
            show_measurement = true;
        }
    }
}
