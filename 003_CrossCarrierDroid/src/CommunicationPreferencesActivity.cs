/*
 * Hosts CommunicationPreferencesFragment in a portrait activity and listens for an analytics
 * broadcast for the activity's whole lifetime. The receiver is registered with the local broadcast
 * manager in OnCreate and unregistered in OnDestroy. Intents sent inside the app with that action
 * therefore reach it only while the activity exists.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.CommunicationPreferencesActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CommunicationPreferencesActivity : BaseActivityActionBarActivity
    {
        AdobeTaggingBroadcastReceiver adobeTaggingReceiver;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            adobeTaggingReceiver = new AdobeTaggingBroadcastReceiver();
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(adobeTaggingReceiver, new IntentFilter("adobeAnalyticsHSIDBroadcast"));
            CommunicationPreferencesFragment commPrefsFragment = new CommunicationPreferencesFragment();
            ReplaceFragment(commPrefsFragment);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Replace, rather than Add, removes whatever fragment already sits in the container, so
        /// each call leaves only the given fragment there.
        /// </summary>
        public void ReplaceFragment(Fragment fragment)
        {
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragmentTransaction, fragment);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            Finish();
        }

        protected override void OnDestroy()
        {
            try
            {
                // The unregister call is wrapped so that a failure there cannot stop
                // base.OnDestroy from running.
                LocalBroadcastManager.GetInstance(this).UnregisterReceiver(adobeTaggingReceiver);
            }
            catch (Exception) { }
            base.OnDestroy();
        }
    }
}
