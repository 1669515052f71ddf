/*
 * Hosts the full coverages screen: on creation it puts a new CnSViewAllCoveragesFragment into the
 * content frame, and the toolbar home button finishes the activity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
namespace CrossCarrier.Droid
{
	[Activity(Label = "Activity")]
    public class CnSViewAllCoveragesActivity : BaseActivityActionBarActivity
	{
        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            ReplaceFragment(new CnSViewAllCoveragesFragment());
            
		}
        /// <summary>
        /// Home finishes the activity but still passes the item to the base handler, whose result
        /// is returned.
        /// </summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }

        public void ReplaceFragment(Fragment fragment)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.view_all_coverages_Content_Frame, fragment);
            transaction.Commit();
        }
    }
}
