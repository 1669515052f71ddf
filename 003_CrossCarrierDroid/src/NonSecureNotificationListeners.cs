using Android.Content;
using Android.Support.V4.App;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// This interface is used whenever we need to keep track of that the non-secure notification has come to the activity and we need to handle it.
    /// </summary>
    public interface NonSecureNotificationListeners
    {
		/// <summary>
		/// The token arrives as a raw string; nothing is parsed at this boundary.
		/// </summary>
		void OnReceivedAccessToken(string accessToken);
    }
}
