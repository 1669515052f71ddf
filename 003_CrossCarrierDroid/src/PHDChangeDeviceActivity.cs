using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace CrossCarrier.Droid
{
    // Hosts PHDChangeDeviceFragment (disconnect the current device, connect another), like PHDAddDeviceActivity hosts the add screen.
    // PHDStepsActivity finishes itself when it opens this screen: going back returns to the steps, unless the fragment has
    // disconnected the device (back = true), then it returns to the main screen.
    [Activity(Label = "PHDChangeDeviceActivity", ParentActivity = typeof(MainActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PHDChangeDeviceActivity : BaseActivityActionBarActivity
    {
        public bool back;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ReplaceFragment(new PHDChangeDeviceFragment());
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.addDeviceContainer, fragment);
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 1)
            {
                SupportFragmentManager.PopBackStack();
                return;
            }
            StartActivity(back ? typeof(MainActivity) : typeof(PHDStepsActivity));
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
