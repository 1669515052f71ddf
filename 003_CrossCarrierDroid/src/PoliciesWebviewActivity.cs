/*
 * Shows a policy page in a webview fragment chosen from the intent extras and the shared
 * configuration. OnCreate checks the TermsofUse, PlanDisclosure and Disclaimer extras and the user
 * type in a fixed order. Every branch places a PoliciesGlobalWebViewFragment, hides the action bar
 * and the color bar under it, and records a label in type. Back first steps through the history of
 * mWebview, which a hosted fragment assigns, and finishes the activity when there is nothing to go
 * back to.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content.Res;
using Android.Content;

using System;
using System.Runtime.CompilerServices;

using CrossCarrier.Localizations;
using CrossCarrier.Services;
using DialogFragment = Android.Support.V4.App.DialogFragment;

using ZXing.Mobile;
using CrossCarrier.Model.Configuration;

using Android.Support.V4.App;
using CrossCarrier.Droid.IHR;

using Fragment = Android.Support.V4.App.Fragment;
using ManageFragment = Android.Support.V4.App.FragmentManager; 
using CrossCarrier.Droid;
using static Android.Webkit.WebView;
namespace CrossCarrier.Droid
{
    [Activity(Label = "PoliciesWebviewActivity")]
    public class PoliciesWebviewActivity : BaseActivityActionBarActivity
    {
        public View colorBarUnderActionBarview;

        /// <summary>
        /// Assigned by a hosted fragment; while it is null, OnBackPressed simply finishes.
        /// </summary>
        public WebView mWebview
        {
            set;
            get;
        }

        /// <summary>
        /// Label for the page chosen in OnCreate, such as "Terms of Use" or "nonGlobal".
        /// </summary>
        public string type
        {
            set;
            get;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            

            base.OnCreate(savedInstanceState);

            // Missing extras become "Not Available", so the Equals calls below never run on null
            // and a missing extra matches no branch.
            var termsOfUse = (string)this.Intent.GetStringExtra("TermsofUse") ?? "Not Available";
            var disclaimer = (string)this.Intent.GetStringExtra("Disclaimer") ?? "Not Available";
            var planDisclosure = (string)this.Intent.GetStringExtra("PlanDisclosure") ?? "Not Available";


            // Branch order matters. The terms extras win over everything, plan disclosure needs
            // both IsDORDEDEXWest and the extra, and the disclaimer extra is reached only when the
            // user is neither standard nor global. Example: a standard user launched with
            // Disclaimer set to "disclaimer" lands in the standard branch.
            if (termsOfUse != null && termsOfUse.Equals("terms"))
            {
                PoliciesGlobalWebViewFragment termsOfUseSettingsFragment = new PoliciesGlobalWebViewFragment(this);
                ReplaceFragment(termsOfUseSettingsFragment, "PoliciesWebSettingsFragment");
                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone; 
                SupportActionBar.Hide();
                type = "Terms of Use";
            }
            else if (termsOfUse != null && termsOfUse.Equals("global_terms"))
            {
                PoliciesGlobalWebViewFragment termsOfUseSettingsFragment = new PoliciesGlobalWebViewFragment(this);
                ReplaceFragment(termsOfUseSettingsFragment, "PoliciesWebSettingsFragment");
                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone; 
                SupportActionBar.Hide();
                type = "Global Terms of Use";
            }
            else if (Configuration.SharedConfiguration.IsDORDEDEXWest() && planDisclosure.Equals("plandisclosure"))
            {
                PoliciesGlobalWebViewFragment globalUserPlanDisclosureFragment = new PoliciesGlobalWebViewFragment(this);
                ReplaceFragment(globalUserPlanDisclosureFragment, "PoliciesWebSettingsFragment");
                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone;
                SupportActionBar.Hide();
                type = "PlanDisclosure";
            }
            else if (Configuration.SharedConfiguration.IsStandardUser())
            {
                SupportActionBar.Hide();
                var title = this.Intent.GetStringExtra("WebViewTitle");
                // This local shadows the type property, which is why the branch writes this.type.
                var type = this.Intent.GetStringExtra("WebViewType");

                var PoliciesWebviewFragment = new PoliciesGlobalWebViewFragment(this);

                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone;
                
                ReplaceFragment(PoliciesWebviewFragment, "PoliciesWebviewFragment");
                this.type = "nonGlobal";
            }
            else if (Configuration.SharedConfiguration.IsGlobalUser())
            {
                PoliciesGlobalWebViewFragment PoliciesGlobalWebViewFragment = new PoliciesGlobalWebViewFragment(this);
                ReplaceFragment(PoliciesGlobalWebViewFragment, "PoliciesWebSettingsFragment");
                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone;
                SupportActionBar.Hide();
                this.type = "global";
            }
            else if (disclaimer.Equals("disclaimer"))
            {
                PoliciesGlobalWebViewFragment disclaimerFragment = new PoliciesGlobalWebViewFragment(this);
                ReplaceFragment(disclaimerFragment, "PoliciesWebSettingsFragment");
                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone;
                SupportActionBar.Hide();
                this.type = "Disclaimer";
            }
            else
            {
                PoliciesGlobalWebViewFragment termsOfUseSettingsFragment = new PoliciesGlobalWebViewFragment(this);
                ReplaceFragment(termsOfUseSettingsFragment, "PoliciesWebSettingsFragment");
                colorBarUnderActionBarview = FindViewById(Resource.Id.actionBarColorBar);
                colorBarUnderActionBarview.Visibility = ViewStates.Gone; 
                SupportActionBar.Hide();
                this.type = "nonGlobal";
            }
        }

        /// <summary>
        /// The fragment is not added to the back stack, so back never pops it; OnBackPressed
        /// handles back through the webview history instead.
        /// </summary>
        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.webviewSettingsFragmentContainer, fragment, tag);
            transaction.Commit();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Item 16908332 finishes the activity, and the base handler still runs for every item.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case 16908332:
                    this.Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Each back press moves one page back in mWebview until its history runs out, and then
        /// finishes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (mWebview != null && mWebview.CanGoBack())
            {
                mWebview.GoBack();
            }
            else
            {
                this.Finish();
            }
        }
    }
}
