/*
 * Asset holding a list of user answer summaries; type "value_set".
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetValueSet : ApAssetBase
    {
        public List<ApQuestionAnswerSummary> user_answers { get; set; }

        public ApAssetValueSet()
        {
            type = "value_set";
        }
    }
}
