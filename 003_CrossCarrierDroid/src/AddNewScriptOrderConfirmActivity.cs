/*
 * Shows the order-confirmation screen for a new prescription by hosting one fragment in the
 * realtabcontent container. Every fragment swap goes onto the back stack, and the back button pops
 * entries until only the first is left; at that point it closes the activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using CrossCarrier.Localizations;
using Android.Support.V4.Content;

namespace CrossCarrier.Droid
{
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AddNewScriptOrderConfirmActivity : BaseActivityActionBarActivity
    {
        /// <summary>
        /// Holds the most recent transaction. It is reassigned on each ReplaceFragment call.
        /// </summary>
        public FragmentTransaction fragmentTx;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ReplaceFragment(new AddNewScriptOrderConfirmFragment());
        }

        public void ReplaceFragment(Fragment fragment)
        {
            fragmentTx = FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.realtabcontent, fragment);
            // The first fragment is also pushed, so the back stack count is 1 right after
            // OnCreate.
            fragmentTx.AddToBackStack(null);
            fragmentTx.Commit();
        }
        // override function so the app doesn't close when the back button is pressed
        public override void OnBackPressed()
        {
            // With one entry left, popping would leave the container empty, so the activity
            // finishes instead.
            if (FragmentManager.BackStackEntryCount == 1)
            {
                Finish();
            }
            else
            {
                FragmentManager.PopBackStack();
            }
        }
    }
}
