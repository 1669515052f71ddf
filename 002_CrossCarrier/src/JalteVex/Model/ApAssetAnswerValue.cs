/*
 * Answer carrying a list of integers, which starts null; type "answer_value".
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetAnswerValue : ApAssetAnswer
    {
        public List<int> values { get; set; }

        public ApAssetAnswerValue()
        {
            type = "answer_value";
        }
    }
}
