/*
 * Measure unit with a value, optional minimum and maximum, and its value definitions. The bounds
 * are nullable longs, so a missing bound differs from zero.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApMeasureUnit : ApBase
    {

        public string name { get; set; }
        public string value { get; set; }
        public long? value_minimum { get; set; }
        public long? value_maximum { get; set; }

        public List<ApMeasureUnitValue> ap_measure_unit_values { get; set; }

        public ApMeasureUnit()
        {

        }
    }
}
