/*
 * Hosts the Moms on the Move information screen in portrait. OnCreate enables the up button, sets
 * refreshData to true, sets the localized title and places a MomsOnTheMoveInfoFragment in
 * frame_container. SingleTask launch mode keeps a single instance of this activity, and
 * ParentActivity makes up navigation return to the orders screen.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(MomsOnTheMoveOrdersActivity), LaunchMode = Android.Content.PM.LaunchMode.SingleTask, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MomsOnTheMoveInfoActivity : BaseActivityActionBarActivity
    {
        public FragmentTransaction fragmentTx;
        public bool refreshData { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            refreshData = true;
            SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));
            ReplaceFragment(new MomsOnTheMoveInfoFragment());
        }

        /// <summary>
        /// fragmentTx holds the most recent transaction and is replaced on each call.
        /// </summary>
        public void ReplaceFragment(Fragment fragment)
        {
            fragmentTx = FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.frame_container, fragment);
            fragmentTx.Commit();
        }
    }
}
