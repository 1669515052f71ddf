/*
 * Second step of the claim flow. It takes the captured photo path from the picture extra, wraps it
 * in a file and hands that file to an EnIEnterClaimDetailsFragment shown in content_frame. Back
 * navigation returns to EnISubmitClaimActivity rather than to the previous screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using CrossCarrier.Localizations;
using Android.Views;
using Android.Widget;
using CrossCarrier;
using Android.App.Slices;

namespace CrossCarrier.Droid
{
	[Activity(Label = "Submit a Medical Claim", ParentActivity = typeof(EnISubmitClaimActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class EnIEnterClaimDetailsActivity : BaseActivityActionBarActivity 
	{
        
		public string claimRegarding { get; set; }
        public string formattedDate { get; set; }
		public string displayedDate { get; set; }
        public string providerFacility { get; set; }
		public DateTime claimRegardingsDateOfBirth{ get; set; }
		

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			this.Window.SetSoftInputMode(SoftInput.StateHidden);
			// The picture extra must hold a path; EnIRetakePhotoFragment fills it with the photo's
			// absolute path.
			Java.IO.File file = new Java.IO.File(this.Intent.GetStringExtra("picture"));

			var fragment = new EnIEnterClaimDetailsFragment ();
			fragment._file = file;
			// The file is assigned before the fragment is committed, so it is available when the
			// fragment builds its view.
			ReplaceFragment (fragment);

		}

		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			var ft = SupportFragmentManager.BeginTransaction();
			ft.Replace(Resource.Id.content_frame, fragment);
			ft.Commit();
		}

        /// <summary>
        /// base is not called. ClearTop with SingleTop brings an EnISubmitClaimActivity already in
        /// the task to the front and closes the activities above it, this one included, instead of
        /// creating a new instance.
        /// </summary>
        public override void OnBackPressed()
		{
			Intent intent = new Intent(this, typeof(EnISubmitClaimActivity));
			intent.AddFlags(ActivityFlags.ClearTop|ActivityFlags.SingleTop);
			StartActivity(intent);
            
		}
	}
}
