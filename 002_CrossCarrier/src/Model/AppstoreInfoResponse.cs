/*
 * Holds the JSON contracts, mapped by Newtonsoft.Json attributes, for app-store links, in-app
 * messages with banners and buttons, payment codes and a daily motion-step summary. Most types are
 * plain property bags. The logic sits in NewAppMessage.getSortedButtons, which orders a button
 * list by priority, and in MotionDailyStepsResponse, which turns its DayDataList into display
 * values. For those values it picks the last DayData whose RuleName equals a fixed rule name. The
 * list helpers catch any exception and fall back to a default (0, -1, "0" or the unsorted input),
 * so a bad or partial payload still gives the caller a value.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Model
{
    public class AppstoreInfoResponse
    {
        [JsonProperty(PropertyName = "appstoreInfoResult")]
        public  appstoreInfoResult appstoreInfoResult { get; set; }
    }
    public class appstoreInfoResult
    {
        [JsonProperty(PropertyName = "androidPackageId")]
        public string androidPackageId { get; set; }
        [JsonProperty(PropertyName = "appId")]
        public string appId { get; set; }
        [JsonProperty(PropertyName = "appleAppstoreUrl")]
        public string appleAppstoreUrl { get; set; }
        [JsonProperty(PropertyName = "appleSchema")]
        public string appleSchema { get; set; }
        [JsonProperty(PropertyName = "learnMoreUrl")]
        public string learnMoreUrl { get; set; }
    }



	/// <summary>
	/// The C# property banners is filled from the JSON key "banner", not "banners". Either list
	/// stays null when its key is absent from the payload.
	/// </summary>
	public class NewAppMessageResponse
	{
		[JsonProperty(PropertyName = "messages")]
		public List<NewAppMessage> messages { get; set; }
		[JsonProperty(PropertyName = "banner")]
		public List<NewAppBanner> banners { get; set; }
	}
    public class NewAppMessage
    {
        [JsonProperty(PropertyName = "body1")]
        public string body1 { get; set; }
		[JsonProperty(PropertyName = "priority")]
		public long priority{ get; set; }
		[JsonProperty(PropertyName = "body2")]
		public string body2{ get; set; }
		[JsonProperty(PropertyName = "buttons")]
		public List<NewAppMessageButton> buttons{ get; set; }
		[JsonProperty(PropertyName = "icon")]
		public string icon { get; set; }
		[JsonProperty(PropertyName = "header")]
		public string header{ get; set; }
		[JsonProperty(PropertyName = "messageid")]
		public string messageid { get; set; }
		/// <summary>
		/// Sorts ascending by priority with LINQ's stable OrderBy, so buttons of equal priority
		/// keep their input order, and returns a new list. If the sort throws, for example because
		/// buttons is null, the argument comes back unchanged, so null in gives null out.
		/// </summary>
		public static List<NewAppMessageButton> getSortedButtons(List<NewAppMessageButton> buttons){
			try{
				return buttons.OrderBy(o  => o.priority).ToList();
			}
			catch(Exception){
				return buttons;
			}
		}
    }

	public class NewAppBanner
	{
		[JsonProperty(PropertyName = "body1")]
		public string body1 { get; set; }
		[JsonProperty(PropertyName = "priority")]
		public long priority{ get; set; }
		[JsonProperty(PropertyName = "body2")]
		public string body2{ get; set; }
		[JsonProperty(PropertyName = "icon")]
		public string icon { get; set; }
		[JsonProperty(PropertyName = "header")]
		public string header{ get; set; }
	}

	public class  NewAppMessageButton
    {
		[JsonProperty(PropertyName = "title")]
		public string title { get; set; }
		[JsonProperty(PropertyName = "priority")]
		public long priority{ get; set; }
		[JsonProperty(PropertyName = "action")]
		public string action{ get; set; }
		[JsonProperty(PropertyName = "buttontype")]
		public string buttontype { get; set; }
		[JsonProperty(PropertyName = "urlscheme")]
		public string urlscheme{ get; set; }
		[JsonProperty(PropertyName = "appstoreurl")]
		public string appstoreurl{ get; set; }
		[JsonProperty(PropertyName = "packageid")]
		public string packageid{ get; set; }
    }

	/// <summary>
	/// Has no JsonProperty attributes, so it serializes under the property names exactly as
	/// written.
	/// </summary>
	public class  PaymentCodeInfo
	{
		public string code { get; set; }
		public string id { get; set; }

		public PaymentCodeInfo(){
		}
		/// <summary>
		/// Takes id first and code second, the reverse of the order in which the properties are
		/// declared, so check argument order at call sites.
		/// </summary>
		public PaymentCodeInfo(string id, string code){
			this.id = id;
			this.code = code;
		}
	}



	public class MotionDailyStepsResponse
	{
		[JsonProperty(PropertyName = "totalIncentive")]
		public string totalIncentive { get; set; }
		[JsonProperty(PropertyName = "isPoints")]
		public bool isPoints { get; set; }
		[JsonProperty(PropertyName = "lastSync")]
		public string lastSync { get; set; }
		[JsonProperty(PropertyName = "lastSyncTime")]
		public DateTime lastSyncTime { get; set; }
		[JsonProperty(PropertyName = "nextFWalk")]
		public string nextFWalk { get; set; }
		[JsonProperty(PropertyName = "lastBout")]
		public string lastBout { get; set; }
		[JsonProperty(PropertyName = "emailAddress")]
		public string emailAddress { get; set; }
		[JsonProperty(PropertyName = "battery")]
		public long battery { get; set; }
		[JsonProperty(PropertyName = "ytdearnings")]
		public string ytdearnings { get; set; }
		[JsonProperty(PropertyName = "dayData")]
		public List<DayData> DayDataList { get; set; }

		/// <summary>
		/// Reports the largest nonzero unit of DateTime.Now minus lastSyncTime and uses the plural
		/// above 1: a gap of 1 day 5 h gives "1 Day Ago", and 3 h 20 min gives "3 Hours Ago". Under
		/// a minute with some seconds it gives " Just Now", with a leading space. A zero gap gives
		/// an empty string. So does a lastSyncTime in the future, because every component of the
		/// span is then negative.
		/// </summary>
		public string GetLastSyncTimeDifference(){
			DateTime myDate = DateTime.Now;
			TimeSpan span = myDate.Subtract (lastSyncTime);

			if (span.Days > 0) {
				if(span.Days>1)
					return span.Days.ToString () + " Days Ago";
				else
					return span.Days.ToString () + " Day Ago";
			} else if (span.Hours > 0) {
				if(span.Hours>1)
					return span.Hours.ToString () + " Hours Ago";
				else
					return span.Hours.ToString () + " Hour Ago";
			} else if (span.Minutes > 0) {
				if(span.Minutes>1)
					return span.Minutes.ToString () + " Minutes Ago";
				else
					return span.Minutes.ToString () + " Minute Ago";
			} else if (span.Minutes == 0 && span.Seconds > 0) {
				return " Just Now";
			} else {
				return "";
			}
		}

		/// <summary>
		/// Uses the last DayData whose RuleName is "Frequency". It returns 6 once TotalBouts
		/// reaches Goal and otherwise returns TotalBouts itself. It returns 0 for a null or empty
		/// list or no match. It also returns 0 on any exception, including a DayData with a null
		/// RuleName, which throws inside the FindLast predicate.
		/// </summary>
		public int GetFrequencyData(){
			if (DayDataList?.Count > 0) {
				try{
					DayData frequency = DayDataList.FindLast(obj => obj.RuleName.Equals("Frequency"));
					if (frequency != null) {
						var bouts = frequency?.TotalBouts;
						var goal = frequency?.Goal;
						if (bouts >= goal && bouts != null && goal != null)
							return 6;
						else
							return (int)frequency?.TotalBouts;
					} else
						return 0;
				}catch{
					return 0;
				}
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Same lookup and fallbacks as GetFrequencyData, but for rule "Intensity", and it returns
		/// 1 rather than 6 once TotalBouts reaches Goal.
		/// </summary>
		public int GetIntensityData(){
			if (DayDataList?.Count > 0) {
				try{
					DayData intensity = DayDataList.FindLast(obj => obj.RuleName.Equals("Intensity"));
					if (intensity != null) {
						var bouts = intensity?.TotalBouts;
						var goal = intensity?.Goal;
						if (bouts >= goal && bouts != null && goal != null)
							return 1;
						else
							return (int)intensity?.TotalBouts;
					} else
						return 0;
				}catch(Exception){
					return 0;
				}
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Returns Tenacity progress as a whole percent of TotalSteps over Steps. It returns 100
		/// outright when bouts reach a positive Goal. Otherwise 2500/10000 gives 25 and 12000/10000
		/// gives 120, clamped to 100. 50/10000 gives 0.5, raised to 1 so any progress shows above
		/// zero. The final cast truncates rather than rounds, so 25.9 becomes 25.
		/// </summary>
		public int GetTenacityData(){
			if (DayDataList?.Count > 0) {
				try{
					DayData tenacity = DayDataList.FindLast(obj => obj.RuleName.Equals("Tenacity"));
					if (tenacity != null) {
						var bouts = tenacity?.TotalBouts;
						var goal = tenacity?.Goal;
						if(bouts >= goal && bouts != null && goal != null && tenacity?.Goal > 0){
							return 100;
						}
						else{
							float total = (((float)tenacity.TotalSteps) / ((float)tenacity.Steps)) * 100;
							return (int)(total > 100 ? 100 : total > 0 && total < 1 ? 1 : total);
						}
					} else
						return 0;
				}catch(Exception){
					return 0;
				}
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Formats the last Tenacity entry's TotalSteps with group separators and up to two
		/// decimals; 12345 becomes "12,345" under a culture that groups with commas. The fallbacks
		/// differ: "0.00" when no Tenacity entry exists, "0" when the list is empty or the lookup
		/// throws.
		/// </summary>
		public string GetStringTotalStepsData(){
			if (DayDataList?.Count > 0) {
				try{
					DayData tenacity = DayDataList.FindLast(obj => obj.RuleName.Equals("Tenacity"));
					if (tenacity != null) {
						return string.Format("{0:#,##0.##}", tenacity.TotalSteps);
					} else
						return "0.00";
				}catch(Exception){
					return "0";
				}
			} else {
				return "0";
			}

		}

		/// <summary>
		/// Returns the raw TotalSteps of the last Tenacity entry and -1 in every other case (empty
		/// list, no match, exception). This lets callers tell missing data from a real zero.
		/// </summary>
		public long GetActualTotalStepsData(){
			if (DayDataList?.Count > 0) {
				try{
					DayData tenacity = DayDataList.FindLast(obj => obj.RuleName.Equals("Tenacity"));
					if (tenacity != null) {
						return tenacity.TotalSteps;
					} 
				}catch(Exception){
					return -1;
				}
			} 
			return -1;
		}

	}
}
