/*
 * Question whose answers are a list of value-check answers; type "value_check".
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetValueCheckQuestion : ApAssetQuestionBase
    {
        public List<ApValueCheckAnswer> value_check_answers { get; set; }
        public ApAssetValueCheckQuestion()
        {
            type = "value_check";
        }
    }
}
