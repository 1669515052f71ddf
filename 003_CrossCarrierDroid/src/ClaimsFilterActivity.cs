/*
 * Hosts the claims filter fragment in the shared fragment container, with the claims summary
 * screen as its Up parent.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using CrossCarrier.Model;
using Fragment = Android.Support.V4.App.Fragment;

namespace CrossCarrier.Droid
{
	[Activity(ParentActivity = typeof(ClaimsSummaryActivity), LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
	public class ClaimsFilterActivity : BaseActivityActionBarActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			ReplaceFragment(new ClaimsFilterFragment());
		}

        public void ReplaceFragment(Android.App.Fragment fragment)
		{
			FragmentTransaction transaction = FragmentManager.BeginTransaction();
			transaction.Replace(CrossCarrier.Droid.Resource.Id.fragmentContainer, fragment);
			transaction.Commit();
		}

		/// <summary>
		/// Back reports Canceled to the caller, passes the launching intent itself as the result
		/// data, then finishes.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
			SetResult(Result.Canceled, Intent);
			Finish();
		}
	}
}
