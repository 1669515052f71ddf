/*
 * Base class that supplies the string id for every model deriving from it.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApBase
    {
        public string id { get; set; }

        public ApBase()
        {
        }
    }
}
