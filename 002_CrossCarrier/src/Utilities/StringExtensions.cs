using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace CrossCarrier.Utilities
{
	public static class StringExtensions
	{
		public static string NullSafeTrim(this string value)
		{
			// A null input returns null instead of throwing.
			return value?.Trim();
		}

		public static string ToDebugString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
		{
			// A null dictionary throws. For example, {a=1} gives "\n{\na=1\n}".
			return "\n{\n" + string.Join(",\n", dictionary.Select(kv => kv.Key + "=" + kv.Value).ToArray()) + "\n}";
		}

		/// <summary>
		/// Deserializes xml text into an object.
		/// </summary>
		/// <param name="xmlText">Text in xml format to deserialize into an object.</param>
		/// <typeparam name="T">The type of object to deserialize the xml text into.</typeparam>
		/// <returns>A deserialized object.</returns>
		/// <remarks>
		/// This extension method forwards the deserialization to 
		/// <see cref="XmlSerializer.Deserialize(System.IO.TextReader)"/>. You may wish to call the Deserialize
		/// method directly if you need access to the <see cref="XmlSerializerNamespaces" /> instance that the XmlSerializer 
		/// may populate, or if you don't have an instance of the type you wish to deserialize to handy.
		/// </remarks>
		public static T DeserializeXml<T>(this string xmlText)
		{
			var serializer = new XmlSerializer(typeof(T));
			using (var stringReader = new StringReader(xmlText))
			{
				return (T)serializer.Deserialize(stringReader);
			}
		}

		/// <summary>
		/// Deserializes json text into a known object.
		/// </summary>
		/// <param name="jsonText">Text in json format to deserialize into an object.</param>
		/// <typeparam name="T">The type of object to deserialize the json text into.</typeparam>
		/// <returns>A deserialized object.</returns>
		/// <remarks>
		/// This extension method forwards the deserialization to 
		/// <see cref="JsonConvert.DeserializeObject" />.
		/// </remarks>
		public static T DeserializeJson<T>(this string jsonText)
		{
			return JsonConvert.DeserializeObject<T>(jsonText);
		}

		public static bool Contains(this string originalString, string findText, StringComparison comparisonType)
		{
			if (null == originalString)
				return false;

			// An empty findText always matches, and a null findText throws from IndexOf.
			return originalString.IndexOf(findText, comparisonType) != -1;
		}

		public static List<string> ToList(this string value)
		{
			// The value is never split; a non-empty string becomes a one-element list.
			if (string.IsNullOrEmpty(value))
			{
				return new List<string>();
			}

			return new List<string> { value };
		}

		/// <summary>
		/// Converts giving string to Title Case.
		/// </summary>
		/// <param name="s">String to Convert</param>
		/// <returns>String in Title Case</returns>
		public static string ToTitleCase(this string s)
		{
			//Check for empty string.
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			//Split string by spaces
			string[] strSplit = s.Split(new char[] { ' ' });
			//Title case each word in the string.
			for (int i = 0; i < strSplit.Length; i++)
			{
				if (strSplit[i].Length != 0)
				{
					// ToUpper and ToLower use the current culture.
					char x = char.ToUpper(strSplit[i][0]);
					string lc = "";
					if (strSplit[i].Length > 1)
					{
						lc = strSplit[i].Substring(1).ToLower();
					}
					strSplit[i] = x + lc;
				}
			}

			var retStr = string.Join(" ", strSplit);

			// Only a leading "Cvs" is rewritten; the rest of the string is appended after "CVS ".
			if (retStr.Length >= 3 && (retStr.Substring(0, 3)) == "Cvs")
			{
				retStr = string.Format("CVS {0}", retStr.Substring(3, retStr.Length - 3));
			}

			return retStr;
		}

		/// <summary>
		/// Escapes the given XML string.<see cref="System.Security.SecurityElement.Escape"/>
		/// </summary>
		/// <param name="str">The XML string we want to escape</param>
		/// <returns>The Escaped XML string</returns>
		public static string EscapeXml(this string str)
		{
			if (str == null)
			{
				return null;
			}
			// Replace &, <, >, ", ' with escape string if one of them exist
			StringBuilder sb = null;
			int strLen = str.Length;
			int startIndex = 0;
			while (true)
			{
				// Unescaped runs are copied in one piece. If nothing needs escaping, the original
				// instance is returned with no allocation. For example, "a<b" gives "a&lt;b".
				int index = str.IndexOfAny(s_escapeChars, startIndex);
				if (index == -1)
				{
					// no replacements?
					if (sb == null)
					{
						return str;
					}
					sb.Append(str, startIndex, strLen - startIndex);
					return sb.ToString();
				}

				// we need to do replacement, allocate StringBuilder
				if (sb == null)
				{
					sb = new StringBuilder();
				}
				sb.Append(str, startIndex, index - startIndex);

				// found character that need to be escaped, look for the replacement string
				sb.Append(GetEscapeSequence(str[index]));
				startIndex = index + 1;
			}
		}

		/// <summary>
		/// Returns the escaped string for a character
		/// </summary>
		/// <param name="c">The character to escape</param>
		/// <returns>The escaped character out of the character</returns>
		private static string GetEscapeSequence(char c)
		{
			var len = s_escapeStringPairs.Length;
			// The pairs alternate between raw and escaped text, hence the step of 2. Every
			// character in s_escapeChars needs a pair here, or it is passed through unchanged.
			for (int i = 0; i < len; i += 2)
			{
				string unescape = s_escapeStringPairs[i];
				string escape = s_escapeStringPairs[i + 1];
				if (unescape[0] == c)
				{
					return escape;
				}
			}
			return c.ToString();
		}

		private static readonly char[] s_escapeChars = { '<', '>', '"', '\'', '&' };
		private static readonly string[] s_escapeStringPairs =
				{
						// these are all possible escape strings that will be created if any character of array 's_escapeChars' is found in the string
						"<", "&lt;",
						">", "&gt;",
						"\"", "&quot;",
						"'", "&apos;",
						"&", "&amp;"};
	}
}
