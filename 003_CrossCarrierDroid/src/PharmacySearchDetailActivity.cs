/*
 * Opens the detail screen for one pharmacy. It reads the item id and type from the launching
 * intent and passes them to the detail fragment as arguments under the keys "pharmacyId" and
 * "pharmacyType". On Back it writes the search preferences with both flags false, as
 * PharmacyFilterActivity does.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using System;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity =typeof(FindCareActivity))]
    public class PharmacySearchDetailActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //Explicit Intent
            var intent = Intent;
            // The id is null and the type is 0 when the launching intent lacks these extras.
            var pharmacyId = intent.GetStringExtra("selectedItemId");
            var pharmacyType = intent.GetIntExtra("selectedItemType", 0);
            var pharmacySearchDetailFragment = new PharmacySearchDetailFragment();

            Bundle bundle = new Bundle();
            bundle.PutString("pharmacyId", pharmacyId);
            bundle.PutInt("pharmacyType", pharmacyType);

            pharmacySearchDetailFragment.Arguments = bundle;

            FragmentManager.BeginTransaction()
                .Replace(Resource.Id.ContentFrame, pharmacySearchDetailFragment)
                .Commit();
        }

        public override void OnBackPressed()
        {
            SharedPreferencesUtil.SaveSearchPreferences(this, false, false);
            base.OnBackPressed();
        }

    }
}
