/*
 * Opens the download-report screen. OnCreate passes all extras from the launching intent, such as
 * the country and client values sent by the report page's download button, as arguments to a new
 * Download_Destination_Intelligence_Fragment in frame_container. It closes at once when the intent
 * carries no extras, and ParentActivity makes up navigation return to the report web screen.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    [Activity(Label = "Download Report", ParentActivity = typeof(DestinationIntelligenceWebActivity))]
    public class Download_Destination_Intelligence_Activity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Title = "Download Report";

            var fragment = new Download_Destination_Intelligence_Fragment(this);
            var bundle = Intent.Extras;

            if (bundle != null)
            {
                fragment.Arguments = bundle;
                ReplaceFragment(fragment, "Download_Destination_Intelligence_Fragment");
            }
            else
            {
                Finish();
            }

        }

        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frame_container, fragment);
            transaction.Commit();
        }
    }
}
