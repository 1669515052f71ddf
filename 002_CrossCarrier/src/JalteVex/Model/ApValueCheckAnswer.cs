/*
 * Answer variant that holds an expression string. New instances are tagged "value_check_answer",
 * start with an empty expression and have non_visual set to true.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApValueCheckAnswer : ApAssetAnswer
    {
        public string expression { get; set; }
        public bool non_visual { get; set; }

        public ApValueCheckAnswer()
        {
            type = "value_check_answer";
            expression = "";
            non_visual = true;
        }

    }
}
