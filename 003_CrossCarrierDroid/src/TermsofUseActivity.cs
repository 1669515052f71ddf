/*
 * Hosts the web-based screens in a portrait activity whose toolbar up arrow finishes it. OnCreate
 * needs a non-empty GlobalMeWebViewURL extra and shows a TermsofUseFragment for it; without one it
 * finishes at once. It handles session timeout and session-end errors for the estimate fragments,
 * and offers helpers for fragment replacement, dialing and external links. The back key goes to
 * the current ECC_AbstractFragment instead of the default behavior. On destroy it clears the
 * static web view manager's WebView and drops that manager.
 */
using System;
using System.Collections.Generic;
using Android.App;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json;
using System.Net;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.Content;
using Android.Views.InputMethods;
using Android.Content.Res;
using CrossCarrier.Model;
using XamSvg;
using System.Drawing;
using Android.Support.V4.Graphics.Drawable;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Terms of use activity.
    /// Base Activity action barActivity
    /// </summary>
    [Activity(ParentActivity = typeof(MainActivity), ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class TermsofUseActivity : BaseActivityActionBarActivity
    {
        /// <summary>
        /// URL for the first fragment, taken from the GlobalMeWebViewURL intent extra.
        /// </summary>
        private string mUrl;
        /// <summary>
        /// Session-end alert; AlertOKButtonPressed dismisses it.
        /// </summary>
        AlertDialog errorDialog;
        public WebView mWebview { get; set; }
        public Android.App.Fragment currentFragment { get; set; }
        public Dictionary<string, List<FilterOption>> allSearchOptions { get; set; }
        public List<Dependent> memberList { get; set; }
        public int selectedMember { get; set; }
        public Treatments selectedTreatment { get; set; }
        public string selectedCarePath { get; set; }

        /// <param name="savedInstanceState">Saved instance state.</param>
        /// Initializing  view
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // Renders the SVG arrow at 60 by 60 and tints it white with SrcAtop so only the drawn
            // pixels change color. It then forces a 40 by 40 display size.
            SvgBitmapDrawable drawable = SvgFactory.GetDrawable(Resources, Resource.Raw.toolbar_arrow_svg, 60, 60);
            drawable.SetColorFilter(Android.Graphics.Color.White, Android.Graphics.PorterDuff.Mode.SrcAtop);
            drawable.ForcedSize = new Size(40, 40);


            SupportActionBar.SetHomeAsUpIndicator(drawable);
            

            mUrl = Intent.GetStringExtra("GlobalMeWebViewURL");
            SetToolbarTitleAndContentDescription(Intent.GetStringExtra("WebViewTitle"));
            
            // A null or empty URL finishes the activity immediately without showing a fragment.
            if (mUrl != null && mUrl.Length > 0)
            {
                TermsofUseFragment termsOfUseFragment = new TermsofUseFragment();
                termsOfUseFragment.mWebViewUrl = mUrl;
                termsOfUseFragment.mTitle = Intent.GetStringExtra("WebViewTitle");
                ReplaceFragment(termsOfUseFragment, "TermsOfUseFragment", true);

            }
            else
            {
                Finish();
            }


        }

        /// <summary>
        /// Handles the time out complete notification.
        /// </summary>
        public void handleTimeOutCompleteNotification()
        {
            // Order: clear session data, open the login screen, then stop the session service.
            SessionUtils.LogoutCleanup(this);
            SessionUtils.OpenLoginScreenAfterLogout(this);
            SessionUtils.StopSessionService(this);
        }

        public void handleSessionEndErrorNotification()
        {
            // Only the OK button has a handler, which closes the alert and finishes the activity;
            // the negative label is empty and has no callback.
            var alertBuilder = AlertUtils.ShowAlert(this, "Service Error", "Please try again later", "OK", AlertOKButtonPressed, "" , null);
            alertBuilder.Create();
            errorDialog = alertBuilder.Show();
        }

        public void AlertOKButtonPressed() 
        {
            // errorDialog is set when the alert is shown, so this relies on
            // handleSessionEndErrorNotification having run first.
            errorDialog.Dismiss();
            Finish();
        }


        /// <summary>
        /// Gets the current fragment.
        /// </summary>
        /// <returns>The current fragment.</returns>
        public Android.Support.V4.App.Fragment getCurrentFragment()
        {
            // Returns the support fragment currently in fragment_container, or null if there is
            // none.
            return SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
        }

        /// <summary>
        /// Gets the logout response.
        /// </summary>
        /// <returns>The logout response.</returns>
        public string getLogoutResponse()
        {
                return "";
        }

        /// <summary>
        /// Determines whether this instance is network connection available.
        /// </summary>
        /// <returns><c>true</c> if this instance is network connection available; otherwise, <c>false</c>.</returns>
        public bool isNetworkConnectionAvailable()
        {
            return true;
        }

        /// <summary>
        /// Raises the options item selected event.
        /// </summary>
        /// <returns>The options item selected.</returns>
        /// <param name="item">Menu item.</param>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow finishes the activity, and the base handler still runs afterwards.
                case Android.Resource.Id.Home:
                    this.Finish();
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        public void OpenDialer(string url)
        {
            try
            {
                // Decodes percent-escapes first, for example %2B becomes +, so the dialer gets the
                // plain number. Any failure, including having no dialer app, is caught and
                // ignored.
                var decoded = WebUtility.UrlDecode(url);
                var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse(decoded));
                this.StartActivity(intent);
            }
            catch (Exception ex)
            {
                // Nothing special
            }
        }

        public void OpenExternalBrowser(string url)
        {
            try
            {
                // Failures to parse the URL or start a viewer are caught and ignored.
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                this.StartActivity(intent);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Replaces whatever is in fragment_container and tags the new fragment.
        /// CommitAllowingStateLoss lets this run after state is saved without throwing, though the
        /// change can then be lost if the activity is restored.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag, bool addToBackstack)
        {
            Android.Support.V4.App.FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_container, fragment, tag);

            if (addToBackstack)
            {
                transaction.AddToBackStack(tag);
            }
            transaction.CommitAllowingStateLoss();
        }

        public override void OnBackPressed()
        {
            // Back is handed entirely to the current fragment's handleBackButton, and
            // base.OnBackPressed is never called, so nothing is popped here. If the container
            // holds no ECC_AbstractFragment, the cast or call throws, the exception is swallowed
            // and back has no effect.
            try
            {
                ((ECC_AbstractFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container)).handleBackButton();
            }
            catch (Exception ex)
            {

            }

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Clears the manager WebView's cache (disk files included), history and form data,
            // then nulls the static reference.
            if(Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr != null)
            {
                Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr.webView.ClearCache(true);
                Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr.webView.ClearHistory();
                Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr.webView.ClearFormData();
                Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr = null;
            }
            
        }
    }
}
