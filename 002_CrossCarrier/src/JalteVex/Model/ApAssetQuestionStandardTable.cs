/*
 * Question holding a table of nested questions in ap_questions, with its own result; type
 * "question/standard_table".
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetQuestionStandardTable : ApAssetQuestionBase
    {
        public List<ApAssetQuestionBase> ap_questions { get; set; }
        public ApResultQuestionStandardTable ap_result { get; set; }
        public ApAssetQuestionStandardTable()
        {
            type = "question/standard_table";
        }
    }
}
