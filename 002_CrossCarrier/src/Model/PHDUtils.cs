/*
 * Helpers that turn device measurement replies into display values and build date ranges for
 * querying them. The step helpers scan the dated entries of a reply and take, from each entry, the
 * first detail whose unit matches. They then either sum across entries or keep today's value. The
 * range helpers return a start and an end as sortable "s" strings, with the end pinned to 23:59:59
 * of its last day. All methods are static and share no state.
 */
using CrossCarrier.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Model
{
    public class PHDUtils
    {
        /// <summary>
        /// Adds up the first matching detail of every entry, so 1200.5 and 800 give "2000.5".
        /// Parsing and ToString use the current culture, and a non-numeric measureValue throws
        /// FormatException.
        /// </summary>
        public static string GetMonthSteps(PersonalHealthDeviceDataResponse phdData, string uom)
        {
            if (phdData != null && phdData.deviceDataList != null)
            {
                double steps = 0.0;
                foreach (PersonalHealthDeviceDeviceData deviceData in phdData.deviceDataList)
                {
                    var detail = deviceData.deviceDataDetails.Where(obj => obj.deviceUom == uom).FirstOrDefault();
                    if (detail != null)
                        steps = steps + double.Parse(detail.measureValue);
                }
                return steps.ToString();
            }
            return "0";
        }

        /// <summary>
        /// Steps back a day at a time to Monday and forward to Sunday. A Wednesday gives the Monday
        /// two days earlier at 00:00:00 and the Sunday four days later at 23:59:59. A Monday or
        /// Sunday input leaves the matching loop idle.
        /// </summary>
        public static List<string> GetWeekRange(DateTime date)
        {
            var firstDayOfWeek = date;
            var lastDayOfWeek = date;
            var dates = new List<string>();
            while (firstDayOfWeek.DayOfWeek != DayOfWeek.Monday)
            {
                firstDayOfWeek = firstDayOfWeek.Subtract(new TimeSpan(1, 0, 0, 0));//-1 day
            }

            while (lastDayOfWeek.DayOfWeek != DayOfWeek.Sunday)
            {
                lastDayOfWeek = lastDayOfWeek.AddDays(1); //+1 day
            }

            firstDayOfWeek = firstDayOfWeek.Date;
            dates.Add(firstDayOfWeek.ToString("s"));
            // Keeps only the date part before 'T' of the Sunday's "s" string, which drops its
            // original time of day.
            dates.Add(lastDayOfWeek.ToString("s").Substring(0, lastDayOfWeek.ToString("s").IndexOf("T")) + "T23:59:59");
            return dates;
        }

        /// <summary>
        /// Keeps only entries whose measureDate falls on today's local date. For each one it
        /// overwrites the result with the whole-number part of its first matching value, so
        /// "4321.0" becomes "4321". The last such entry wins rather than being summed, and with no
        /// match the result stays "0".
        /// </summary>
        public static string GetTodaysSteps(PersonalHealthDeviceDataResponse phdData, string uomValue)
        {
            string data = "0";
            if (phdData != null && phdData.deviceDataList != null)
            {
                var todaysList = (from day in phdData.deviceDataList
                                  where DateTime.Parse(day.measureDate).Date == DateTime.Now.Date
                                  select day);
                foreach (var event1 in todaysList)
                {
                    var detail = (from step in event1.deviceDataDetails
                            where step.deviceUom == uomValue
                            select step).FirstOrDefault();
                    if (detail != null)
                        data = detail.measureValue.Split('.')[0];

                }
                return data;
            }
            return data;
        }

        /// <summary>
        /// Same filtering with the unit fixed to "steps", but phdData and its deviceDataList must
        /// be non-null here.
        /// </summary>
        public static string GetTodaysSteps(PersonalHealthDeviceDataResponse phdData)
        {
            var todaysList = (from day in phdData.deviceDataList
                              where DateTime.Parse(day.measureDate).Date == DateTime.Now.Date
                              select day);
            var todaysSteps = "0";
            foreach (var event1 in todaysList)
            {
                var detail = (from step in event1.deviceDataDetails
                               where step.deviceUom == "steps"
                               select step).FirstOrDefault();
                if (detail != null)
                    todaysSteps = detail.measureValue.Split('.')[0];

            }

            return todaysSteps;
        }

        public static Dictionary<string, List<PersonalHealthDeviceDeviceDataDetails>> GetDictionary(PersonalHealthDeviceDataResponse phdData)
        {

            Dictionary<string, List<PersonalHealthDeviceDeviceDataDetails>> dictPHD = new Dictionary<string, List<PersonalHealthDeviceDeviceDataDetails>>();

            // When the reply or its list is null or has no entries, the dictionary is returned
            // empty.
            if (phdData != null && phdData.deviceDataList != null && phdData.deviceDataList.Count > 0)
            {
                var miles = ((from data in phdData.deviceDataList
                              where (from uom in data.deviceDataDetails where uom.deviceUom == "miles" select uom).ToList() != null
                              select data).First()).deviceDataDetails;
                var steps = ((from data in phdData.deviceDataList
                              where (from uom in data.deviceDataDetails where uom.deviceUom == "steps" select uom).ToList() != null
                              select data).First()).deviceDataDetails;
                var time = ((from data in phdData.deviceDataList
                             where (from uom in data.deviceDataDetails where uom.deviceUom == "miles" select uom).ToList() != null
                             select data).First()).deviceDataDetails;

                dictPHD.Add("MILES", miles);
                dictPHD.Add("STEPS", steps);
                dictPHD.Add("TIME", time);
            }

            return dictPHD;
        }

        public static List<string> GetMonthRange(DateTime date)
        {
            DateTime startDate = new DateTime(date.Year, date.Month, 1);
            // Starts at midnight on the 1st. Adding a month and then subtracting a day lands on
            // the month's last day, for example the 30th for April or the 29th for February in a
            // leap year.
            DateTime endDate = startDate.AddMonths(1).AddDays(-1);

            return new List<string> { startDate.ToString("s"), endDate.ToString("s").Substring(0, endDate.ToString("s").IndexOf("T")) + "T23:59:59" };
        }

    }
}
