/*
 * Named endpoint with an integer rank; rank defaults to 0 when not set.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApEndpoint : ApBase
    {
        public string name { get; set; }
        public int rank { get; set; }        
    }
}
