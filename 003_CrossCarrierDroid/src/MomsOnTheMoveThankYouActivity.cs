/*
 * Hosts the thank-you fragment shown after a moms-on-the-move order, with the up button turned
 * off. OnCreate sets the localized toolbar title and places a new thank-you fragment in the
 * container. Pressing back sends the user to the orders activity, not to the previous screen.
 */
using System;

using Android.App;
using CrossCarrier;

using Android.Support.V4.Widget;
using Android.OS;
using Android.Widget;
using Android.Net;
using Android.Accounts;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using Android.Views;
using CrossCarrier.DataHolder;
using Android.Text;
using Android.Content;
using System.Net.Http;
using Com.Adobe.Mobile;
using Android.Gms.Common;
using UrlImageViewHelper;
using Android.Graphics;
using Android.Locations;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android;
using Android.Media;
using Android.Provider;
using Java.IO;
using Android.Content.Res;
using Android.Util;
using Android.Graphics.Pdf;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content.Res;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// Portrait only, with the orders activity declared as its parent.
	/// </summary>
	[Activity(Label = "Order History",
			  ParentActivity = typeof(MomsOnTheMoveOrdersActivity),
			  WindowSoftInputMode = Android.Views.SoftInput.AdjustResize,
			  ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait) ]
	public class MomsOnTheMoveThankYouActivity : BaseActivityActionBarActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("GE_MomsOnMove_Title"));
			SupportActionBar.SetDisplayHomeAsUpEnabled(false);
			SupportActionBar.SetHomeButtonEnabled(false);
			ReplaceFragment(new MomsOnTheMoveThankYouFragment());
		}

		public void ReplaceFragment(Android.App.Fragment fragment)
		{
			var tx = FragmentManager.BeginTransaction();
			tx.Replace(Resource.Id.container, fragment);
			// No back stack entry is added, so pressing back does not undo this fragment swap.
			tx.Commit();
		}

		public override void OnBackPressed()
		{
            // prevent user from returning to this page
			var intent = new Intent(this, typeof(MomsOnTheMoveOrdersActivity));
			// ClearTop reuses an orders activity already in the task and closes the activities
			// above it, this one included, so back cannot return to the thank-you screen.
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
        }
    }
}
