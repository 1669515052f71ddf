/*
 * Loads the saved pharmacy search filter flags into public properties and shows the filter
 * fragment. allSelected is derived from the three individual flags at creation. Leaving with Back
 * writes the search preferences with both flags false before normal back handling runs.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(FindCareActivity))]
    public class PharmacyFilterActivity : BaseActivityActionBarActivity
    {
        public bool inNetworkSelected { get; set; }
        public bool ninetyDayRetailSelected { get; set; }
        public bool twentyFourHourPharmacySelected { get; set; }

        public bool allSelected { get; set; }

        public bool updateDataWithNewLocation { get; set; }
        public bool getNewData { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The list needs at least three entries in a fixed order: index 0 is in-network, 1 is
            // 24-hour and 2 is 90-day retail. This differs from the property declaration order,
            // and a shorter list throws on indexing.
            List<bool> temp = SharedPreferencesUtil.GetPharmacySearchFilterPreferences(this);

            inNetworkSelected = temp[0];
            twentyFourHourPharmacySelected = temp[1];
            ninetyDayRetailSelected = temp[2];

            // For example, saved flags true, true, false give allSelected false; only three true
            // flags give true.
            if (inNetworkSelected && twentyFourHourPharmacySelected && ninetyDayRetailSelected)
            {
                allSelected = true;
            }
            else
            {
                allSelected = false;
            }

            ReplaceFragment(new PharmacyFliterFragment(), "PharmacyFliterFragment");
        }

        public void ReplaceFragment(Android.App.Fragment fragment, string tag)
        {
            var fragmentTx = FragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.ContentFrame, fragment, tag);
            // No back-stack entry is added, so Back leaves the activity instead of emptying the
            // frame.
            fragmentTx.Commit();
        }

        public override void OnBackPressed()
        {
            SharedPreferencesUtil.SaveSearchPreferences(this, false, false);
            base.OnBackPressed();
        }
    }
}
