/*
 * Session timeout constants: two action names, two inactivity thresholds and the text of the
 * timeout alert. TIMEOUT works out to 1740 and TIMEOUT_DIALOG to 1620, so the dialog threshold is
 * 120 lower.
 */
namespace CrossCarrier.Constants
{
	public static class SessionConstantsShared
	{
		public const string ACTION_SESSION_ENDING = "sessionEnding";
		public const string ACTION_SESSION_ENDED = "sessionEnded";
		//29 minutes of inactivity
		public const double TIMEOUT = 30 * 60 - 60;
		//27 minutes of inactivity
		public const double TIMEOUT_DIALOG = 28 * 60 - 60;
		/// <summary>
		/// Alert strings: the title, the question and three button labels.
		/// </summary>
		public const string STRING_TIMEOUT_ALERT_TITLE = "Attention";
		public const string STRING_TIMEOUT_ALERT_MESSAGE = "Are you still there?";
		public const string STRING_TIMEOUT_ALERT_POSITIVE_BUTTON_TEXT = "OK";
		public const string STRING_TIMEOUT_ALERT_LOGOUT_TEXT = "No";
		public const string STRING_TIMEOUT_ALERT_CONTINUE_SESSION_TEXT = "Yes";
	}
}
