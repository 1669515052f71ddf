/*
 * Hosts the first claim-submission screen: each time it is created, it puts a new
 * EnISubmitClaimFragment into content_frame under the tag EnISubmitClaimPhoto. Portrait is fixed,
 * and the declared configuration changes keep the activity running, not recreated, on rotation,
 * screen-size or keyboard changes.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace CrossCarrier.Droid
{
	[Activity (Label = "EnISubmitClaimActivity", ParentActivity=typeof(MainActivity), ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Keyboard)]			
	public class EnISubmitClaimActivity : BaseActivityActionBarActivity
	{

		public Java.IO.File _file { get; set; }
		public Java.IO.File _dir { get; set; }
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			this.Window.SetSoftInputMode(SoftInput.StateHidden);
			ReplaceFragment(new EnISubmitClaimFragment(), "EnISubmitClaimPhoto");

		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
		{
			var ft = SupportFragmentManager.BeginTransaction();
			ft.Replace(Resource.Id.content_frame, fragment, tag);
			ft.Commit();
		}
	}
}
