/*
 * Standard question with its own result type. Its type "question/standard" is the same string that
 * JalteVexStandardResultAsset uses.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetQuestionStandard : ApAssetQuestionBase
    {
        public ApResultQuestionStandard ap_result { get; set; }

        public ApAssetQuestionStandard()
        {
            type = "question/standard";
        }
    }
}
