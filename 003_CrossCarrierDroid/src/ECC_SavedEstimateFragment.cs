/*
 * Runs the save-estimate step. The manager's WebView is reattached into this fragment's container,
 * and the three buttons call page functions that cancel, save and continue, or save and quit. The
 * page answers through hcceViewReady, whose data sets targetPage and target. Its viewid either
 * moves to the detail or final estimate fragment or, for savedialog, shows an alert chosen by
 * savedResult. The alert buttons call either handlePositiveButton, which asks the page to replace
 * or update a saved estimate, or dismiss, which first carries out the pending target through
 * handleAlertMethods. Notifications handle only session end and timeout, both passed to the
 * activity.
 */
using System;
using Android.App;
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
    /// Ec c_ saved estimate fragment.
    /// extending from Abstract fragment class and implementing Estimate Care Cost delegates
    /// Ec c_ saved estimate fragment.
    /// </summary>
    public class ECC_SavedEstimateFragment : ECC_AbstractFragment, EstimateCareCostDelegates , HCCEAlertDelegate
    {
        Bundle args;
        // Activity which is container for this fragment
        private Activity mFragmentActivity;
        // Layout to show html 
        private RelativeLayout lnrWebViewLayout;
        // Cancel Button which is used to Cancel
        private Button cancelBtn;

        // Save AndContinue Button is used to redirect  to FinalEstimateFragment
        private Button saveAndContinueBtn;

        // Save And Quit Button is used for closing the application
        private Button saveAndQuitBtn;

        /// <summary>
        /// Where cancel and back return to. It is first read from the arguments, then overwritten,
        /// possibly with null, by each hcceViewReady call.
        /// </summary>
        string targetPage;
        /// <summary>
        /// Pending action after a save alert, set only from hcceViewReady data; handleAlertMethods
        /// acts on continue, quit or changemember.
        /// </summary>
        string target;
        /// <summary>
        /// Passed to ECC_FinalEstimateFragment; replaced by dynamicPageTitle, or by null, when the
        /// page reports finalestimate.
        /// </summary>
        string carePathName;

        TermsofUseActivity termsofUseActivity;
        /// <summary>
        /// Current save alert; stored so DismissDialog and OnDestroy can close it.
        /// </summary>
        AlertDialog dialog;

        LinearLayout fragmentContainer;
        /// <summary>
        /// The m webview client.
        /// Webview Client
        /// </summary>
        Estimate_Care_Cost_WebView_Utils mWebviewClient;
        /// <summary>
        /// The web view.
        /// </summary>
        WebView webView;
        /// <summary>
        /// The saved result.
        /// </summary>
        string savedResult;

        /// <param name="savedInstanceState">Saved instance state.</param>
        /// Called when an instance of the fragment is being created
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Null arguments leave targetPage and carePathName null, and cancel and back then fall
            // through to makeChange.
            args = Arguments;
            if (args != null)
            {
                targetPage = args.GetString("targetPage");
                carePathName = args.GetString("carePathName");
            }

            base.OnCreate(savedInstanceState);
        }


        /// <returns>The create view.</returns>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        /// Called to have the fragment instantiate its user interface view
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with a null root, as on the final-estimate screen; the framework attaches
            // the returned view.
            View view = inflater.Inflate(Resource.Layout.estimatecarecost_saveestimate, null);
            cancelBtn = view.FindViewById<Button>(Resource.Id.cancelButton);
            saveAndContinueBtn = view.FindViewById<Button>(Resource.Id.saveAndContinueButton);
            saveAndQuitBtn = view.FindViewById<Button>(Resource.Id.saveAndQuitButton);
            fragmentContainer = (LinearLayout)view.FindViewById(Resource.Id.fragment_container);
            // Throws InvalidCastException unless the host is TermsofUseActivity.
            termsofUseActivity = (TermsofUseActivity)Activity; ;
            // A fresh WebView is passed to GetInstance on each view creation; the one displayed is
            // read from the manager's webView field below.
            mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(Activity));
            mWebviewClient.setCurrentContext(termsofUseActivity);

            if (fragmentContainer.ChildCount == 0)
            {
                fragmentContainer.RemoveAllViews();
            }

            webView = mWebviewClient.webView;
            // Detached from the previous screen's container first, because a view that has a
            // parent cannot be added to another one.
            if (webView.Parent != null)
            {
                ((ViewGroup)webView.Parent).RemoveView(webView);
            }
            fragmentContainer.AddView(webView);

            BrandManager.SetStandardPositiveButtonDrawable(cancelBtn, termsofUseActivity);
            BrandManager.SetStandardPositiveButtonDrawable(saveAndContinueBtn, termsofUseActivity);
            BrandManager.SetStandardPositiveButtonDrawable(saveAndQuitBtn, termsofUseActivity);

            cancelBtn.Click += cancelBtnClicked;
            saveAndContinueBtn.Click += saveAndContinueBtnClicked;
            saveAndQuitBtn.Click += saveAndQuitBtnClicked;
            return view;
        }

        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e</param>
        /// in case of cancel button clicked,redirect to FinalEstimate fragment to see final estimate result
        public void cancelBtnClicked(object sender, EventArgs e)
        {
            // Compared ignoring case. For targetPage final the page is told to show the final
            // estimate; for any other value, null or empty, it runs makeChange. handleBackButton
            // applies the same rule.
            if (!string.IsNullOrEmpty(targetPage) && string.Equals(targetPage, "final", StringComparison.OrdinalIgnoreCase))
            {
                webView.LoadUrl("javascript:goToFinalEstimate()");
            }
            else
            {
                webView.LoadUrl("javascript:makeChange()");

            }

        }

        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e</param>
        ////in case of save and continue button clicked, saving estimate result and then redirect to FinalEstimate fragment
        public void saveAndContinueBtnClicked(object sender, EventArgs e)
        {
            // Only starts the save in the page by calling its function with the literal 'Android';
            // no navigation happens here.
            webView.LoadUrl("javascript:saveCarePathAndContinue('Android')");
        }
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs e</param>
        /// in case of save and quit clicked, saving estimate result and quit from the application
        public void saveAndQuitBtnClicked(object sender, EventArgs e)
        {
            webView.LoadUrl("javascript:saveCarePathAndQuit('Android')");
        }

        /// <summary>
        /// Unlike the final-estimate screen, the element is compared without trimming.
        /// string.Equals accepts null, so a null element matches nothing and is ignored.
        /// </summary>
        public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            var element = notificationData.getElement();

            if (string.Equals(element, "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (string.Equals(element, "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }

        }
        public void hcceErrorReceived(String error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        /// <summary>
        /// Each call overwrites targetPage and target, setting them to null when their keys are
        /// missing, so later cancel, back and alert handling follow the latest page report. viewid
        /// must be present or the indexer throws.
        /// </summary>
        public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {
            var id = data["viewid"];
            targetPage = data.ContainsKey("targetPage") ? data["targetPage"] : null;
            target = data.ContainsKey("target") ? data["target"] : null;
            if(id != null && string.Equals(id, "carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                // dynamicPageTitle, personalized and memberId must all be present; a missing key
                // throws KeyNotFoundException before the WebView is detached.
                var dynamicPageTitle = data["dynamicPageTitle"];
                var personalized = data["personalized"];
                var memberId = data["memberId"];
                
                fragmentContainer.RemoveView(webView);
                ECC_EstimateDetailFragment ecs_EstimateDetailFragment = new ECC_EstimateDetailFragment();
                Bundle args = new Bundle();
                args.PutString("carePathName", dynamicPageTitle);
                args.PutString("isPersonalized", personalized);
                ecs_EstimateDetailFragment.Arguments = args;
                ReplaceFragment(ecs_EstimateDetailFragment, "ECC_EstimateDetailFragment");
               
            }
            else if(id != null && string.Equals(id, "finalestimate", StringComparison.OrdinalIgnoreCase))
            {
                // The title is optional here. Without it carePathName becomes null and the new
                // fragment gets an empty Bundle, so its own carePathName stays null.
                carePathName = data.ContainsKey("dynamicPageTitle") ? data["dynamicPageTitle"] : null;
                fragmentContainer.RemoveView(webView);
                ECC_FinalEstimateFragment ecs_finalEstimateFragment = new ECC_FinalEstimateFragment();
                Bundle args = new Bundle();
                if(carePathName != null)
                    args.PutString("carePathName", carePathName);
                
                 ecs_finalEstimateFragment.Arguments = args;
                ReplaceFragment(ecs_finalEstimateFragment, "ECC_FinalEstimateFragment");
                
            }
            else if(id != null && string.Equals(id, "savedialog", StringComparison.OrdinalIgnoreCase))
            {
               
                // Exceptions from getLogoutResponse are caught so the saved result is still
                // handled.
                try
                {
                    termsofUseActivity.getLogoutResponse();
                }
                catch (Exception e)
                {
                    System.Console.Write("", e.StackTrace);
                }
                // savedialog data must contain savedResult or the indexer throws. Values other
                // than the four handled below show no alert.
                savedResult = data["savedResult"];

                // LIMIT_REACH and NAME_EXIST offer a choice: the positive button goes to
                // handlePositiveButton, and the negative one goes to dismiss, which also runs the
                // pending target.
                if(string.Equals(savedResult, "LIMIT_REACH", StringComparison.OrdinalIgnoreCase))
                {
                    var message = "You have reached the limit of 25 saved estimates.";
                    var alertBuilder = AlertUtils.ShowAlert(Context, "", message, "Replace Oldest", handlePositiveButton, "Dont Save", dismiss);
                    alertBuilder.Create();
                    dialog = alertBuilder.Show();
                }else if (string.Equals(savedResult, "NAME_EXIST", StringComparison.OrdinalIgnoreCase))
                {
                    var message = "You already have a saved estimate with this description. Do you wish to replace it?";
                    var alertBuilder = AlertUtils.ShowAlert(Context, "", message, "Yes", handlePositiveButton, "No", dismiss);
                    alertBuilder.Create();
                    dialog = alertBuilder.Show();
                }
                else if (string.Equals(savedResult, "SAVE_SUCCESS", StringComparison.OrdinalIgnoreCase))
                {
                    // Even after a successful save, OK goes through dismiss, so the pending target
                    // (continue, quit or changemember) runs once the user acknowledges.
                    var message = "Your estimate has been successfully saved.";
                    var alertBuilder = AlertUtils.ShowAlert(Context, "", message, "Ok", dismiss, null, null);
                    alertBuilder.Create();
                    dialog = alertBuilder.Show();
                }
                else if (string.Equals(savedResult, "INVALID_INPUT", StringComparison.OrdinalIgnoreCase))
                {
                    var message = "File names can't contain any special characters.";
                    var alertBuilder = AlertUtils.ShowAlert(Context, "", message, "Ok", dismiss, null, null);
                    alertBuilder.Create();
                    dialog = alertBuilder.Show();
                }
            }
        }

        /// <summary>
        /// Compares savedResult with the enum names using case-sensitive Equals. It asks the page
        /// to replace the oldest care path for LIMIT_REACH or to update the existing one for
        /// NAME_EXIST, then closes the alert. handleAlertMethods is not called on this path.
        /// </summary>
        public void handlePositiveButton()
        {
            if(savedResult.Equals(HCCEDelegateType.LIMIT_REACH.ToString()))
            {
                webView.LoadUrl("javascript:replaceOldestCarePath()");
            }else if (savedResult.Equals(HCCEDelegateType.NAME_EXIST.ToString()))
            {
                webView.LoadUrl("javascript:updateCarePath()");
            }
            DismissDialog();
        }

        /// <summary>
        /// Negative-button and OK callback: carries out the pending target first, then closes the
        /// alert.
        /// </summary>
        public void dismiss()
        {
            handleAlertMethods();
            DismissDialog();
        }

        /// <summary>
        /// Closes the alert only if it exists and is showing, so repeated calls do nothing.
        /// </summary>
        private void DismissDialog()
        {
            if(dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            // Closes any visible alert before the fragment goes away.
            DismissDialog();
            dialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Acts on target and targetPage as last reported. For target continue, targetPage detail
        /// runs makeChange(), final runs goToFinalEstimate(), and any other targetPage does
        /// nothing. quit finishes the hosting activity, changemember calls getCarePathAfterSave(),
        /// and null or other targets do nothing.
        /// </summary>
        public void handleAlertMethods()
        {
            if (string.Equals(target, "continue", StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(targetPage, "detail", StringComparison.OrdinalIgnoreCase))
                {
                    webView.LoadUrl("javascript:makeChange()");
                }
                else if (string.Equals(targetPage, "final", StringComparison.OrdinalIgnoreCase))
                {
                    webView.LoadUrl("javascript:goToFinalEstimate()");
                }
            }
            else if (string.Equals(target, "quit", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.Finish();
            }
            else if(string.Equals(target, "changemember", StringComparison.OrdinalIgnoreCase))
            {
                webView.LoadUrl("javascript:getCarePathAfterSave()");
            }
        }

        public void handleWebViewFailureLoading(String error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        /// <summary>
        /// Called from TermsofUseActivity.OnBackPressed; mirrors cancelBtnClicked so back and
        /// Cancel behave the same.
        /// </summary>
        public override void handleBackButton()
        {
            if (!string.IsNullOrEmpty(targetPage) && string.Equals(targetPage, "final", StringComparison.OrdinalIgnoreCase))
            {
                webView.LoadUrl("javascript:goToFinalEstimate()");
            }
            else
            {
                webView.LoadUrl("javascript:makeChange()");
            }
        }

        /*  dialog callback  */
        public void handleOkButton(HCCEDelegateType hcceDelegateType, Dictionary<string, string> dataMap)
        {
            // Circumventing the OK button on this modal to allow content to be displayed.
            // Not releasing the alert modal at this point, as it needs to potentially be used by other content.
        }

        /// <summary>
        /// No action is taken for this alert callback.
        /// </summary>
        public void handleCancelButton(HCCEDelegateType hcceDelegateType, Dictionary<string, string> dataMap)
        {
        }


        public void handleAlertOnlyOkButton(HCCEDelegateType hcceDelegateType, Dictionary<string, string> dataMap)
        {
        }
    }
}
