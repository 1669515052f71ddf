/*
 * Value question result naming the chosen measure unit, with a string-to-string map of that unit's
 * values. The don't-know flag starts false, and the map starts null.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApResultQuestionValue : ApResultBase
    {
        public string response_measure_unit { get; set; }
        public Dictionary<string, string> response_measure_unit_values { get; set; }
        public bool response_dont_know_answer { get; set; }

        public ApResultQuestionValue() : base()
        {
            response_dont_know_answer = false;
        }
    }
}
