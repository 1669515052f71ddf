/*
 * Shows the plan disclosure page. It sets a close icon and a localized title on the action bar,
 * puts a PlanDisclosureWebViewFragment into the content container, and finishes when the home
 * button is pressed.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Views.InputMethods;
using CrossCarrier.Localizations;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    [Android.App.Activity(Label = "PlanDisclosureWebViewActivity")]
    public class PlanDisclosureWebViewActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            //set action bar information
            this.SupportActionBar.SetHomeButtonEnabled(true);
            // Width and height of 0 are passed with scale-to-fit. Unlike the basic web view
            // screen, no tint or forced size is applied to the icon.
            var xmlSVG = XamSvg.SvgFactory.GetDrawable(this.Resources, XamSvg.Resource.Raw.close_x, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.SCALE_TO_FIT);
            this.SupportActionBar.SetHomeAsUpIndicator(xmlSVG);
            this.SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_PlanDisclosure"));
            // The fragment is handed this activity directly. If the system later recreates the
            // fragment through its empty constructor, the fragment recovers the activity in its
            // own OnCreate.
            PlanDisclosureWebViewFragment planDisclosureWebViewFragment = new PlanDisclosureWebViewFragment(this);

            this.ReplaceFragment(planDisclosureWebViewFragment, "PlanDisclosureWebViewFragment");
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            // Replaces without a back-stack entry, so Back exits the activity.
            transaction.Replace(Resource.Id.ContentView, fragment, tag);

            transaction.Commit();
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    this.Finish();
                    return base.OnOptionsItemSelected(item);
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
