/*
 * Named measure type that groups its measure units; the unit list starts null.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApMeasureType : ApBase
    {
        public string name { get; set; }
        public List<ApMeasureUnit> ap_measure_units { get; set; }

        public ApMeasureType()
        {

        }
    }
}
