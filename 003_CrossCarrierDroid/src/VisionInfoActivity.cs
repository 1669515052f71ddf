/*
 * Hosts VisionInfoFragment in the container under the fixed Java class name set in the Activity
 * attribute. Back, Up and BackKeyListener all finish the activity.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.InputMethods;
using CrossCarrier.Model;
using Android.Util;
using static CrossCarrier.Localizations.Localization;
using Android.Text;
using Android.Graphics;
using Android.Widget;
using System;
using static Android.Resource;
using Android.Preferences;
using Android.Text.Method;
using Android.Runtime;
using Android.App;



namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.VisionInfoActivity", Label = "Vision Member Info", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class VisionInfoActivity : BaseActivityActionBarActivity, BackStackChangedListener
    {
        public VisionInfoFragment visioninfoFragment;
       
        public override void OnBackPressed()
        {
            Finish();
        }
        Android.Support.V4.App.FragmentTransaction fragmentTx;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            visioninfoFragment = new CrossCarrier.Droid.VisionInfoFragment();
            ReplaceFragment(visioninfoFragment, "visioninfoFragment");
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.container, fragment, tag);
            // The transaction is added to the back stack under its tag, but OnBackPressed finishes
            // the activity instead of popping that entry.
            fragmentTx.AddToBackStack(tag);
            fragmentTx.Commit();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Up is handled as Back, so the activity finishes; the base handler is still called
            // afterwards.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        public void BackKeyListener(bool flag)
        {
            // Finishes whatever flag is passed.
            Finish();
        }
    }
}
