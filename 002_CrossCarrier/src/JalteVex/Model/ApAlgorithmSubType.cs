/*
 * Plain name and value pair that inherits from ApBase.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAlgorithmSubType : ApBase
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
