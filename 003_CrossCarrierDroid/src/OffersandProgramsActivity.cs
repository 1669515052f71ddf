/*
 * Hosts OffersandProgramsFragment. For the activity's lifetime it also listens for a local
 * analytics broadcast through an AdobeTaggingBroadcastReceiver, registered in OnCreate and removed
 * in OnDestroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.OffersandProgramsActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OffersandProgramsActivity : BaseActivityActionBarActivity
    {
        private AdobeTaggingBroadcastReceiver adobeTaggingReceiver;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            adobeTaggingReceiver = new AdobeTaggingBroadcastReceiver();
            // LocalBroadcastManager delivers only broadcasts sent within this app's process.
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(adobeTaggingReceiver, new IntentFilter("adobeAnalyticsHSIDBroadcast"));
			OffersandProgramsFragment loginFragment = new OffersandProgramsFragment();
			this.ReplaceFragment(loginFragment);
        }

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		public void ReplaceFragment(Fragment fragment)
		{
			// Uses the framework FragmentManager rather than the support one, to match the
			// Android.App.Fragment type accepted here.
			FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.frameLayoutFragmentContainer, fragment);
			transaction.Commit();
		}

		public override void OnBackPressed()
        {
			// Back finishes the activity directly rather than popping fragment transactions.
			this.Finish();
        }

        protected override void OnDestroy()
        {
            // Any exception from unregistering is swallowed so that base.OnDestroy still runs.
            try
            {
                LocalBroadcastManager.GetInstance(this).UnregisterReceiver(adobeTaggingReceiver);
            }
            catch (Exception)
            {

            }
            base.OnDestroy();
        }
    }
}
