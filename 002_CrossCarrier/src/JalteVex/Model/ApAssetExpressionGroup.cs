/*
 * Group of expressions with an @operator string, an is_not flag and a boolean result. The
 * expressions list starts empty, not null; type "expression_group".
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetExpressionGroup : ApAssetBase
    {
        public string @operator { get; set; }
        public bool is_not { get; set; }
        public List<ApAssetExpression> expressions { get; set; }
        public bool result { get; set; }

        public ApAssetExpressionGroup()
        {
            type = "expression_group";
            expressions = new List<ApAssetExpression>();
        }
    }
}
