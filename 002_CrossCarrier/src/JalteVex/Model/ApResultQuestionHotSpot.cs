/*
 * Hot-spot question result whose response is left as an untyped object.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApResultQuestionHotSpot : ApResultBase
    {
        public object response { get; set; }
        

        public ApResultQuestionHotSpot() : base()
        {            
        }
    }
}
