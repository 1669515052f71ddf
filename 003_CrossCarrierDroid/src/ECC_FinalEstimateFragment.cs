/*
 * Shows the final cost estimate in a web view and turns button presses and page callbacks into
 * navigation. The WebView comes from an Estimate_Care_Cost_WebView_Utils manager. OnCreateView
 * detaches it from any previous parent and adds it to this fragment's container, and each
 * navigation path removes it again so the next fragment can attach it. Buttons either run
 * JavaScript functions in the page or replace this fragment. The page reports back through the
 * EstimateCareCostDelegates callbacks: notifications open the dialer, a maps app or a store link,
 * and view-ready events pick the next fragment by viewid. carePathName arrives in the fragment
 * arguments and is passed on to the saved-estimate screen.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using System.Collections.Generic;
 
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Ec c_ final estimate fragment.
    /// extending from Abstract fragment class and implementing Estimate Care Cost  delegates
    /// </summary>
    public class ECC_FinalEstimateFragment : ECC_AbstractFragment , EstimateCareCostDelegates
    {
        /// <summary>
        /// The fragment container.
        /// Used to load the html coming from api
        /// </summary>
        LinearLayout fragmentContainer;
        /// <summary>
        /// The m web view client.
        /// HCCEWebViewClient
        /// </summary>
        Estimate_Care_Cost_WebView_Utils mWebviewClient;
        /// <summary>
        /// The web view.
        /// </summary>
        WebView webView;
        /// <summary>
        /// Hosting activity, cast from Activity in OnCreateView; used for button branding, session
        /// handling, error dialogs and finishing the flow.
        /// </summary>
        TermsofUseActivity termsofUseActivity;
      
        Bundle args;
        Button bMainMenu, bStartNewEstimate, bSaveThisEstimate;
        /// <summary>
        /// Care path title from the fragment arguments. It stays null when there are no arguments
        /// or no such key, and it is passed unchanged to ECC_SavedEstimateFragment.
        /// </summary>
        string carePathName;
        /// <summary>
        /// Last alert shown for an address no app can open; kept so dismiss and OnDestroy can close
        /// it.
        /// </summary>
        AlertDialog dialog;

        /// <param name="savedInstanceState">Saved instance state.</param>
        /// Called when an instance of the fragment is being created
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Arguments is null when the fragment was created without a Bundle, and carePathName
            // then stays null.
            args = Arguments;
            if (args != null)
            {
                carePathName = args.GetString("carePathName");
            }
            
            // Set before base.OnCreate so the fragment takes part in options-menu callbacks.
            HasOptionsMenu = true;
            base.OnCreate(savedInstanceState);

            // Records an analytics page state each time the fragment is created, re-creation
            // included.
            Analytics.TrackState("dordedex:health4me:search:estimated health cost", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:search:estimated health cost"));
        }

        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        /// Called to have the fragment instantiate its user interface view
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with a null root, so the layout's root layout parameters are not applied
            // here; the framework attaches the returned view.
            View view = inflater.Inflate(Resource.Layout.estimatecarecost_finalestimate, null);
            bStartNewEstimate = (Button)view.FindViewById(Resource.Id.btn_start_new_estimate);
            bStartNewEstimate.Click += bStartNewEstimateClicked;

            bMainMenu = (Button)view.FindViewById(Resource.Id.btn_main_menu);
            bMainMenu.Click += bMainMenuClicked;

            bSaveThisEstimate = (Button)view.FindViewById(Resource.Id.btn_save_this_estimate);
            bSaveThisEstimate.Click += bSaveThisEstimateClicked;

            // The cast throws InvalidCastException if the host is any other activity type, so this
            // fragment only works inside TermsofUseActivity.
            termsofUseActivity = (TermsofUseActivity)Activity; ;
            
            BrandManager.SetStandardPositiveButtonDrawable(bStartNewEstimate, termsofUseActivity);
            BrandManager.SetStandardPositiveButtonDrawable(bMainMenu, termsofUseActivity);
            BrandManager.SetStandardPositiveButtonDrawable(bSaveThisEstimate, termsofUseActivity);


            fragmentContainer = (LinearLayout)view.FindViewById(Resource.Id.fragment_container);
            // A new WebView is built on every call and handed to GetInstance; the view actually
            // shown is the one the manager exposes in its webView field, read below.
            mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(Activity));
            // Points the manager at the current activity before its WebView is attached here.
            mWebviewClient.setCurrentContext(termsofUseActivity);

            if (fragmentContainer.ChildCount == 0)

            {
                fragmentContainer.RemoveAllViews();
            }

            webView = mWebviewClient.webView;
            // An Android view can have only one parent. Adding a WebView still attached to the
            // previous screen's container would throw IllegalStateException, so it is detached
            // first.
            if (webView.Parent != null)
            {
                ((ViewGroup)webView.Parent).RemoveView(webView);
            }
            fragmentContainer.AddView(webView);
            return view;
        }

        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e</param>
        /// in case the Start New Estimate button clicked, redirect to Treatments And Condition fragment
        public void bStartNewEstimateClicked(object sender, EventArgs e)
        {
            // Detaches the WebView before the replacement so the next fragment can add it to its
            // own container.
            fragmentContainer.RemoveView(webView);
            // Unlike TermsofUseActivity.ReplaceFragment, this transaction adds nothing to the back
            // stack. It uses Commit, which throws if the activity has already saved its state.
            Android.Support.V4.App.FragmentTransaction transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
            ECC_TreatmentsAndConditionsFragment ecs_treatmentsAndConditionsFragment = new ECC_TreatmentsAndConditionsFragment();
            transaction.Replace(Resource.Id.fragment_container, ecs_treatmentsAndConditionsFragment);
            transaction.Commit();
        }

        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e</param>
        /// in  case  the Main Menu button clicked redirect to home page
        public void bMainMenuClicked(object sender, EventArgs e)
        {
            // Ends the whole hosting activity rather than popping a fragment, returning to the
            // activity beneath it.
            termsofUseActivity.Finish();
        }

        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e</param>
        /// in  case  the Save This Estimate button clicked, saving the care path and redirect to SaveEstimateFragment
        public void bSaveThisEstimateClicked(object sender, EventArgs e)
        {
          
            // Only asks the page to run its save function; any navigation comes later, through
            // hcceViewReady.
            webView.LoadUrl("javascript:saveCarePath()");
        }

        /// <summary>
        /// Dispatches page notifications by element name, compared after trimming and ignoring
        /// case. A null element throws NullReferenceException at the first Trim. Names that match
        /// no branch are ignored, and so is MEMBER_UPDATED.
        /// </summary>
        public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            // Read up front but used only by the phone and address branches. Those index it
            // directly, so a missing key throws KeyNotFoundException.
            Dictionary<string, string> data = notificationData.getData();

            var element = notificationData.getElement();

            if (string.Equals(element.Trim(), "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (string.Equals(element.Trim(), "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }
            else if (string.Equals(element.Trim(), "MAKE_CHANGES_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                // Same JavaScript call as handleBackButton, so this notification and the back key
                // lead to the same page action.
                webView.LoadUrl("javascript:makeChange()");
            }
            else if (string.Equals(element.Trim(), "MEMBER_UPDATED", StringComparison.OrdinalIgnoreCase))
            {
            }
            else if (string.Equals(element.Trim(), "PHONE_NUMBER_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                String number = data["phone"];

                // ActionDial opens the dialer with the number filled in and leaves placing the
                // call to the user.
                var uri = Android.Net.Uri.Parse("tel:"+number);
                var intent = new Intent(Intent.ActionDial, uri);
                StartActivity(intent);
            }
            else if (string.Equals(element.Trim(), "VIRTUALVISIT", StringComparison.OrdinalIgnoreCase))
            {
                var victr = notificationData.getVirtualUrl();
                openplayStore(victr);
            }
            else if (string.Equals(element.Trim(), "ADDRESS_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                var address1 = data["address1"];
                var address2 = data["address2"];
                var city = data["city"];
                var zipcode = data["zipcode"];
                var state = data["state"];

                // Joins the parts with '+' in the order address1, address2, city, state, zipcode.
                // For parts a, b, c, d, e the query is a+b+c+d+e, and an empty address2 gives
                // a++c+d+e.
                var query = address1 + "+" + address2 + "+" + city + "+" + state + "+" + zipcode;
                
                // A geo URI at 0,0 with a q parameter asks a maps app to search for the query
                // rather than show those coordinates.
                var uri = Android.Net.Uri.Parse("geo:0,0?q=" + query);
                var intent = new Intent(Intent.ActionView, uri);
                
                using(PackageManager pm = termsofUseActivity.PackageManager)
                {
                    // Launches only when at least one installed activity can handle the geo
                    // intent; StartActivity with no match would throw ActivityNotFoundException.
                    if ((pm.QueryIntentActivities(intent, 0)).Count() > 0)
                    {

                        StartActivity(intent);
                    }
                    else
                    {
                        var message = "Sorry ,could not process your request";
                        // dismiss is the OK callback, and the shown dialog is stored so OnDestroy
                        // can also close it.
                        var alertBuilder = AlertUtils.ShowAlert(Context, "Info", message, "Ok", dismiss, null, null);
                        alertBuilder.Create();
                        dialog = alertBuilder.Show();
                    }
                }
            }

        }

        /// <summary>
        /// Closes the stored dialog only when one exists and is still showing, so a second call, or
        /// a call with no dialog, does nothing.
        /// </summary>
        public void dismiss()
        {
            if(dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            // Closes any visible alert first so it is not left showing after the fragment is
            // destroyed.
            dismiss();
            dialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Openplays the store.
        /// </summary>
        /// <param name="url">URL.</param>
         string googlePlayUrl = "https://play.google.com/store/apps/details?id=";
        /// <summary>
        /// Opens a store page through ACTION_VIEW. When url contains the marker text, googlePlayUrl
        /// is replaced by url minus its first 20 characters, and the field keeps that value for
        /// later calls. Without the marker, the field's current value is opened unchanged. NewTask
        /// starts the target in its own task.
        /// </summary>
        private void openplayStore(string url)
        {
            if (url.Contains("virtualvisitactionid"))
            {
                googlePlayUrl = (url.Substring(20));
            }

            Intent playstore = new Intent(Intent.ActionView);
            playstore.AddFlags(ActivityFlags.NewTask);
            playstore.SetData(Android.Net.Uri.Parse(googlePlayUrl));
            StartActivity(playstore);

        }


        /// <summary>
        /// Page errors are shown through AlertUtils.DisplayLoadingDialog with the error text as the
        /// message; handleWebViewFailureLoading does the same for load failures.
        /// </summary>
        public void hcceErrorReceived(String error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        /// <summary>
        /// Chooses the next fragment from the page's viewid. savecarepath and savedialog open
        /// ECC_SavedEstimateFragment, carepathhome opens ECC_EstimateDetailFragment, and other
        /// values do nothing. data must contain viewid or the indexer throws; the null checks only
        /// cover a null value.
        /// </summary>
        public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {
            var id = data["viewid"];

            if (id != null && string.Equals(id, "savecarepath", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                ECC_SavedEstimateFragment ecs_SavedEstimateFragment = new ECC_SavedEstimateFragment();
                Bundle args = new Bundle();
                args.PutString("carePathName", carePathName);
                ecs_SavedEstimateFragment.Arguments = args;
                ReplaceFragment(ecs_SavedEstimateFragment, "ECC_SavedEstimateFragment");
               
            }
            else if (id != null && string.Equals(id, "savedialog", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                // Passed on so the save screen knows where to return. ECC_SavedEstimateFragment
                // reads it in OnCreate, and its cancel and back handlers go to the final estimate
                // when it is final.
                var targetPage = data["targetPage"];
                ECC_SavedEstimateFragment ecs_SavedEstimateFragment = new ECC_SavedEstimateFragment();
                Bundle args = new Bundle();
                args.PutString("targetPage", targetPage);
                args.PutString("carePathName", carePathName);
                ecs_SavedEstimateFragment.Arguments = args;
                ReplaceFragment(ecs_SavedEstimateFragment, "ECC_SavedEstimateFragment");
            }
            else if (id != null && string.Equals(id, "carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);

                var personalized = data["personalized"];
                // The page title becomes carePathName for the detail screen, and personalized is
                // passed as the string isPersonalized.
                var dynamicPageTitle = data["dynamicPageTitle"];

                ECC_EstimateDetailFragment ecs_EstimateDetailFragment = new ECC_EstimateDetailFragment();
                Bundle args = new Bundle();
                args.PutString("carePathName", dynamicPageTitle);
                args.PutString("isPersonalized", personalized);
                ecs_EstimateDetailFragment.Arguments = args;
                ReplaceFragment(ecs_EstimateDetailFragment, "ECC_EstimateDetailFragment");
               
            }
        }

        public void handleWebViewFailureLoading(String error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        /// <summary>
        /// TermsofUseActivity.OnBackPressed routes the back key here, so back runs the page's
        /// makeChange function instead of popping a fragment.
        /// </summary>
        public override void handleBackButton()
        {
            webView.LoadUrl("javascript:makeChange()");
        }
    }
}
