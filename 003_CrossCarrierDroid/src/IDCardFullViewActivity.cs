/*
 * Shows one ID card full screen in landscape. It reads the card item string and position from the
 * intent extras and hands them to IDCardFullViewFragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace CrossCarrier.Droid
{
    [Activity]
    public class IDCardFullViewActivity : BaseActivityNoActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            RequestedOrientation = ScreenOrientation.Landscape;

            string item = Intent.GetStringExtra("IdCardItem");
            // The position defaults to 0 when the extra is missing.
            int position = Intent.GetIntExtra("IdCardPosition", 0);

            var idCardFullViewFragment = IDCardFullViewFragment.NewInstance(item, position);

            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragmentContainer, idCardFullViewFragment);
            transaction.Commit();
        }
    }
}
