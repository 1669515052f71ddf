/*
 * Hosts the screen for editing a card's address. It reads the selected card's position from the
 * launching intent into CardIndex, then puts an EditAddressFragment into the frame container,
 * passing itself to the fragment.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Content;
using CrossCarrier.Localizations;
using CrossCarrier.DataHolder;
using Android.Runtime;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.EditAddressActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditAddressActivity : BaseActivityActionBarActivity
    {
        public int CardIndex { get; set; } = -1;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The value is -1 when the launching intent carries no Position extra.
            CardIndex = Intent.GetIntExtra("Position", -1);
            ReplaceFragment(new EditAddressFragment(this));
        }

        public void ReplaceFragment(Fragment fragment)
        {
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frameContainer, fragment);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            // Back closes the whole activity with Finish instead of running the default back
            // handling.
            this.Finish();
        }
    }
}
