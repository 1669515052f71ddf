/*
 * Standard question result with an untyped response object; skip starts false through the base
 * constructor.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApResultQuestionStandard : ApResultBase
    {

        public object response { get; set; }
       
        public ApResultQuestionStandard() : base()
        {   
        }
    }
}
