/*
 * Builds English display text for contact-us screens: when a scheduled call falls relative to now,
 * and which days and hours a line is open. Both GetAvailableHoursString overloads choose a
 * days-only, always-open or time-range form. When IsCandSUser is true, they write a.m./p.m.
 * through CAndSMerridian and "local time" in place of the time zone.
 */
using System;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Utilities
{
	public static class ContactUsUtilities
	{
		/// <summary>
		/// Gives the hour without a leading zero, two-digit minutes and the AM/PM designator with
		/// no space, e.g. 3:05PM.
		/// </summary>
		const string TIME_FORMAT = "h:mmtt";
		const string DATE_FORMAT = "dddd, MMMM d";
		const string WEEKDAY = "weekday";
		const string WEEKEND = "weekend";
	    const string TODAY = " today.";
	    const string TOMORROW = " tomorrow.";

	    const string TWENTY_FOUR_HOURS = "24 hours a day";

		const string SCHEDULED_CALL_STRING = "You have a call scheduled for ";

		public static string FormatScheduledCallDateTime(DateTime inDate)
		{
			var retString = inDate.ToString(TIME_FORMAT);

			DateTime now = DateTime.Now;

			// Today and tomorrow are only checked within the current year and month, so a call on
			// April 1 seen on March 31 gets the dated form.
			if (inDate.Year == now.Year && inDate.Month == now.Month)
			{
				if (inDate.Day == now.Day)
				{
					retString = retString + TODAY;
				}
				else if (inDate.Day == now.AddDays(1).Day)
				{
					retString = retString + TOMORROW;
				}
				else
				{
				    retString = retString + " on " + inDate.ToString(DATE_FORMAT) + DateUtilities.GetDaySuffix(inDate.Day);
				}
			}
			else
			{
			    retString = retString + " on " + inDate.ToString(DATE_FORMAT) + DateUtilities.GetDaySuffix(inDate.Day);
			}
			return retString;
		}

		public static string DisplayScheduledDateString(string inDateTimeString)
		{
			return SCHEDULED_CALL_STRING + inDateTimeString;
		}

		public static string GetDaysOfOperationDisplayText(string inValue)
		{
			var retString = "";
			// ToLower throws on null, and the default case returns the input in its original
			// casing.
			switch (inValue.ToLower())
			{
				case "":
					retString = "";
				    break;
				case WEEKDAY:
			    case "monday - friday":
			    case "monday-friday":
					retString = "Monday - Friday.";
				    break;
			    case WEEKEND:
			    case "saturday - sunday":
			    case "saturday-sunday":
					retString = "Saturday - Sunday.";
				    break;

				case TWENTY_FOUR_HOURS:
					retString = "24 hours a day.";
				    break;

				default:
					retString = inValue;
				    break;

			}
			return retString;
		}

		public static string GetAlwaysAvailableString(string inDaysOfOperation)
		{
			if (string.IsNullOrEmpty(inDaysOfOperation))
			{
				return string.Empty;
			}

			return TWENTY_FOUR_HOURS + ", " + inDaysOfOperation + ".";
		}

		public static string GetAvailableHoursString(ContactUsConfiguration config)
		{
			var retStr = "";

			if (config == null)
				return retStr;

			// This call is outside the try, so a null daysOfOperation throws to the caller.
			var formattedDaysOfOperation = GetDaysOfOperationDisplayText(config.daysOfOperation);


			try
			{
				// Both times empty gives the days text only, and equal times, ignoring case, give
				// the always-open form. A null startTime with a non-empty endTime throws at the
				// Equals call and, like an unparseable time, is caught, which returns an empty
				// string.
				if (string.IsNullOrEmpty(config.startTime) && string.IsNullOrEmpty(config.endTime))
				{
					retStr = formattedDaysOfOperation;
				}
				else if (config.startTime.Equals(config.endTime, StringComparison.OrdinalIgnoreCase))
				{
					retStr = GetAlwaysAvailableString(formattedDaysOfOperation);
				}
				else
				{
					
					var startDate = DateTime.Parse(config.startTime);
					var endDate = DateTime.Parse(config.endTime);

					var timeOp1 = "";
					var timeOp2 = "";

					// If either time has nonzero minutes, both times show them: 09:00 and 17:30
					// give 9:00AM and 5:30PM, while 09:00 and 17:00 give 9AM and 5PM.
					if(startDate.Minute != 0 || endDate.Minute != 0)
					{
						timeOp1 = startDate.ToString(TIME_FORMAT);
						timeOp2 = endDate.ToString(TIME_FORMAT);
					}
					else
					{
						timeOp1 = startDate.ToString("htt");
						timeOp2 = endDate.ToString("htt");
					}

					var timeZone = config.timeZone;

					if (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
					{
						// Here 9AM becomes "9 a.m." and config.timeZone is left out.
						retStr = CAndSMerridian(timeOp1) + " - " + CAndSMerridian(timeOp2) + " local time, " + formattedDaysOfOperation;
					}
					else
					{
						retStr = timeOp1 + " - " + timeOp2 + " " + timeZone + ", " + formattedDaysOfOperation;
					}
				}
			}
			catch (Exception)
			{
			}

			return retStr;

		}

		public static string GetAvailableHoursString(DateTime startTime, DateTime endTime, string daysOfoperation, string timeZone)
		{
			var retStr = "";

			var daysOp = daysOfoperation;
			try
			{
				// Equal full date-times mean always open, and daysOfoperation is used as passed,
				// without GetDaysOfOperationDisplayText.
				if (startTime.Equals(endTime))
				{
					retStr = GetAlwaysAvailableString(daysOp);
				}
				else
				{

					var timeOp1 = "";
					var timeOp2 = "";

					if (startTime.Minute != 0 || endTime.Minute != 0)
					{
						timeOp1 = startTime.ToString(TIME_FORMAT);
						timeOp2 = endTime.ToString(TIME_FORMAT);
					}
					else
					{
						timeOp1 = startTime.ToString("htt");
						timeOp2 = endTime.ToString("htt");
					}

					var timeZ = timeZone;

					if (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
					{
						retStr = CAndSMerridian(timeOp1) + " - " + CAndSMerridian(timeOp2) + " local time, " + daysOp;
					}
					else
					{
						retStr = timeOp1 + " - " + timeOp2 + " " + timeZ + ", " + daysOp;
					}
					
				}
			}
			catch (Exception)
			{

			}

			return retStr;

		}

		public static string CAndSMerridian(string uppercaseString)
		{
			// The replacement is case-sensitive, so only upper-case designators change, e.g.
			// 5:30PM becomes "5:30 p.m.".
			return uppercaseString.Replace("AM", " a.m.").Replace("PM", " p.m.");
		}

		public static DateTime parseContactUsDate(string dateTime)
		{
			// On any parse failure, null included, the result stays default(DateTime), which
			// equals DateTime.MinValue.
			DateTime date = default(DateTime);
			try
			{
				date = DateTime.Parse(dateTime);
			}
			catch (Exception)
			{
			}


			return date;

		}
	}
}
