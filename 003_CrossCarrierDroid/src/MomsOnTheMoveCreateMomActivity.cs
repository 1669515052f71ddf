/*
 * Portrait-only screen, kept as a single task-wide instance, that shows the create form fragment
 * under a localized title. It hides the soft keyboard at start and resizes for it. ReplaceFragment
 * swaps the content of the fragments container and keeps the last transaction in a public field.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using CrossCarrier.Model.Configuration;
using CrossCarrier.Localizations;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustResize, LaunchMode = Android.Content.PM.LaunchMode.SingleTask, ParentActivity = typeof(MomsOnTheMoveCreateActivity))]
	public class MomsOntheMoveCreateMomActivity : BaseActivityActionBarActivity
	{		
		public FragmentTransaction fragmentTx;
		public bool refreshData { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));

			//Join a program
			ReplaceFragment(new MomsOnTheMoveCreateMomsFragment(this));
		}

		public void ReplaceFragment(Fragment fragment)
		{
			// This is the platform fragment manager, not the support one, so the fragment passed
			// in must be a platform Fragment.
			fragmentTx = FragmentManager.BeginTransaction();
			fragmentTx.Replace(Resource.Id.fragments, fragment);
			fragmentTx.Commit();
		}
	}
}
