/*
 * Hosts the results screen. It reads the imprint text and the color and shape ids from the
 * launching intent and stores them in the new PillResultsFragment's public fields. It then places
 * that fragment in the container, and back finishes the activity rather than popping fragments.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.PillResultsActivity", Label = "Pill Identifier", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PillResultsActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var ImprintText = Intent.GetStringExtra("ImprintText");
            var ColorID = Intent.GetStringExtra("ColorID");
            var ShapeID = Intent.GetStringExtra("ShapeID");

            var pillResultFragment = new PillResultsFragment();
            // The fields are set before the transaction is committed, so they are already in place
            // when the fragment's OnStart runs the search.
            pillResultFragment.mImprintText = ImprintText;
            pillResultFragment.mColorId = ColorID;
            pillResultFragment.mShapeId = ShapeID;

            ReplaceFragment(pillResultFragment);
        }

        public void ReplaceFragment(Android.App.Fragment fragment)
        {
            var transaction = this.FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.container, fragment);
            transaction.Commit();
        }

        public override void OnBackPressed()
        {
            Finish();
        }
    }
}
