/*
 * Hosts a FindCareFilterFragment under a "Filter" toolbar title. Back navigation, whether from the
 * device button or the toolbar Home item, goes through OnBackPressed. That method runs the base
 * handling first and then sets the result to Canceled.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Widget;
using Android.Views;
using UrlImageViewHelper;
using Android.Locations;
using Android.Gms.Maps.Model;

namespace CrossCarrier.Droid
{                              
	[Activity]
	public class FindCareFilterActivity : BaseActivityActionBarActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetToolbarTitleAndContentDescription ("Filter");
			AddFragment(new FindCareFilterFragment (), "FindCareFilterFragment");
		}


		/// <summary>
		/// Replaces the container contents without adding a back stack entry, so Back leaves the
		/// activity.
		/// </summary>
		public void AddFragment(Android.App.Fragment fragment, String tag)
		{
			Android.App.FragmentTransaction fragmentTransaction = FragmentManager.BeginTransaction();
			fragmentTransaction.Replace(Resource.Id.container, fragment, tag);
			fragmentTransaction.Commit();
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed ();
			SetResult (Android.App.Result.Canceled);
		}

        //to show the back button
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
	}
}
