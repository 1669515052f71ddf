/*
 * Static helpers that convert between DateTime values and millisecond counts since 1970, format
 * dates for display, and answer questions about time windows, age and elapsed time. Several
 * methods read the system clock (UtcNow or Now), so their results depend on when and where they
 * run.
 */
using System;

namespace CrossCarrier
{
	public static class DateUtilities
	{
		public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// Unlike UnixEpoch this has DateTimeKind.Unspecified, but its Ticks are identical, so tick
		/// arithmetic gives the same count with either.
		/// </summary>
		private static readonly DateTime EPOCH = new DateTime(1970, 1, 1);

		public static long GetDateInMilliseconds(DateTime inDate)
		{
			// Drops the time of day, then converts that midnight from the machine's local zone to
			// UTC, so the count is for the UTC instant of local midnight rather than UTC midnight.
			DateTime d = new DateTime(inDate.Year, inDate.Month, inDate.Day).ToUniversalTime();
			TimeSpan ts = new TimeSpan(d.Ticks - EPOCH.Ticks);
			return (long)ts.TotalMilliseconds;

		}

		public static DateTime GetDateTimeFromMilliseconds(long inMilliseconds)
		{
			long ticks = new DateTime(1970, 1, 1).Ticks;
			DateTime dateTime = new DateTime(ticks);
			dateTime = dateTime.AddMilliseconds(inMilliseconds);
			return dateTime;
		}

		public static DateTime FromMillisecondsSinceUnixEpoch(long milliseconds)
		{
			return UnixEpoch.AddMilliseconds (milliseconds);
		}

		public static DateTime GetDateTimeFromMilliseconds(long inMilliseconds, TimeSpan offset)
		{
			var result = new DateTime(EPOCH.Ticks);

			try
			{
				// If the millisecond count or the offset pushes past DateTime's range, the catches
				// below leave result at the unshifted epoch instead of throwing.
				result = result.AddMilliseconds( inMilliseconds ).Add(offset);
			}
			catch (ArgumentOutOfRangeException)
			{
				// This try/catch handling can occur if the date is clearly
				// outside the range of valid dates on the current platform.
			}
			catch (Exception)
			{
				//  Will catch any other exception types
			}

			return result;
		}

		public static string GetDaySuffix(int day)
		{
			switch (day)
			{
			case 1:
			case 21:
			case 31:
				return "st";
			case 2:
			case 22:
				return "nd";
			case 3:
			case 23:
				return "rd";
			default:
				return "th";
			}
		}

		public static string GetMMMddYYYFormat(DateTime datetime)
		{
			string monthString;

			monthString = string.Format("{0:MMM}", datetime);
			string dayString = datetime.Day.ToString();
			string yearString = string.Format("{0:yyyy}", datetime);
			string suffixString = GetDaySuffix(datetime.Day);

			return string.Format("{0} {1}{2} {3}", monthString, dayString, suffixString, yearString);
		}

		public static int GetDifferenceInMinutes(DateTime userSelectedDateTime)
		{
			int differenceInMinutes = 0;

			try
			{
				DateTime UTCtime = DateTime.UtcNow;
				TimeSpan differenceInminutes = userSelectedDateTime.ToUniversalTime().Subtract(UTCtime);
				differenceInMinutes = (int)differenceInminutes.TotalMinutes;
			}
			catch (Exception)
			{
				// nothing needs to be done
				differenceInMinutes = 0;
			}

			return differenceInMinutes;
		}

		public static DateTime RoundUp(DateTime dt, TimeSpan d)
		{
			// Rounds up to the next multiple of d counted from DateTime.MinValue: with a 15-minute
			// d, 10:07 gives 10:15 and 10:15 stays 10:15. The result has Kind Unspecified, and a
			// zero d throws DivideByZeroException.
			return new DateTime((dt.Ticks + d.Ticks - 1) / d.Ticks * d.Ticks);
		}

		public static bool IsWeekendDay()
		{
			bool isSaturday = DateTime.UtcNow.DayOfWeek == DayOfWeek.Saturday;
			bool isSunday = DateTime.UtcNow.DayOfWeek == DayOfWeek.Sunday;
			return isSaturday || isSunday;
		}

		public static DateTime ChangeTime(this DateTime dateTime, int hours, int minutes, int seconds, int milliseconds)
		{
			return new DateTime(
				dateTime.Year,
				dateTime.Month,
				dateTime.Day,
				hours,
				minutes,
				seconds,
				milliseconds,
				dateTime.Kind);
		}
		public static bool IsBetween(this DateTime now,TimeSpan start,TimeSpan end)
		{
			TimeSpan timeOfDay = now.TimeOfDay;

			// When start is after end the window crosses midnight: 22:00 to 06:00 accepts 23:30
			// and 05:00 but not 12:00. Both bounds are inclusive.
			if( start <= end)
			{
				return timeOfDay >= start && timeOfDay <= end;
			}

			return timeOfDay >= start || timeOfDay <= end;
		}
		public static string GetAge(DateTime reference, DateTime birthday)
		{
			int age = reference.Year - birthday.Year;

			// Subtracts one when this year's birthday has not yet been reached. A June birthday
			// checked against a March reference twenty years later gives 20 - 1 = 19.
			if (reference < birthday.AddYears(age))
			{
				age--;
			}

			return age.ToString();
		}

		public static int DaysBetween(DateTime d1, DateTime d2)
		{
			TimeSpan span = d2.Subtract(d1);
			return (int)span.TotalDays;
		}

		public static int MinutesBetween(string savedTokenTime)
		{
			// DateTime.Parse uses the current culture and throws FormatException on an unparseable
			// string. The span is measured against local Now and truncated toward zero.
			DateTime parsedTime = DateTime.Parse(savedTokenTime);

			TimeSpan span = DateTime.Now.Subtract(parsedTime);
			return (int)span.TotalMinutes;
		}
	}
}
