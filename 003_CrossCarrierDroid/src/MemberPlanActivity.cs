/*
 * Shows the coverage detail fragment in the content frame. On a first launch it creates the
 * fragment under the tag "memberPlanExpandableFragment". On recreation from saved state, the
 * support fragment manager has already restored the fragment, so it is looked up by that tag
 * instead of being created twice.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using System;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(MainActivity), LaunchMode = LaunchMode.SingleTop)]
    public class MemberPlanActivity : BaseActivityActionBarActivity
    {
        
        FragmentTransaction fragmentTx;
        CoverageDetailFragment coverageDetailFragment;

        #region Override Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState == null)
            {
                coverageDetailFragment = new CoverageDetailFragment(this);
                ReplaceFragment(coverageDetailFragment, "memberPlanExpandableFragment");
            }
            else
            {
                // The as cast leaves the field null if no fragment with that tag exists or it is
                // of another type.
                coverageDetailFragment = SupportFragmentManager.FindFragmentByTag("memberPlanExpandableFragment") as CoverageDetailFragment;
            }
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.ContentFrame, fragment, tag);
            // A back-stack entry is added only when the frame already holds a fragment. So the
            // first coverage fragment is not stacked, and Back from it closes the activity rather
            // than leaving an empty frame.
            if (SupportFragmentManager.FindFragmentById(Resource.Id.ContentFrame) != null)
                fragmentTx.AddToBackStack(tag);
            fragmentTx.Commit();

        }

        #endregion
    }
}
