/*
 * Maps a member's monthly step and earnings summary, with one MonthData entry per day, and trims
 * and orders those entries to show a chosen month. Earnings are strings, while steps and day
 * numbers are integers.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Model
{
    public class MotionMonthlyStepsResponse
    {
        [JsonProperty(PropertyName = "isPoints")]
        public bool isPoints { get; set; }
        [JsonProperty(PropertyName = "monthSteps")]
        public int monthSteps { get; set; }
        [JsonProperty(PropertyName = "monthEarnings")]
        public string monthEarnings { get; set; }
        [JsonProperty(PropertyName = "remainingMonthPotentialEarnings")]
        public string remainingMonthPotentialEarnings { get; set; }
        [JsonProperty(PropertyName = "lastSync")]
        public string lastSync { get; set; }
        [JsonProperty(PropertyName = "monthData")]
        public List<MonthData> monthData { get; set; }

        /// <summary>
        /// Replaces monthData with a new list ordered by day, highest first. Only the month and
        /// year of date are compared with the local clock, and when they match the current month,
        /// days after today are dropped. Example: today is the 15th and monthData holds days 1 to
        /// 30 for this month, so the result is days 15 down to 1. For any other month all 30
        /// entries stay, ordered 30 down to 1.
        /// </summary>
        public void FilterMonthlyDataForSelectedMonth(DateTime date)
        {
            List<MonthData> filteredList = null;
            // DateTime.Now is read once, so the month comparison and the day cut-off use the same
            // instant.
            DateTime today = DateTime.Now;
            if (date.Month == today.Month && date.Year == today.Year)
            {
                // Filters on the day field alone, so the year and month of each entry are not
                // checked; a null monthData makes Where throw.
                filteredList = monthData.Where(o => o.day <= today.Day).ToList();
                filteredList = filteredList.OrderByDescending(o => o.day).ToList();
            }
            else
            {
                filteredList = monthData.OrderByDescending(o => o.day).ToList();
            }
            monthData = filteredList;
        }
    }

    public class MonthData
    {
        [JsonProperty(PropertyName = "memberId")]
        public string memberId { get; set; }
        [JsonProperty(PropertyName = "year")]
        public int year { get; set; }
        [JsonProperty(PropertyName = "month")]
        public int month { get; set; }
        [JsonProperty(PropertyName = "monthshortName")]
        public string monthshortName { get; set; }
        [JsonProperty(PropertyName = "day")]
        public int day { get; set; }
        [JsonProperty(PropertyName = "steps")]
        public int steps { get; set; }
        [JsonProperty(PropertyName = "adjustmentSteps")]
        public int adjustmentSteps { get; set; }
        [JsonProperty(PropertyName = "adjMEMBEREarnedIncentivesID")]
        public int adjMEMBEREarnedIncentivesID { get; set; }
        [JsonProperty(PropertyName = "frequencyEarned")]
        public string frequencyEarned { get; set; }
        [JsonProperty(PropertyName = "intensityEarned")]
        public string intensityEarned { get; set; }
        [JsonProperty(PropertyName = "tenacityEarned")]
        public string tenacityEarned { get; set; }
        [JsonProperty(PropertyName = "manualAwardEarned")]
        public string manualAwardEarned { get; set; }
        [JsonProperty(PropertyName = "totalEarned")]
        public string totalEarned { get; set; }
        [JsonProperty(PropertyName = "activityDate")]
        public DateTime activityDate { get; set; }
        [JsonProperty(PropertyName = "manualAwardFlag")]
        public bool manualAwardFlag { get; set; }
        [JsonProperty(PropertyName = "manualAwardNotes")]
        public string manualAwardNotes { get; set; }
    }
}
