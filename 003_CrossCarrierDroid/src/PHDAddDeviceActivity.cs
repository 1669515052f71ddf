/*
 * Hosts the add-device flow in a fragment container, starting with PHDAddDeviceFragment and
 * pushing each replacement onto the back stack. Back and up navigation use the stack depth and the
 * count field to decide between popping, finishing, or starting MainActivity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Webkit;
using CrossCarrier.Localizations;
using Newtonsoft.Json.Linq;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using ProgressDialog = Android.App.ProgressDialog;
using Android.Runtime;


namespace CrossCarrier.Droid
{
    [Activity(Label = "PHDAddDeviceActivity", ParentActivity = typeof(MainActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PHDAddDeviceActivity : BaseActivityActionBarActivity
    {
        public int count;
        /// <summary>
        /// count is set from outside this class; when it is 0, the up item starts MainActivity
        /// instead of going back.
        /// </summary>
        public void setCount(int count)
        {
            this.count = count;
        }
        public int getCount() { return count; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ReplaceFragment(new PHDAddDeviceFragment());
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.addDeviceContainer, fragment);
            // Every fragment, including the first, goes onto the back stack, so the stack holds
            // one entry right after OnCreate.
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            // With one entry left, popping would empty the container, so the activity finishes
            // instead. Example: the first fragment plus one replacement makes two entries; back
            // pops to one, and the next back finishes.
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                Finish();
            }
            else
            {
                SupportFragmentManager.PopBackStack();

            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // For this item id, count decides the action, and both paths still fall through to the
            // base handler.
            if (item.ItemId == 16908332 && count == 0)
            {
                StartActivity(typeof(MainActivity));

            }
            else if (item.ItemId == 16908332)
            {
                OnBackPressed();

            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
