/*
 * Chooses which ID card screen to show. An unauthenticated launch, flagged by the boolean extra
 * named by UNAUTHENTICATED_INTENT, always gets IDCardFragment created with true. Otherwise, users
 * the shared configuration marks as legacy Dorlezo get the web view fragment, and everyone else
 * gets IDCardFragment created with false.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Content;
using CrossCarrier.Model.Configuration;
using Fragment = Android.Support.V4.App.Fragment;

namespace CrossCarrier.Droid
{
    [Activity]
    public class IDCardActivity : BaseActivityActionBarActivity
    {
        public const string UNAUTHENTICATED_INTENT = "unauthenticatedIntent";
        private bool fromUnauthenticatedIntent = false;
        public static bool IsIDCardAdded = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetHomeButtonEnabled(true);

            // Extras are null when the activity is launched without any, and the flag then stays
            // false.
            if (Intent.Extras != null)
            {
                fromUnauthenticatedIntent = Intent.Extras.GetBoolean(UNAUTHENTICATED_INTENT, false);
            }

            // This is checked before the configuration, so an unauthenticated launch never
            // consults IsLegacyDorlezoUser.
            if (fromUnauthenticatedIntent)
            {
                Fragment fragment = IDCardFragment.NewInstance(fromUnauthenticatedIntent);
                ReplaceFragment(fragment);
            }
            else if (Model.Configuration.Configuration.SharedConfiguration.IsLegacyDorlezoUser())
            {
                Fragment fragment = new IDCardWebViewForDorlezoFragment();
                ReplaceFragment(fragment);
            }
            else
            {
                Fragment fragment = IDCardFragment.NewInstance(fromUnauthenticatedIntent);
                ReplaceFragment(fragment);
            }
        }

        public void ReplaceFragment(Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmentContainer, fragment).Commit();
        }

        /// <summary>
        /// The home button just finishes, returning to whatever screen launched this one, instead
        /// of navigating to a declared parent.
        /// </summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
