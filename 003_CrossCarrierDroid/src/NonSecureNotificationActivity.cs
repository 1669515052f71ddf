/*
 * Shows the inbox by placing a notification fragment in the container, and it implements SetTitle
 * from ISecureNotificationActivity to set the toolbar title. Each fragment swap is pushed onto the
 * support back stack, so back pops fragments until only the first one remains and then finishes
 * the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using Android.Gms.Common;
using Android.Views;
using CrossCarrier.DataHolder;
using UrlImageViewHelper;
using Android.Content.PM;
using CrossCarrier.Model.Configuration;
using Android.Support.V7.Widget;


namespace CrossCarrier.Droid
{
    [Activity(Label = "Inbox", ParentActivity = typeof(NonSecureNotificationActivity))]
    public class NonSecureNotificationActivity : BaseActivityActionBarActivity, ISecureNotificationActivity
    {
        private Android.Support.V4.App.Fragment _fragment;
        /// <summary>
        /// Public field that holds the most recent transaction; every ReplaceFragment call
        /// overwrites it.
        /// </summary>
        public Android.Support.V4.App.FragmentTransaction fragmentTx;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _fragment = new NonSecureNotificationFragment();
            ReplaceFragment(_fragment);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            fragmentTx = SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, fragment);
            // Even the first fragment goes on the back stack, which is why OnBackPressed treats a
            // count of 1 as the last screen.
            fragmentTx.AddToBackStack(null);
            fragmentTx.Commit();
        }

        public override void OnBackPressed()
        {
            // With one entry left, popping would leave the container empty, so the activity
            // finishes instead; e.g. after two replaces, the first back shows the first fragment
            // again and the second back finishes.
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                Finish();
            }
            else
            {
                SupportFragmentManager.PopBackStack();
            }
        }

        public void SetTitle(string title)
        {
            this.SetToolbarTitleAndContentDescription(title);
        }

    }
}
