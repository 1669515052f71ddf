/*
 * Lets callers swap the displayed support fragment and set the title.
 */
using Android.Support.V4.App;
namespace CrossCarrier.Droid
{
	public interface ISecureNotificationActivity
	{
		void ReplaceFragment(Fragment fragment);
		void SetTitle(string title);
    };
}
