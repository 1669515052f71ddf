/*
 * Shows IHRFilterFragment and hands it the Bundle stored under the intent extra "args" as its
 * arguments. The fragment reads its filter keys and values from that Bundle.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Content;


namespace CrossCarrier.Droid.IHR
{
    [Activity(ParentActivity = typeof(HealthRecordInformationActivity),
               LaunchMode = LaunchMode.SingleTop)]
    public class IHRFilterActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var fragment = new IHRFilterFragment();
            fragment.Arguments = Intent.GetBundleExtra("args");
            ReplaceFragment(fragment);
        }

        public void ReplaceFragment(Fragment fragment)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_container, fragment);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Reports Canceled and passes back the intent this activity was started with, so no
            // "result" extra is added.
            SetResult(Result.Canceled, Intent);
            Finish();
        }
    }
}
