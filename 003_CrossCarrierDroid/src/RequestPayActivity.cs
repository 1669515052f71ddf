/*
 * Hosts the request direct pay screen by replacing the frame container with RequestPayFragment,
 * tagged by its class name. Replace drops any fragment already in that container.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace CrossCarrier.Droid
{
	[Activity(ParentActivity = typeof(FindCareDetailActivity))]
	public class RequestPayActivity : BaseActivityActionBarActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			AddFragment(new RequestPayFragment(), "RequestPayFragment");
		}

		public void AddFragment(Android.App.Fragment fragment, string tag)
		{
			FragmentTransaction tx = this.FragmentManager.BeginTransaction();
			tx.Replace(Resource.Id.frame_container, fragment, tag);
			tx.Commit();
		}
	}
}
