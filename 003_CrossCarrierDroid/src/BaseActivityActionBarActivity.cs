using Android.OS;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace CrossCarrier.Droid
{
    // The base of the signed-in member's screens: the action bar screen in the brand's colour, which asks
    // "Are you still there?" (SessionUtils) when the session alarm fired while the app was away.
    public class BaseActivityActionBarActivity : UnsecuredBaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            FindViewById<Toolbar>(Resource.Id.toolbar).SetBackgroundColor(BrandManager.GetActionBarColor());
            colorBarUnderActionBarview.SetBackgroundColor(BrandManager.GetColoredBreakLinesColor());
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (SharedPreferencesUtil.IsSessionTimeOutToBeShown(this))
            {
                SessionUtils.ShowSessionTimeoutDialog(this);
            }
        }
    }
}
