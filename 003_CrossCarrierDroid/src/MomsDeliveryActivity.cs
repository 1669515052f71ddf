/*
 * Screen for the Moms on the Move delivery step; it sets the toolbar title and places the delivery
 * fragment in the frame container. SingleTask means a second launch reuses the existing instance
 * rather than stacking another.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using static Android.Views.View;

namespace CrossCarrier.Droid
{
    [Activity( LaunchMode = Android.Content.PM.LaunchMode.SingleTask , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode =
     Android.Views.SoftInput.StateHidden| Android.Views.SoftInput.AdjustPan, Label = "MomsDeliveryActivity",
   ParentActivity = typeof(MomsOnTheMoveCreateBabyActivity))]
    public class MomsDeliveryActivity : BaseActivityActionBarActivity
	{
		public FragmentTransaction fragmentTx;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetToolbarTitleAndContentDescription("Moms on the Move");
			ReplaceFragment(new MomsDeliverFragment());

		}
		/// <summary>
		/// Uses the framework fragment manager, so only Android.App fragments fit; the last
		/// transaction is kept in fragmentTx.
		/// </summary>
		public void ReplaceFragment(Fragment fragment)
		{
			 fragmentTx = this.FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.frame_container, fragment);
            fragmentTx.Commit();
        }

    }
}
