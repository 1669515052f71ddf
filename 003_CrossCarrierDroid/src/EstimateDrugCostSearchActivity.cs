/*
 * Hosts the drug cost search fragment as its own screen with MainActivity as parent, and hides the
 * soft keyboard on start. SingleTop reuses an instance already on top instead of creating another.
 */
using CrossCarrier.DataHolder;
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(MainActivity), LaunchMode = LaunchMode.SingleTop)]
    public class EstimateDrugCostSearchActivity : BaseActivityActionBarActivity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if(Window != null) Window.SetSoftInputMode(Android.Views.SoftInput.StateHidden);

            ReplaceFragment(new EstimateDrugCostSearchFragment(), "EstimateDrugCostSearchFragment");
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        /// <summary>
        /// No back stack is used, so the replace discards any previous fragment.
        /// </summary>
        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var trans = FragmentManager.BeginTransaction();
            trans.Replace(Resource.Id.fragmentContainer, fragment, tag);
            trans.Commit();
        }
    }
}
