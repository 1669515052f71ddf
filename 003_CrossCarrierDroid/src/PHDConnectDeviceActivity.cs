/*
 * Hosts PHDConnectDeviceFragment. On Back or the home button, it moves to the add-device or
 * change-device screen chosen by the intent's action extra, then finishes itself.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{

    [Activity(Label = "PHDConnectDeviceActivity")]
    public class PHDConnectDeviceActivity : BaseActivityActionBarActivity
    {
        public Android.App.FragmentTransaction fragmentTx;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Sends the whole task to the background as soon as the screen is created, before the
            // fragment is placed.
            MoveTaskToBack(true);
            this.ReplaceFragment(new PHDConnectDeviceFragment());
        }

        public override void OnBackPressed()
        {

            // Both outcomes of this count check start the same screen. An action extra of exactly
            // add picks PHDAddDeviceActivity, and anything else, including a missing extra, picks
            // PHDChangeDeviceActivity.
            if (FragmentManager.BackStackEntryCount ==1)
            {
                Type m = Intent.GetStringExtra("action") == "add" ? typeof(PHDAddDeviceActivity) : typeof(PHDChangeDeviceActivity);
                var intent = new Android.Content.Intent(this, m);
                intent.PutExtra("MainActivity", "MainActivity");
                StartActivity(intent);
                Finish();
            }
            else
            {
                Type m = Intent.GetStringExtra("action") == "add" ? typeof(PHDAddDeviceActivity) : typeof(PHDChangeDeviceActivity);
                var intent = new Android.Content.Intent(this, m);
                intent.PutExtra("MainActivity", "MainActivity");
                StartActivity(intent);
                Finish();
            }
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();

            transaction.Replace(Resource.Id.ContentView, fragment);
            // Each replace is pushed onto the back stack with no name.
            transaction.AddToBackStack(null);
            transaction.Commit();

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home is routed through OnBackPressed so the toolbar and hardware Back lead to
                // the same screen.
                case global::Android.Resource.Id.Home:
                    this.OnBackPressed();
                    return base.OnOptionsItemSelected(item);
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
