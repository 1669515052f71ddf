/*
 * Hosts the drug cost details fragment and forwards permission and activity results to it. It
 * finds the fragment by the tag used when the fragment was added in OnCreate.
 */
using CrossCarrier.DataHolder;
using System;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(EstimateDrugCostSearchActivity), LaunchMode = LaunchMode.SingleTop)]
    public class EstimateDrugCostDetailsActivity : BaseActivityActionBarActivity
    {
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ReplaceFragment(new EstimateDrugCostDetailsFragment(), "EstimateDrugCostDetailsFragment");
        }

        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var trans = FragmentManager.BeginTransaction();
            trans.Replace(Resource.Id.fragmentContainer, fragment, tag);
            trans.Commit();
        }

        /// <summary>
        /// The tag must match the one used in OnCreate. If no fragment carries it,
        /// FindFragmentByTag returns null and this call throws.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            FragmentManager.FindFragmentByTag("EstimateDrugCostDetailsFragment").OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Same tag lookup as above, here for results of activities started from the fragment.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            FragmentManager.FindFragmentByTag("EstimateDrugCostDetailsFragment").OnActivityResult(requestCode, resultCode, data);
        }
    }
}
