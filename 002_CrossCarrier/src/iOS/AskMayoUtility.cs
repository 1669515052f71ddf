/*
 * Turns a measure unit's values into display text. Date and time parts are picked from
 * ap_measure_unit_values by fixed identifiers and parsed as one invariant-culture DateTime. The
 * unit's own identifier then selects an output format; any other unit gets its values and names
 * joined with spaces.
 */
using System;
namespace CrossCarrier.iOS
{
    public static class AskMayoUtility
    {
        public static string convertValuesToString(JalteVex.Model.ApMeasureUnit SelectedUnit)
        {
            string convertedString = string.Empty;

            // Each part defaults to "0", so a missing part stays zero; when an identifier repeats,
            // the last matching item wins.
            string day = "0";
            string month = "0";
            string year = "0";
            string hour = "0";
            string minute = "0";
            string seconds = "0";

            foreach (JalteVex.Model.ApMeasureUnitValue item in SelectedUnit.ap_measure_unit_values)
            {
                // Identifiers are compared as exact, case-sensitive strings; an item matching none
                // of them is ignored.
                if (item.id == "9dd46a68-9441-4db1-8381-cd8d164ef189")
                {
                    day = item.value.ToString();
                }
                else if (item.id == "ad76f288-e107-43ab-9515-41aa0f0c13a2")
                {
                    month = item.value.ToString();
                }
                else if (item.id == "514a662e-07e7-4975-88a8-8c145dc2cb67")
                {
                    year = item.value.ToString();
                }
                else if (item.id == "b4413951-c793-4eb6-b2c1-e402a3a4e0aa")
                {
                    hour = item.value.ToString();
                }
                else if (item.id == "16983cbd-498e-4f57-8071-1480764538a2")
                {
                    minute = item.value.ToString();
                }
                else if (item.id == "2caa4e72-8f49-4100-b272-912fa26101d5")
                {
                    seconds = item.value.ToString();
                }
            }

            var date = "";
            // The year is not tested. Without a date prefix only the time string is parsed, and
            // Convert.ToDateTime then supplies today's date.
            if (month != "0" && day != "0" && day != "0")
            {
                date = month + "/" + day + "/" + year;
            }

            var time = hour + ":" + minute + ":" + seconds;

            // Example: month 3, day 7, year 2020, hour 14, minute 5 and seconds 0 give "3/7/2020
            // 14:5:0", parsed as 7 March 2020 14:05:00. Text that does not parse throws
            // FormatException.
            DateTime result = Convert.ToDateTime(date + " "+ time, System.Globalization.CultureInfo.InvariantCulture);

            if (SelectedUnit.id == "2b032a78-d701-4918-872b-33c2a6ec7b52")
            {
                convertedString = result.ToString("MMMMM dd, yyyy");
            }
            else if (SelectedUnit.id == "47176084-d8a4-4d06-b4cc-bad48f5d439d")
            {
                // Standard format strings under the current culture: T gives the long time pattern
                // and G the general date with long time.
                convertedString = result.ToString("T");
            }
            else if (SelectedUnit.id == "51f4a839-bc6f-42f3-b715-86c91e51a83d")
            {
                convertedString = result.ToString("G");
            }
            else
            {
                // The parse above runs for every unit, so this branch is also reached only if the
                // parts formed a valid date-time. Values and names are appended in list order,
                // each after a space; for example, value 5 and name kg give " 5 kg" with a leading
                // space.
                foreach (JalteVex.Model.ApMeasureUnitValue item in SelectedUnit.ap_measure_unit_values)
                {
                    if (item.value != null)
                    {
                        convertedString = convertedString + " " + item.value;
                    }

                    if (item.name != null)
                    {
                        convertedString = convertedString + " " + item.name;
                    }
                }
            }

            return convertedString;
        }
    }
}
