using System;
using System.Globalization;
using System.Linq;

namespace CrossCarrier.Utilities
{
	/// <summary>
	/// Formatting of amounts, dates and phone numbers for display (US formats).
	/// </summary>
	public static class Format
	{
		static readonly CultureInfo US = new CultureInfo("en-US");

		public static string AsCurrency(this decimal amount)
		{
			return amount.ToString("C2", US);
		}

		public static string AsCurrency(double amount)
		{
			return AsCurrency((decimal)amount);
		}

		public static string AsCurrency(string amount)
		{
			return AsCurrency(FormatStringToDouble(amount));
		}

		public static string AsCurrencyInt(decimal amount)
		{
			return amount.ToString("C0", US);
		}

		public static string AsCurrencyInt(double amount)
		{
			return AsCurrencyInt((decimal)amount);
		}

		/// <summary>Reads an amount written with or without "$" and thousands separators; 0 when there is none.</summary>
		public static double FormatStringToDouble(string amount)
		{
			double value;
			return double.TryParse(amount?.Replace("$", string.Empty).Trim(), NumberStyles.Any, US, out value) ? value : 0d;
		}

		public static string AsDate(DateTime date)
		{
			return date.ToString("MM/dd/yyyy", US);
		}

		/// <summary>A date of birth as the gateway's requests carry it (yyyy-MM-dd); left as it is when it is no date.</summary>
		public static string FormatDateOfBirth(string dob)
		{
			DateTime date;
			return DateTime.TryParse(dob, US, DateTimeStyles.None, out date) ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : dob;
		}

		public static class PhoneNumber
		{
			public static string ExtractDigits(string number)
			{
				return new string((number ?? string.Empty).Where(char.IsDigit).ToArray());
			}

			/// <summary>A US number has 10 digits, or 11 with the leading 1 when allowed.</summary>
			public static bool IsValid(string number, bool allowCountryCode)
			{
				var digits = ExtractDigits(number);
				return digits.Length == 10 || (allowCountryCode && digits.Length == 11 && digits[0] == '1');
			}

			/// <summary>(555) 555-5555; the number as it is when it is not 10 digits.</summary>
			public static string FormatUSPhoneNumber(string number)
			{
				var digits = ExtractDigits(number);
				if (digits.Length == 11 && digits[0] == '1') digits = digits.Substring(1);
				return digits.Length == 10 ? string.Format("({0}) {1}-{2}", digits.Substring(0, 3), digits.Substring(3, 3), digits.Substring(6)) : number;
			}
		}
	}
}
