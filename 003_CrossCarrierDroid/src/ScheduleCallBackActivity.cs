/*
 * Hosts ScheduleCallBackFragment in the content frame. Before committing the fragment, the
 * activity copies seven call-center strings from the launching Intent onto it: the callback
 * window, time zone, days, toll-free number, and vision and dental hours. Each OnCreate builds a
 * new fragment and replaces whatever the frame holds. The activity also forwards activity results
 * and permission results to the fragment it created.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.OS;


namespace CrossCarrier.Droid
{
    /// <summary>
    /// Locked to portrait; the window resizes for the soft keyboard, which starts hidden, and up
    /// navigation goes to MainActivity.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, ParentActivity = typeof(MainActivity))]
    public class ScheduleCallBackActivity : BaseActivityActionBarActivity
    {
        ScheduleCallBackFragment fragment;
        /// <summary>
        /// These start empty, but GetStringExtra returns null for a missing extra, so after
        /// OnCreate a missing value is null rather than "".
        /// </summary>
        string startTime = string.Empty;
        string endTime = string.Empty;
        string timeZone = string.Empty;
        string daysOfOperation = string.Empty;
        string tollFreeNumber = string.Empty;
        string visionHours = string.Empty;
        string dentalHours = string.Empty;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var transaction = SupportFragmentManager.BeginTransaction();
            fragment = new ScheduleCallBackFragment();
            startTime = Intent.GetStringExtra("startTime") as string;
            endTime = Intent.GetStringExtra("endTime") as string;
            timeZone = Intent.GetStringExtra("timeZone") as string;
            daysOfOperation = Intent.GetStringExtra("daysOfOperation") as string;
            tollFreeNumber = Intent.GetStringExtra("tollFreeNumber") as string;
            visionHours = Intent.GetStringExtra("vision") as string;
            dentalHours = Intent.GetStringExtra("dental") as string;
            // The values are set before Commit, which runs the transaction later, so they are in
            // place by the time the fragment builds its views.
            fragment.StartTime = startTime;
            fragment.EndTime = endTime;
            fragment.TimeZone = timeZone;
            fragment.DaysOfOperation = daysOfOperation;
            fragment.TollFreeNumber = tollFreeNumber;
            fragment.VisionHours = visionHours;
            fragment.DentalHours = dentalHours;
            // Replace removes any fragment already in contentFrame, including one the system
            // restored, and puts this new instance in its place.
            transaction.Replace(Resource.Id.contentFrame, fragment);
            transaction.Commit();
        }

        /// <summary>
        /// Forwards results to the fragment only once OnCreate has created it, which is what the
        /// null check covers.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (fragment != null)
                fragment.OnActivityResult(requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// Permission answers requested through this activity go to the fragment so that it can act
        /// on them.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (fragment != null)
                fragment.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
