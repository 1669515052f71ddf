/*
 * Shows one order's details. It reads the "Order_Number" extra from the launching intent and
 * passes it to a MomsOnTheMoveOrdersDetailFragment placed in main_frame.
 */
using Android.App;
using Android.OS;
using Android.Views;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// Up navigation returns to MomsOnTheMoveOrdersActivity.
	/// </summary>
	[Activity(ParentActivity = typeof(MomsOnTheMoveOrdersActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
	public class MomsOnTheMoveOrdersDetailActivity : BaseActivityActionBarActivity
    {
        public FragmentTransaction fragmentTx;
        private string orderNumber;
        private Bundle bundle;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));

            bundle = Intent.Extras;

            // Without extras, orderNumber stays null and the fragment is still created with that
            // null value.
            if (bundle != null)
            {
                orderNumber = bundle.GetString("Order_Number");
            }
            ReplaceFragment(new MomsOnTheMoveOrdersDetailFragment(orderNumber));

        }

        /// <summary>
        /// Replaces the main_frame content and commits at once; fragmentTx keeps the last
        /// transaction.
        /// </summary>
        public void ReplaceFragment(Android.App.Fragment fragment)
        {
            fragmentTx = FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.main_frame, fragment);
            fragmentTx.Commit();
        }
    }
}
