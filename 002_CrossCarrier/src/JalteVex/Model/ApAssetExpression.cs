/*
 * One expression with its text, expression_type and a boolean result; type "expression".
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetExpression : ApAssetBase
    {
        public string expression { get; set; }
        public string expression_type { get; set; }
        public bool result { get; set; }

        public ApAssetExpression()
        {
            type = "expression";
        }
    }
}
