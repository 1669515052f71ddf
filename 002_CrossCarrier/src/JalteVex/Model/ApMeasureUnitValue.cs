/*
 * Defines one input value of a measure unit: whether it is required, its default, decimals and
 * range, optional slider settings, and validation errors from a result. Most settings are
 * nullable, so an absent setting differs from zero or false.
 */
using System.Collections.Generic;

namespace CrossCarrier.JalteVex.Model
{
    public class ApMeasureUnitValue : ApBase
    {
        public string name { get; set; }
        public bool is_required { get; set; }
        public string value { get; set; }
        public long? value_default { get; set; }
        public long? value_number_of_decimals { get; set; }
        public long? value_minimum { get; set; }
        public long? value_maximum { get; set; }
        public bool? is_slider_enabled { get; set; }
        public string slider_orientation { get; set; }
        public long? slider_snap_interval { get; set; }
        public long? slider_tick_interval { get; set; }
        public string slider_value_min_label { get; set; }
        public string slider_value_max_label { get; set; }
        public bool? is_relative_max { get; set; }
        public bool? is_relative_min { get; set; }

        /// <summary>
        /// The flag starts false while the error list starts null; this class does not keep the
        /// flag in step with the list's contents.
        /// </summary>
        public bool? has_result_validation_errors { get; set; }
        public List<ApResultValidationError> ap_result_validation_errors { get; set; }

        public ApMeasureUnitValue()
        {
            is_required = false;
            has_result_validation_errors = false;
        }
    }
}
