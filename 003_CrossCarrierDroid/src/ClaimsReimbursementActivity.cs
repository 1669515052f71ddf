/*
 * Hosts the claims reimbursement screen as a single-top child of MainActivity. On creation it
 * turns on the Up arrow in the action bar and puts a new ClaimsReimbursementFragment into the
 * claims_reimbursement_container view. Orientation, keyboard and screen-size changes are declared
 * as handled by the activity itself, so those changes do not recreate it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using CrossCarrier.Services;
using CrossCarrier.DataHolder;
using Android.Support.V7.Widget;
using CrossCarrier.Model.Claims;
using Android.Support.V4.App;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(MainActivity), LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ClaimsReimbursementActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            ClaimsReimbursementFragment claimsReimbursementFragment = new ClaimsReimbursementFragment();
            ReplaceFragment(claimsReimbursementFragment);
        }


        /// <summary>
        /// Replace removes whatever fragment is already in the container before adding this one, so
        /// the container holds one fragment at a time; the transaction is committed right away.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment) {
            SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.claims_reimbursement_container, fragment)
                    .Commit();
        }
    }
}
