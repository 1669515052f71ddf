/*
 * Maps one day's activity record from JSON. It holds the member, the calendar parts as longs plus
 * a month short name, the lookup rule that applied, step and bout counts, an incentive as text and
 * a goal.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
	public class DayData
	{
		[JsonProperty(PropertyName = "memberId")]
		public long MemberId { get; set; }

		/// <summary>
		/// Year, Month and Day are separate numbers, not a DateTime, so nothing here checks that
		/// they form a valid date.
		/// </summary>
		[JsonProperty("year")]
		public long Year { get; set; }

		[JsonProperty("month")]
		public long Month { get; set; }

		[JsonProperty("monthShortName")]
		public string MonthShortName { get; set; }

		[JsonProperty("day")]
		public long Day { get; set; }

		[JsonProperty("lookupRuleId")]
		public long LookupRuleId { get; set; }

		[JsonProperty("ruleName")]
		public string RuleName { get; set; }

		[JsonProperty("ruleDescription")]
		public string RuleDescription { get; set; }

		[JsonProperty("steps")]
		public long Steps { get; set; }

		[JsonProperty("totalSteps")]
		public long TotalSteps { get; set; }

		[JsonProperty("totalBouts")]
		public long TotalBouts { get; set; }

		[JsonProperty("incentive")]
		public string Incentive { get; set; }

		[JsonProperty("goal")]
		public long Goal { get; set; }
	}
}
