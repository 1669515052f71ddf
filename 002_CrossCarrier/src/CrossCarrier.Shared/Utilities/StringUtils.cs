// Health4Me: written from its callers (missing from the first commit)
using System.Text;

namespace CrossCarrier.Utilities
{
	public static class StringUtils
	{
		/// <summary>The value cut in groups of groupSize characters joined by the delimiter:
		/// ("-", "############1234", 4) gives "####-####-####-1234", ("/", "0425", 2) gives "04/25".</summary>
		public static string AddPadding(string delimiter, string value, int groupSize)
		{
			if (string.IsNullOrEmpty(value) || groupSize <= 0)
				return value;

			var padded = new StringBuilder();
			for (int i = 0; i < value.Length; i += groupSize)
			{
				if (i > 0)
					padded.Append(delimiter);
				padded.Append(value, i, System.Math.Min(groupSize, value.Length - i));
			}
			return padded.ToString();
		}
	}
}
