/*
 * Text question result that holds its response as one string.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApResultQuestionText : ApResultBase
    {
        public string response { get; set; }
       
        public ApResultQuestionText() : base()
        {
        }
    }
}
