/*
 * Shared session action names and timeout values; the dialog timeout falls 120 below the logout
 * timeout.
 */
using Android.Content;
namespace CrossCarrier.Droid
{
  public static class SessionConstants
  {
	public const string ACTION_SESSION_ENDING = "sessionEnding";
	public const string ACTION_SESSION_ENDED = "sessionEnded";
	public const int TIMEOUT_LOGOUT = 1740;
	public const int TIMEOUT_SHOW_DIALOG = 1620;
  }
}
