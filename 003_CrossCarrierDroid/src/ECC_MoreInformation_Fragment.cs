/*
 * Shows a more-information screen for a care path by hosting the shared estimate WebView inside
 * this fragment's layout and passing its callbacks on to the hosting activity. OnCreateView gets
 * the singleton WebView manager and points its delegate at the fragment currently in the fragment
 * container. It then detaches the WebView from any earlier parent and adds it here. Page errors
 * appear as a dialog carrying the message, and session-end and timeout notifications go to the
 * activity. On back, the screen either asks the page to run makeChange or swaps in the
 * personal-estimate fragment, depending on an argument flag.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using CrossCarrier.Model;



namespace CrossCarrier.Droid
{
    public class ECC_MoreInformation_Fragment : ECC_AbstractFragment,EstimateCareCostDelegates
    {

        private Android.App.Activity mFragmentActivity;
        private TextView carePathNames;
        private TextView completecarePathName ;
        RelativeLayout completecarePathNameLay;
        private String carePathName,carePathCode;
        TermsofUseActivity termsofUseActivity;
        private LinearLayout fragmentContainer;
        private Estimate_Care_Cost_WebView_Utils mWebviewClient;
        private WebView webView;
        /// <summary>
        /// Read from the argument bundle. It stays false when no arguments are supplied, and then
        /// back navigation replaces this fragment instead of calling into the page.
        /// </summary>
        private Boolean comingFromDetailsPage;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                                      Bundle savedInstanceState)
        {

            View rootView = inflater.Inflate(Resource.Layout.ecc_disclose_information, null);

            fragmentContainer = (LinearLayout)rootView.FindViewById(Resource.Id.lnrWebViewLayout);
            carePathNames = (TextView)rootView.FindViewById(Resource.Id.carePathNames);
            completecarePathNameLay = (RelativeLayout)rootView.FindViewById(Resource.Id.rlCarePathName);
            completecarePathName = (TextView)rootView.FindViewById(Resource.Id.completecarePathName);
            fragmentContainer = (LinearLayout)rootView.FindViewById(Resource.Id.lnrWebViewLayout);
            // The hosting activity must be a TermsofUseActivity; any other activity makes this
            // cast throw InvalidCastException.
            termsofUseActivity = (TermsofUseActivity)Activity;
            mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(Activity));
            carePathNames.Text = carePathName;
            completecarePathName.Text = carePathName;
            // Rebinds the manager's delegate to the fragment that the manager finds in
            // fragment_container, so the WebView's hcce callbacks reach that fragment.
            mWebviewClient.setCurrentContext(termsofUseActivity);
            webView = mWebviewClient.webView;
            // A view can have only one parent, and the shared WebView may still sit in the
            // previous fragment's layout. Without removing it first, AddView would throw
            // IllegalStateException.
            if(webView.Parent != null)
            ((ViewGroup)webView.Parent).RemoveView(webView);
            fragmentContainer.AddView(webView);
            if(Arguments != null)
            comingFromDetailsPage = Arguments.GetBoolean("comingFromDetailsPage");
            return rootView;
        }


    

        public void handleWebViewFailureLoading(string error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        public void hcceErrorReceived(string error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            string element = notificationData.getElement();
            // Matching uses Contains, so any element text that includes one of these markers
            // triggers the handler. An element matching neither marker is ignored.
            if (element.Contains("SESSION_END_ERROR"))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (element.Contains("TIMEOUT_COMPLETE"))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }

        }

        public override void handleBackButton()
        {
            if(comingFromDetailsPage)
            {
                webView.LoadUrl("javascript:makeChange()");
            }
            else{
            // The WebView is detached before the replacement so the next fragment can add the same
            // shared instance to its own layout.
            fragmentContainer.RemoveView(webView);
                FragmentTransaction transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
            Fragment fragment = new ECC_PersonalEstiamte_Fragment();
            transaction.Replace(Resource.Id.fragment_container, fragment);
            transaction.Commit();
            }
        }

        public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {

            String viewname = data["viewid"];
            String treatment = data["dynamicPageTitle"];
            if (viewname != null && string.Equals(viewname, "carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                string isPersonalized = data["personalized"];
            }



        }

    }
}
