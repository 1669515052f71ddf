/*
 * Holds one text at three reading levels. All three start as empty strings, so a new instance has
 * no null text.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApLiteracy
    {

        public string @base { get; set; }
        public string expert { get; set; }
        public string lay { get; set; }

        public ApLiteracy()
        {
            @base = "";
            expert = "";
            lay = "";
        }
    }
}
