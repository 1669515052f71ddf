/*
 * Static text helpers that format a phone number, strip the slash from a month/year value and
 * insert a separator into a string at fixed intervals.
 */
using Java.Lang;
using System;
using System.Linq;

namespace CrossCarrier.Droid
{
    public class StringUtils
    {
        /// <summary>
        /// ConvertTelPhoneValue: Formats a ten digit phone number as (XXX)-XXX-XXXX.
        /// </summary>
        public static string ConvertTelPhoneValue(string input)
        {
            string output = "";
            if (input != null && !input.Equals(""))
            {
                input = input.Replace(" ", "");
                // Spaces are stripped first. Exactly ten characters, such as "1234567890", become
                // "(123)-456-7890"; any other length is returned without spaces, and null or empty
                // input gives "". The characters are not checked to be digits.
                if (input.Length == 10)
                {
                    output = "(" + input[0] + input[1] + input[2] + ")" + "-"
					        + input[3] + input[4] + input[5] + "-" + input[6] + input[7] + input[8] + input[9];
                }
                else
                {
                    output = input;
                }
            }
            return output;
        }

        /// <summary>
        /// ConvertDateMMYYValue: Removes the slash from an MM/YY value.
        /// </summary>
        public static string ConvertDateMMYYValue(string input)
        {
            string output = "";
            if (input != null && !input.Equals(""))
            {
                input = input.Replace(" ", "");
                // Exactly five characters after removing spaces lose every slash, so "12/34"
                // becomes "1234"; other lengths come back with only the spaces removed.
                if (input.Length == 5)
                {
                    output = input.Replace("/", "");
                }
                else
                {
                    output = input;
                }
            }
            return output;
        }
        static public string AddPadding(string t, string s, int num)
        {
            if (s == null || 0 >= num)
            {
                throw new Java.Lang.IllegalArgumentException("Number should not be empty");
            }

            // A string no longer than num is returned unchanged.
            if (s.Length <= num)
            {
                return s;
            }

            var sb = new Java.Lang.StringBuilder(s);
            // Inserts t every num characters counting from the right; walking from the end keeps
            // the lower insertion points valid. With s "1234567", t "," and num 3, it inserts at
            // 7, 4 and 1, giving "1,234,567,".
            for (var i = sb.Length(); i > 0; i -= num)
            {
                sb.Insert(i, t);
            }
            return sb.ToString();
        }
    }
}
