/*
 * Media entry of a reference. Unlike ApMedium, its date is a DateTime and it has no subtype or
 * mimetype.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
    public class ApReferenceMedia
    {
        public string id { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public DateTime date { get; set; }

        public ApReferenceMedia()
        {
        }
    }
}
