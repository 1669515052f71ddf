using System;
using System.Collections.Generic;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // A delivery date after AdjustDateIfOnHoliday: the date to use and whether it was moved off a holiday.
    public class HolidayAdjustedDateObject
    {
        public bool Adjusted { get; set; }
        public DateTime Date { get; set; }
    }

    // Moms on the Move helpers: delivery dates and the sections of the order history.
    public static class MOMUtilities
    {
        // Orders are delivered from the next business day on (weekends and holidays are not).
        public static DateTime GetEarliestAvailableDeliveryDate()
        {
            DateTime date = DateTime.Today.AddDays(1);
            while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday || IsHoliday(date))
            {
                date = date.AddDays(1);
            }
            return date;
        }

        // A date on a US federal holiday (as observed) moves to the next day that is not one.
        public static HolidayAdjustedDateObject AdjustDateIfOnHoliday(DateTime date)
        {
            var result = new HolidayAdjustedDateObject { Date = date.Date };
            while (IsHoliday(result.Date))
            {
                result.Date = result.Date.AddDays(1);
                result.Adjusted = true;
            }
            return result;
        }

        // Order history grouped by the month of the order ("MMMM yyyy"), newest month and newest order first.
        public static Dictionary<string, List<EachOrder>> BuildSectionedDictionary(List<EachOrder> orders)
        {
            var sections = new Dictionary<string, List<EachOrder>>();
            if (orders == null)
                return sections;

            var sorted = new List<EachOrder>(orders);
            sorted.Sort();
            sorted.Reverse();
            foreach (EachOrder order in sorted)
            {
                DateTime orderDate;
                string key = DateTime.TryParse(order.orderDate, out orderDate) ? orderDate.ToString("MMMM yyyy") : string.Empty;
                if (!sections.ContainsKey(key))
                    sections.Add(key, new List<EachOrder>());
                sections[key].Add(order);
            }
            return sections;
        }

        static bool IsHoliday(DateTime date)
        {
            int year = date.Year;
            var holidays = new List<DateTime>
            {
                Observed(new DateTime(year, 1, 1)),
                NthWeekday(year, 1, DayOfWeek.Monday, 3),      // Martin Luther King Jr. Day
                NthWeekday(year, 2, DayOfWeek.Monday, 3),      // Presidents' Day
                LastWeekday(year, 5, DayOfWeek.Monday),        // Memorial Day
                Observed(new DateTime(year, 7, 4)),
                NthWeekday(year, 9, DayOfWeek.Monday, 1),      // Labor Day
                NthWeekday(year, 10, DayOfWeek.Monday, 2),     // Columbus Day
                Observed(new DateTime(year, 11, 11)),
                NthWeekday(year, 11, DayOfWeek.Thursday, 4),   // Thanksgiving
                Observed(new DateTime(year, 12, 25)),
                Observed(new DateTime(year + 1, 1, 1))         // New Year's Day observed on Dec 31
            };
            return holidays.Contains(date.Date);
        }

        static DateTime Observed(DateTime date)
        {
            if (date.DayOfWeek == DayOfWeek.Saturday) return date.AddDays(-1);
            if (date.DayOfWeek == DayOfWeek.Sunday) return date.AddDays(1);
            return date;
        }

        static DateTime NthWeekday(int year, int month, DayOfWeek day, int n)
        {
            DateTime date = new DateTime(year, month, 1);
            while (date.DayOfWeek != day) date = date.AddDays(1);
            return date.AddDays(7 * (n - 1));
        }

        static DateTime LastWeekday(int year, int month, DayOfWeek day)
        {
            DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            while (date.DayOfWeek != day) date = date.AddDays(-1);
            return date;
        }
    }
}
