/*
 * Type/id/label triple describing an asset; it does not derive from ApBase.
 */
namespace CrossCarrier.JalteVex.Model
{
        public class ApFormAssetInfo
        {
            public string type { get; set; }

            public string id { get; set; }
            public string label { get; set; }


        }
    
}
