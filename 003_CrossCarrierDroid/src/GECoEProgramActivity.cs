/*
 * Shows GECoEProgramFragment in a portrait-only activity declared with an explicit Android
 * component name. It uses the framework FragmentManager, not the support one. Both the back button
 * and the action bar's home button simply finish the activity.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "GE SDCoE", Name = "com.dorvoza.mobile.health4me.GESpecDrugCenterOfExcellencePrg")]
    public class GECoEProgramActivity:BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            var fragment = new GECoEProgramFragment();
            ReplaceFragment(fragment);
        }

        public void ReplaceFragment(Fragment fragment)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.container, fragment);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            // Finishes directly instead of calling the base back handling.
            Finish();
        }
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Home is routed through OnBackPressed, which finishes the activity; the base
                    // handler still runs afterwards.
                    OnBackPressed();
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
