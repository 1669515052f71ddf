/*
 * Hosts the baby shipping-address step. On creation it gives babyShippingAddressesList a new empty
 * instance, places a MomsOnTheMoveCreateBabyFragment into main_frame, and sets the localized
 * toolbar title.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using CrossCarrier.Model;
using System;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// SingleTask keeps one instance of this activity in its task, so a relaunch reuses that
    /// instance. The parent activity sets where up navigation returns.
    /// </summary>
    [Activity(ParentActivity =typeof(MomsOntheMoveCreateMomActivity), LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize)]
    public class MomsOnTheMoveCreateBabyActivity : BaseActivityActionBarActivity
    {
        public FragmentTransaction fragmentTx;
        public ShippingAddressesList babyShippingAddressesList;
        public Boolean refreshData
        {
            get;
            set;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            babyShippingAddressesList = new ShippingAddressesList();

            ReplaceFragment(new MomsOnTheMoveCreateBabyFragment(this));
            SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));
        }
      
        /// <summary>
        /// Swaps whatever fragment is in main_frame for the given one and commits at once.
        /// fragmentTx holds the last transaction started.
        /// </summary>
        public void ReplaceFragment(Android.App.Fragment fragment)
        {
            fragmentTx = FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.main_frame, fragment);
            fragmentTx.Commit();
        }
    }
}
