/*
 * Shows the detail of one reimbursement. It reads the JSON text from the launching intent's
 * "reimbursement" extra and deserializes it with Json.NET. It then gives the result to a new
 * ClaimsReimbursementDetailFragment and swaps that fragment into the container view. The
 * fragment's Reimbursement is set before ReplaceFragment, because the fragment reads it as soon as
 * its view is created.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    [Activity(ParentActivity = typeof(ClaimsReimbursementActivity), ConfigurationChanges = Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ClaimsReimbursementDetailActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetToolbarTitleAndContentDescription(Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailTitle"));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            var fragment = new ClaimsReimbursementDetailFragment();
            string reimbursementString = this.Intent.GetStringExtra("reimbursement");
            fragment.Reimbursement = JsonConvert.DeserializeObject<Model.Claims.Reimbursement>(reimbursementString);
            ReplaceFragment(fragment);
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            // Replace removes whatever fragment currently sits in Resource.Id.container and adds
            // the given one. Commit schedules the transaction rather than running it immediately.
            SupportFragmentManager.BeginTransaction()
            .Replace(Resource.Id.container, fragment)
            .Commit();
        }
    }
}
