/*
 * Hosts the final drug cost estimate fragment through the support fragment manager. It controls
 * Back so that a lower-cost option view inside that fragment can be dismissed before the activity
 * closes. OnCreate keeps the fragment in finalDrugCostFrg, which OnBackPressed calls.
 * isLoweCostOptShown is set from outside this class and decides whether Back goes to the fragment
 * or finishes the activity. Permission and activity results are forwarded to the fragment by tag.
 */
using System;
using CrossCarrier.Model;
using CrossCarrier.DataHolder;
using Newtonsoft.Json;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Format = CrossCarrier.Utilities.Format;
using SL = CrossCarrier.Localizations.Localization;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.Locations;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V4.App;
using SV4 = Android.Support.V4.App;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(EstimateDrugCostDetailsActivity), LaunchMode = LaunchMode.SingleTop)]
    public class EstimateDrugCostFinalActivity : BaseActivityActionBarActivity, BackStackChangedListener
    {
        public static bool isLowerCostOptionShown;
        public bool isLoweCostOptShown { get; set; }
        public EstimateDrugCostFinalEstimaterFragment finalDrugCostFrg;
        SV4.FragmentTransaction fragmentTx;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            finalDrugCostFrg = new EstimateDrugCostFinalEstimaterFragment();

            ReplaceFragment(finalDrugCostFrg, "EstimateDrugCostFinalEstimaterFragment");
        }

        /// <summary>
        /// Adds each replace to the back stack under its tag, so after OnCreate the stack holds one
        /// entry.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            fragmentTx = SupportFragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.fragmentContainer, fragment, tag);
            fragmentTx.AddToBackStack(tag);
            fragmentTx.Commit();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            SupportFragmentManager.FindFragmentByTag("EstimateDrugCostFinalEstimaterFragment").OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // The support fragment's method takes an int result code, hence the cast.
            SupportFragmentManager.FindFragmentByTag("EstimateDrugCostFinalEstimaterFragment").OnActivityResult(requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// With more than one entry, Back pops the top fragment. With exactly one entry, Back
        /// either goes to the fragment (when the lower-cost option is shown) or finishes the
        /// activity, rather than popping the last fragment and leaving the container empty.
        /// </summary>
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                if (isLoweCostOptShown)
                {
                    finalDrugCostFrg.BackKeyListener(isLoweCostOptShown);
                } else
                {
                    this.Finish();
                }
            }
            else
            {
                SupportFragmentManager.PopBackStack();
                return;
            }
        }

        /// <summary>
        /// Finishes the activity only when isLoweCostOptShown is false; otherwise it does nothing.
        /// </summary>
        public void BackKeyListener(bool flag)
        {
            if(isLoweCostOptShown == false)
            {
                this.Finish();
            }
        }


    }
}
