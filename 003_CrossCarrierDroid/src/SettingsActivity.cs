/*
 * Hosts SettingsFragment and, for as long as the activity exists, listens on the local broadcast
 * action "adobeAnalyticsHSIDBroadcast" through an AdobeTaggingBroadcastReceiver. The receiver is
 * registered in OnCreate and unregistered in OnDestroy, so the two calls stay paired.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using ServiceStatus = CrossCarrier.Services.ServiceResponseStatus;
using Android.Support.V4.Content;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.SettingsActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsActivity : BaseActivityActionBarActivity
    {
        AdobeTaggingBroadcastReceiver adobeTaggingReceiver;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            adobeTaggingReceiver = new AdobeTaggingBroadcastReceiver();
            // LocalBroadcastManager delivers only broadcasts sent inside this app's process.
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(adobeTaggingReceiver, new IntentFilter("adobeAnalyticsHSIDBroadcast"));

            SettingsFragment settingsFragment = new SettingsFragment();
            ReplaceFragment(settingsFragment);
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// No back stack is kept, so OnBackPressed can simply finish the activity.
        /// </summary>
        public void ReplaceFragment(Android.App.Fragment fragment)
        {
            var ft = this.FragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.realtabcontent, fragment);
            ft.Commit();
        }
        /// <summary>
        /// Closes the activity outright instead of popping any fragment state.
        /// </summary>
        public override void OnBackPressed()
        {
            this.Finish();
        }
        protected override void OnDestroy()
        {
            try
            {
                // Any exception from unregistering is swallowed, so base.OnDestroy always runs.
                LocalBroadcastManager.GetInstance(this).UnregisterReceiver(adobeTaggingReceiver);
            } catch(Exception e) {}
            base.OnDestroy();
        }
    }

}
