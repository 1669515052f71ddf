/*
 * Hosts the pill search screen. On creation it places a new PillIdentifierFragment into the
 * layout's container view. Pressing back finishes the activity instead of popping fragment
 * history. The screen is locked to portrait and opens with the soft keyboard hidden.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Android.Graphics;
namespace CrossCarrier.Droid
{
    [Activity(Name = "com.dorvoza.mobile.health4me.PillIdentifierActivity", Label = "Pill Identifier", WindowSoftInputMode = SoftInput.StateHidden, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PillIdentifierActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var pillIdentifierFragment = new PillIdentifierFragment();

            ReplaceFragment(pillIdentifierFragment);
        }

        /// <summary>
        /// Swaps whatever is in the container for the given fragment. The transaction is not added
        /// to the back stack, so back has nothing to pop.
        /// </summary>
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
