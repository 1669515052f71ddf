/*
 * Asset for a computed value. expression holds its text and result holds the outcome as an untyped
 * object. number_of_decimals and the measure fields describe how the result is shown. The
 * running_total fields name a variable and its measures for the is_running_total case. The
 * constructor sets type to "calculation" and turns show_measurement on. It also makes every string
 * declared here empty rather than null.
 */
namespace CrossCarrier.JalteVex.Model
{
    public class ApAssetCalculation : ApAssetBase
    {
        public object result { get; set; }
        public double number_of_decimals { get; set; }
        public bool show_measurement { get; set; }
        public string measure_type { get; set; }
        public string measure_unit { get; set; }
        public string expression { get; set; }
        public bool is_running_total { get; set; }
        public string running_total_variable { get; set; }
        public string running_total_variable_type { get; set; }
        public string running_total_measure_type { get; set; }
        public string running_total_measure_unit { get; set; }

        public ApAssetCalculation()
        {
            type = "calculation";
            number_of_decimals = 0;
            show_measurement = true;
            measure_type = "";
            measure_unit = "";
            expression = "";
            is_running_total = false;
            running_total_variable = "";
            running_total_variable_type = "";
            running_total_measure_type = "";
            running_total_measure_unit = "";
        }
    }
}
