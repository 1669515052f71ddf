/*
 * Hosts the health-records timeline. OnCreate enables the up arrow and places a new
 * TimelineFragment into fragment_container through ReplaceFragment, which also records it as the
 * current fragment. OnActivityResult forwards every result to that fragment, so results of
 * activities it starts reach it. Back press finishes the activity directly.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Newtonsoft.Json;
using CrossCarrier.Model;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace CrossCarrier.Droid.IHR
{
    [Activity(
        ParentActivity = typeof(MainActivity), LaunchMode = LaunchMode.SingleTop
    )]
    public class HealthRecordInformationActivity : BaseActivityActionBarActivity
    {
        Fragment fragment;
        List<HealthRecord> iHealthRecordsList = new List<HealthRecord>();
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            TimelineFragment fragment = TimelineFragment.NewInstance();
            ReplaceFragment(fragment);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            fragment.OnActivityResult(requestCode, resultCode, data);
        }
        
        public void ReplaceFragment(Fragment fragment)
        {
            // Storing the field is what lets OnActivityResult reach the fragment. OnCreate's local
            // variable of the same name does not set it.
            this.fragment = fragment;
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_container, fragment);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            Finish();
        }

    }
}
