/*
 * Hosts GlobalMemberRetakePhotoFragment, the capture-and-review step of adding a prescription,
 * with the toolbar's up arrow shown.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using CrossCarrier.Model;
using CrossCarrier.Services;
using ServiceStatus = CrossCarrier.Services.ServiceResponseStatus;
using GhostscriptSharp;
using Android.Content;
using Android.Provider;
using Java.IO;
using Android.Support.V7.App;
using Android.Graphics;
using static Android.Views.GestureDetector;
using Android.Views;
using Android.Util;
using Environment = Android.OS.Environment;
using Android.Widget;
using Android.Views.Accessibility;

namespace CrossCarrier.Droid
{
    [Activity(Label = "", ParentActivity = typeof(GlobalMemberRetakePhotoActivity))]  
    public class GlobalMemberRetakePhotoActivity : BaseActivityActionBarActivity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Shows the up arrow. Its clicks reach the fragment as the Android home item, and the
            // fragment forwards them to OnBackPressed.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ReplaceFragment(new GlobalMemberRetakePhotoFragment());
        }
        /// <summary>
        /// Uses the support fragment manager because this method takes a support-library fragment,
        /// unlike the platform fragments used by the other screens in this flow. There is no back
        /// stack, so back leaves the activity.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.realtabcontent, fragment).Commit();
        }
    }
}
