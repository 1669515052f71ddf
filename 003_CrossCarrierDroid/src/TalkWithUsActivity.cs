/*
 * Copies contact hours, days, time zone, toll-free number and the scheduled-call flag from the
 * launching Intent onto a TalkWithUsFragment, then shows it in the container. The fragment is kept
 * in a field so that activity results and permission results reaching the activity can be
 * forwarded to it. The Home button closes the screen.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Support.V4.App;
using Android.OS;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Locked to portrait. Up navigation is declared toward MainActivity.
    /// </summary>
    [Activity(ParentActivity = typeof(MainActivity), ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class TalkWithUsActivity : BaseActivityActionBarActivity
    {
        private string startTime = string.Empty;
        private string endTime = string.Empty;
        private string timeZone = string.Empty;
        private string daysOfOperation = string.Empty;
        private string tollFreeNumber = string.Empty;
        private string visionHours = string.Empty;
        private string dentalHours = string.Empty;
        private bool hasScheduledCall;
        /// <summary>
        /// Stays null until OnCreate runs, so the forwarding callbacks check for null first.
        /// </summary>
        private TalkWithUsFragment fragment;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            fragment = new TalkWithUsFragment();
            hasScheduledCall = Intent.GetBooleanExtra("hasScheduledCall", false);
            // A missing extra yields null here, not the empty-string initializer.
            startTime = Intent.GetStringExtra("startTime");
            endTime = Intent.GetStringExtra("endTime");
            timeZone = Intent.GetStringExtra("timeZone");
            daysOfOperation = Intent.GetStringExtra("daysOfOperation");
            tollFreeNumber = Intent.GetStringExtra("tollFreeNumber");
            visionHours = Intent.GetStringExtra("vision");
            dentalHours = Intent.GetStringExtra("dental");

            fragment.HasCallScheduled = hasScheduledCall;
            fragment.StartTime = startTime;
            fragment.EndTime = endTime;
            fragment.TimeZone = timeZone;
            fragment.DaysOfOperation = daysOfOperation;
            fragment.TollFreeNumber = tollFreeNumber;
            fragment.VisionHours = visionHours;
            fragment.DentalHours = dentalHours;

			Android.Support.V4.App.FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            // Shows the up arrow. Its tap is handled in OnOptionsItemSelected.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // Replace leaves exactly one fragment in the container, even when the activity is
            // recreated.
            transaction.Replace(Resource.Id.container, fragment);
            transaction.Commit();
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (fragment != null)
            {
                // The result code is cast to int because the fragment's callback takes an int, not
                // the Result enum.
                fragment.OnActivityResult(requestCode, (int)resultCode, data);
            }
        }

        /// <summary>
        /// Permission results are passed only to the fragment. The base implementation is not
        /// called.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (fragment != null)
            {
                fragment.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The Home (up arrow) tap calls Finish, so the user returns to whatever activity is
            // below this one in the back stack.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }
    }
}
