/*
 * Hosts the order-creation form: on creation it sets the toolbar title from localized strings and
 * places a new MomsOnTheMoveCreateFragment into MainFrame.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

using Android.Content.Res;
using Localization = CrossCarrier.Localizations.Localization;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// SingleTask reuses the existing instance instead of stacking a new one, and AdjustResize
	/// shrinks the layout when the keyboard opens.
	/// </summary>
	[Activity(ParentActivity = typeof(MomsOnTheMoveInfoActivity), LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize)]
	public class MomsOnTheMoveCreateActivity : BaseActivityActionBarActivity
	{
		public bool refreshData { get; set; }
		public FragmentTransaction fragmentTx;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));
			ReplaceFragment(new MomsOnTheMoveCreateFragment());
		}

		public void ReplaceFragment(Fragment fragment)
		{
			// Replace swaps out whatever fragment is in MainFrame, and the transaction stays
			// reachable through fragmentTx after commit.
			fragmentTx = this.FragmentManager.BeginTransaction();
			fragmentTx.Replace(Resource.Id.MainFrame, fragment);
			fragmentTx.Commit();
		}

	}
}
