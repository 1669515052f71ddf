/*
 * Shows a static placeholder screen for messages by inflating a fixed layout. When the host is a
 * BaseActivityActionBarActivity, it also sets the toolbar title to the localized
 * Dashboard_Messages text.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Support.V4.App;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class CCNoSecureMessagingFragment : Android.Support.V4.App.Fragment
    {

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_Messages"));
            }

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.fragment_no_secure_messaging, container, false);
        }
    }
}
