/*
 * Name/value/type attribute that can nest child attributes in ap_attributes. Each new instance
 * gets a fresh GUID string as its id; the child list starts null.
 */
using System;
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApAttribute
    {
        public string id { get; set; }
        public string attribute_name { get; set; }
        public string attribute_value { get; set; }
        public string attribute_type { get; set; }
        public int ordering { get; set; }
        public List<ApAttribute> ap_attributes { get; set; }

        public ApAttribute()
        {
            this.id = System.Guid.NewGuid().ToString();
        }
    }
}
