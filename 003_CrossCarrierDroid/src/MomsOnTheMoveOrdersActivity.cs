/*
 * Hosts the order-history screen: it sets the toolbar title from localized strings and loads a new
 * MomsOnTheMoveOrdersFragment into MainFrame, and the create form's Cancel returns here.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

using CrossCarrier.Services;
using Android.Views;
using Android.Graphics;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Models;
using CrossCarrier.DataHolder;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// SingleTask keeps one instance, which the ClearTop intent from the create screen brings back,
	/// and StateAlwaysHidden keeps the keyboard closed on entry.
	/// </summary>
	[Activity(ParentActivity = typeof(MainActivity), ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask, WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
	public class MomsOnTheMoveOrdersActivity : BaseActivityActionBarActivity
	{
		public bool refreshData { get; set; }
		public FragmentTransaction fragmentTx;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));
			ReplaceFragment(new MomsOnTheMoveOrdersFragment());
		}

		public void ReplaceFragment(Fragment fragment)
		{
			fragmentTx = this.FragmentManager.BeginTransaction();
			fragmentTx.Replace(Resource.Id.MainFrame, fragment);
			fragmentTx.Commit();
		}
	}
}
