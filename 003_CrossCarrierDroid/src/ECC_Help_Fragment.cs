/*
 * Shows the help page of the shared estimate web view under a heading whose text and click action
 * depend on the isFromCarePath argument. OnCreateView attaches the web view from
 * Estimate_Care_Cost_WebView_Utils after detaching it from any old parent. Page callbacks arrive
 * through the EstimateCareCostDelegates methods. Session end and timeout are passed to the
 * activity, and a carepathhome view opens ECC_EstimateDetailFragment. Back, and the heading when
 * isFromCarePath is set, open a new ECC_PersonalEstiamte_Fragment.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class ECC_Help_Fragment : ECC_AbstractFragment, EstimateCareCostDelegates
    {
		private TextView headingText;
		private bool isFromCarePath;
		LinearLayout fragmentContainer;
		Estimate_Care_Cost_WebView_Utils mWebviewClient;
		WebView webView;
        TermsofUseActivity termsofUseActivity;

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

            // Only session end and timeout are acted on, case-insensitively; any other element is
            // ignored.
            if(String.Equals(element, "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
                return;
            }
            if(String.Equals(element, "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
            {
                 termsofUseActivity.handleTimeOutCompleteNotification();
            }
        }                                     

		public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {
            
			String viewid = data["viewid"];

			// The page's dynamicPageTitle and personalized values are passed on as carePathName
			// and isPersonalized; any other viewid leaves this fragment in place, and a missing
			// key throws.
			if (viewid != null && String.Equals(viewid, "carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                String carePathName = data["dynamicPageTitle"];
                String isPersonalized = data["personalized"];

                ECC_EstimateDetailFragment loginFragment = new ECC_EstimateDetailFragment();
                Bundle args = new Bundle();
                args.PutString("carePathName", carePathName);
                args.PutString("isPersonalized", isPersonalized);
                loginFragment.Arguments = args;
             
                ReplaceFragment(loginFragment, "ECC_EstimateDetailFragment");
            }
        }

		public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // isFromCarePath stays false when no arguments were given;
            // ECC_PersonalEstiamte_Fragment sets it to true when it opens help.
            if (Arguments != null)
            {
                isFromCarePath = Arguments.GetBoolean("isFromCarePath", false);
            }
        }

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
			View rootView = inflater.Inflate(Resource.Layout.ecc_fragment_help, null);

			headingText = rootView.FindViewById<TextView>(Resource.Id.txtView_carepath_title);

            fragmentContainer = rootView.FindViewById<LinearLayout>(Resource.Id.content_frame);
            termsofUseActivity = (TermsofUseActivity)(this.Activity);


            if (isFromCarePath)
            {
                headingText.Text = "Select a Care Path";
            }
            else
            {
                headingText.Text = "Personalize Estimate";
            }

			headingText.Click += headingTextClicked;

            mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(base.Activity));

            mWebviewClient.setCurrentContext(termsofUseActivity);
            webView = mWebviewClient.webView;
			// The web view can have only one parent, so it is detached from the previous
			// fragment's container before being added here.
			if (webView.Parent != null)
			{
				((ViewGroup)webView.Parent).RemoveView(webView);
			}

			fragmentContainer.AddView(webView);
            return rootView;
        }

		public void headingTextClicked(object sender, EventArgs e)
        {
            // From a care path, the heading returns to the care path list after detaching the web
            // view; otherwise it runs the page's makeChange in the activity's mWebview.
            if(isFromCarePath)
            {
                fragmentContainer.RemoveView(webView);
                global::Android.Support.V4.App.FragmentTransaction transaction = ((global::Android.Support.V4.App.FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
                ECC_PersonalEstiamte_Fragment estCostFrag = new ECC_PersonalEstiamte_Fragment();
                transaction.Replace(Resource.Id.fragContainer, estCostFrag);
                transaction.Commit();
            }
            else
            {
                termsofUseActivity.mWebview.LoadUrl("javascript:makeChange();");
            }
		}

		public override void handleBackButton()
        {
           
			// Detaching first lets the next fragment attach the same web view to its own
			// container.
			fragmentContainer.RemoveView(webView);
			//set fragment 
			global::Android.Support.V4.App.FragmentTransaction personalEstFragtransaction = ((global::Android.Support.V4.App.FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			ECC_PersonalEstiamte_Fragment personalEstiamate = new ECC_PersonalEstiamte_Fragment();
			personalEstFragtransaction.Replace(Resource.Id.fragContainer, personalEstiamate);
			personalEstFragtransaction.Commit();
        }
    }
}
