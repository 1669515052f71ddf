/*
 * Shows a provider or facility profile screen around a shared WebView. OnCreate copies the
 * fragment arguments into fields, and OnCreateView fills the native header (name, group, heart
 * icons, a premium-designation link and a choose button) and attaches the WebView held by
 * Estimate_Care_Cost_WebView_Utils. User actions reach that WebView as javascript: URLs, and each
 * string argument passes through JsString first. Notifications are dispatched by element name to
 * the dialer, a map app, further JavaScript calls or the host TermsofUseActivity, and
 * hcceViewReady picks the next fragment to swap in. The fields stepNumber, the provider ids and
 * isFromProfile are shared by these handlers and the back-button logic.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using XamSvg;
using CrossCarrier.Utilities;
using CrossCarrier.Model;
using Android.Text.Method;
using Android.Text;
using Android.Graphics;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Webkit;
using CrossCarrier.Droid.IHR;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Implements EstimateCareCostDelegates, so the handler methods below share fields with the
    /// view setup; the handlers and click events dereference webView and termsofUseActivity, which
    /// are assigned only in OnCreateView.
    /// </summary>
    public class ECC_ProviderProfileFragment : ECC_AbstractFragment, EstimateCareCostDelegates
    {
        Button chooseProviderBtn;
        TextView providerNameView;
        TextView providerGroupView, viewpremiumdesgntext;
        ImageView heartOne, heartTwo;
        string providerName, providerGrp;
        string stepNumber;
        /// <summary>
        /// isFromEstimate hides the choose button and makes back call makeChange(); isFacility
        /// switches the button label and the list that back returns to; noPhysicianSelected turns
        /// the choose click into a no-op.
        /// </summary>
        bool isFromEstimate, isFacility, noPhysicianSelected;
        /// <summary>
        /// Values copied from the arguments; isStateOfOhio and isSelectArrow hold text later read
        /// with bool.Parse, and qeCode holds an id and a level separated by '#'.
        /// </summary>
        string tier1, line1, line2, line3, line4, line5, isStateOfOhio, isSelectArrow, qeCode;

        //profile click
        bool isFromProfile;
        /// <summary>
        /// Ids from the last VIEW_HIQ_CLICK or VIEW_REVIEW_INFO_CLICK notification;
        /// handleBackButton sends them to viewProfile when isFromProfile is set.
        /// </summary>
        string providerid, addressid, pidd, groupid, grouppidd;

        /// <summary>
        /// Helper returned by GetInstance; its webView is the one attached in OnCreateView and the
        /// target of every javascript: call here.
        /// </summary>
        Estimate_Care_Cost_WebView_Utils mWebviewClient;
        WebView webView;
        TermsofUseActivity termsofUseActivity;
        LinearLayout fragmentContainer;
        private Android.OS.Bundle args;
        /// <summary>
        /// Alert shown when no app can open a map address; dismiss() and OnDestroy close it.
        /// </summary>
        private Android.App.AlertDialog dialog;
      

        public override void OnCreate(Bundle savedInstanceState)
        {
            // With no Arguments every string field stays null and every flag false; the
            // null-conditional length checks below handle that case.
            args = Arguments;
            if (args != null)
            {
                providerName = (args.GetString("getFullName", "")).Trim();
                providerGrp = args.GetString("getGroup", "");
                stepNumber = args.GetString("stepNumber", "");
                isFromEstimate = args.GetBoolean("isfromEstimate", false);
                isFacility = args.GetBoolean("isFacility", false);
                noPhysicianSelected = args.GetBoolean("noPhysicianSelected", false);
                tier1 = args.GetString("tier1", "");
                line1 = args.GetString("line1", "");
                line2 = args.GetString("line2", "");
                line3 = args.GetString("line3", "");
                line4 = args.GetString("line4", "");
                line5 = args.GetString("line5", "");
                qeCode = args.GetString("qeCode", "");
                isStateOfOhio = args.GetString("isStateOfOhio", "");
                isSelectArrow = args.GetString("isSelectArrow", "");

            }

            // Arguments carry line breaks as the two characters backslash and n; each pair becomes
            // a real newline, so "A\nB" as received turns into two lines.
            if (line1?.Length > 0)
            {
                line1 = line1.Replace("\\n", "\n");
            }
            if (line2?.Length > 0)
            {
                line2 = line2.Replace("\\n", "\n");
            }
            if (line3?.Length > 0)
            {
                line3 = line3.Replace("\\n", "\n");
            }
            if (line4?.Length > 0)
            {
                line4 = line4.Replace("\\n", "\n");
            }
            if (line5?.Length > 0)
            {
                line5 = line5.Replace("\\n", "\n");
            }

            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with a null root, so the view is not attached to container here.
            var view = inflater.Inflate(Resource.Layout.ecc_providerprofile_fragment, null);

            // Every exception in the setup is caught and ignored, so a failure part way leaves the
            // later steps undone but the inflated view is still returned.
            try
            {
                chooseProviderBtn = (Button)view.FindViewById(Resource.Id.chooselinkbutton);

                providerNameView = (TextView)view.FindViewById(Resource.Id.providerNameView);
                providerGroupView = (TextView)view.FindViewById(Resource.Id.providergroupview);
                heartOne = (ImageView)view.FindViewById(Resource.Id.heart1);
                heartTwo = (ImageView)view.FindViewById(Resource.Id.heart2);
                viewpremiumdesgntext = (TextView)view.FindViewById(Resource.Id.viewpremiumdesgntext);
                fragmentContainer = (LinearLayout)view.FindViewById(Resource.Id.fragment_container);
                // The cast expects the host activity to be a TermsofUseActivity; any other host
                // throws InvalidCastException, which ends in the catch.
                termsofUseActivity = (TermsofUseActivity)Activity;

                BrandManager.SetStandardPositiveButtonDrawable(chooseProviderBtn, termsofUseActivity);

                chooseProviderBtn.Click += chooseProviderBtnClickClicked;
                viewpremiumdesgntext.Click += viewpremiumdesgntextClickClicked;

             
                viewpremiumdesgntext.MovementMethod = new LinkMovementMethod();
                viewpremiumdesgntext.TextFormatted = Html.FromHtml("View Premium Designation");
                viewpremiumdesgntext.SetTextColor(Color.ParseColor("#1A6EA9"));

                // The helper is handed a new WebView, but the code below uses
                // mWebviewClient.webView, whichever instance the helper holds.
                mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(Activity));
                mWebviewClient.setCurrentContext(termsofUseActivity);

                if (fragmentContainer.ChildCount == 0)
                {
                    fragmentContainer.RemoveAllViews();
                }
                webView = mWebviewClient.webView;
                // An Android view can have only one parent, so the shared WebView is detached from
                // any earlier container before it is added here.
                if (webView.Parent != null)
                    ((ViewGroup)webView.Parent).RemoveView(webView);
                fragmentContainer.AddView(webView);

                providerNameView.Text = providerName;
                if (!isFacility)
                {
                    // A qeCode such as "7#2" splits into id "7" and level "2"; Regex.Split returns
                    // at least one element, so a code without '#' yields the whole code as id and
                    // an empty level.
                    if (qeCode?.Length > 0)
                    {
                        string[] split = Regex.Split(qeCode, "#");
                        string id = split.Count() >= 1 ? split[0] : "";
                        string strLevel = split.Count() >= 2 ? split[1] : "";
                        PremiumDesignation premiumDesignationByCode = ProviderSearchUtilities.getPremiumDesignationByCode(id, strLevel, null);

                        if (premiumDesignationByCode.heartTypes != null)
                        {

                            var image = ProviderSearchDroidUtils.getHeartsIcons(premiumDesignationByCode.heartTypes, Context);
                            // Icons are set for up to two heart types but left Gone; only the Ohio
                            // branch below makes the hearts visible.
                            if (premiumDesignationByCode.heartTypes.Count() >= 1)
                            {
                                heartOne.SetImageDrawable(image[0]);
                                heartOne.Visibility = ViewStates.Gone;
                            }
                            if (premiumDesignationByCode.heartTypes.Count() >= 2)
                            {
                                heartTwo.SetImageDrawable(image[1]);
                                heartTwo.Visibility = ViewStates.Gone;
                            }
                        }

                        viewpremiumdesgntext.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        viewpremiumdesgntext.Visibility = ViewStates.Gone;
                    }


                    // Both texts must parse as true. bool.Parse accepts only "true" or "false",
                    // ignoring case and surrounding whitespace; any other text throws into the
                    // catch and skips the remaining setup, including the group text.
                    if (!string.IsNullOrEmpty(isStateOfOhio) && bool.Parse(isStateOfOhio) && !string.IsNullOrEmpty(isSelectArrow) && bool.Parse(isSelectArrow))
                    {
                        heartOne.Visibility = ViewStates.Visible;
                        heartTwo.Visibility = ViewStates.Visible;
                        viewpremiumdesgntext.Visibility = ViewStates.Gone;
                        // SetPadding takes pixels: 30 px on top of both hearts and 5 px on the
                        // right of the second.
                        heartOne.SetPadding(0, 30, 0, 0);
                        heartTwo.SetPadding(0, 30, 5, 0);
                    }
                }
                else
                {
                    //facility
                    chooseProviderBtn.Text = "Choose this facility";
                    viewpremiumdesgntext.Visibility = ViewStates.Gone;
                }

                if (isFromEstimate)
                {
                    chooseProviderBtn.Visibility = ViewStates.Gone;
                }

                // An Ohio flag of true hides the designation link whatever isFacility or qeCode
                // hold.
                if (isStateOfOhio != null && isStateOfOhio != "" && bool.Parse(isStateOfOhio))
                {
                    viewpremiumdesgntext.Visibility = ViewStates.Gone;
                }
                

                providerNameView.Text = providerName;
                providerGroupView.Text = providerGrp;
            }
            catch (Exception)
            {
                
            }
            return view;
        }

        /// <summary>
        /// Asks the page to choose the current provider; when the arguments flagged no physician
        /// selected, the click does nothing.
        /// </summary>
        public void chooseProviderBtnClickClicked(object sender, EventArgs e)
        {
            if (!noPhysicianSelected)
            {
                webView.LoadUrl("javascript:chooseCurrentProvider()");
            }
        }

        public void viewpremiumdesgntextClickClicked(object sender, EventArgs e)
        {
            // The dialog receives line1, line4 and line5, with any "\n" pairs already turned into
            // newlines in OnCreate.
            AlertDialogFragment.NewInstance(line1, line4, line5).Show(FragmentManager, AlertDialogFragment.TAG);
        }

        /// <summary>
        /// Both failure callbacks show the message through AlertUtils.DisplayLoadingDialog on the
        /// host activity.
        /// </summary>
        public void handleWebViewFailureLoading(String error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        public void hcceErrorReceived(String error)
        {
            AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
        }

        void EstimateCareCostDelegates.hcceNotificationReceived(NotificationDTO notificationData)
        {
            // Branches are tested in order: SESSION_END_ERROR and TIMEOUT_COMPLETE must match the
            // whole element ignoring case, the rest match a case-sensitive substring, and the
            // first match wins.
            String element = notificationData.getElement();
            Dictionary<string, String> data = notificationData.getData();

            if (String.Equals(element, "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (String.Equals(element, "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }

            else if (element != null && element.Contains("VIEW_HIQ_CLICK"))
            {
                // Indexing the Dictionary throws KeyNotFoundException if a key is absent, before
                // isFromProfile is set; the stored ids let back navigation return to this profile.
                providerid = data["providerid"];
                addressid = data["addressid"];
                pidd = data["pidd"];
                groupid = data["groupid"];
                grouppidd = data["grouppidd"];
                isFromProfile = true;
                // Each argument is escaped by JsString before it is placed inside single quotes in
                // the script URL.
                webView.LoadUrl("javascript:viewhiq('"+JsString(stepNumber)+"','"+JsString(providerid)+"','"+JsString(addressid)+"','"+JsString(pidd)+"','"+JsString(groupid)+"','"+JsString(grouppidd)+"')");
            }
            else if (element != null && element.Contains("PHONE_NUMBER_CLICK"))
            {
                String phone = data["phone"];
                // ActionDial opens the dialer with the number filled in; no call is placed.
                var telUrl = Android.Net.Uri.Parse("tel:" + phone);
                Android.Content.Intent intent = new Android.Content.Intent(Intent.ActionDial, telUrl);
                StartActivity(intent);
            }
            else if (element.Contains("VIEW_REVIEW_INFO_CLICK"))
            {
                // Stores the same ids as the HIQ branch but leaves isFromProfile unchanged, so
                // back does not return through viewProfile.
                providerid = data["providerid"];
                addressid = data["addressid"];
                pidd = data["pidd"];
                groupid = data["groupid"];
                grouppidd = data["grouppidd"];
                webView.LoadUrl("javascript:viewSurveyInfo('" + JsString(stepNumber) + "','" + JsString(providerid) + "','" + JsString(addressid) + "','" + JsString(pidd) + "','" + JsString(groupid) + "','" + JsString(grouppidd) + "')");
            }
            else if (element.Contains("ADDRESS_CLICK"))
            {
                String address1 = data["address1"];
                String address2 = data["address2"];
                String city = data["city"];
                String zipcode = data["zipcode"];
                String state = data["state"];
                // Parts are joined with '+' in the order address1, address2, city, state, zipcode;
                // an empty part still leaves its separator.
                String address = address1 + "+" + address2 + "+" + city + "+" + state + "+" + zipcode;
                //{address} {address2} {city} {state}  {zip}
                var gmmIntentUri = Android.Net.Uri.Parse("geo:0,0?q=" + address);
                // A geo:0,0?q= URI asks a map app to search for the query text instead of opening
                // fixed coordinates.
                var intent = new Android.Content.Intent(Intent.ActionView, gmmIntentUri);


                using (PackageManager packageManager = termsofUseActivity.PackageManager)
                {
                    // QueryIntentActivities lists apps that can handle the intent; with none, an
                    // Info alert is shown so StartActivity is not called without a handler.
                    if (packageManager.QueryIntentActivities(intent, 0).Count() > 0)
                    {
                        StartActivity(intent);
                    }
                    else
                    {
                        string msg = "Sorry ,could not process your request";
                        // dismiss is passed as the button callback, and the shown dialog is kept
                        // in the field so dismiss() and OnDestroy can close it.
                        AlertDialog.Builder builder = AlertUtils.ShowAlert(Context, "Info", msg, "Ok", dismiss, null, null);
                        builder.Create();
                        dialog = builder.Show();
                    }
                }

            }
        }
        private static string JsString(string value)
        {
            if (value == null)
                return "";
            // The input length is a lower bound on the output, since each escape adds characters.
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_' || c == '-' || c == '.')
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            return sb.ToString();
        }

        public void dismiss()
        {
            // Checks for null and IsShowing, so calling it with no dialog or an already closed one
            // does nothing.
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
          
        }

        /// <summary>
        /// Closes any open alert and drops the reference before the base teardown.
        /// </summary>
        public override void OnDestroy()
        {
            dismiss();
            dialog = null;
            base.OnDestroy();
        }

        public void hcceViewReady(String webviewName, Dictionary<string, String> data)
        {
            // viewid selects the next screen, and unknown ids leave this fragment in place; a
            // missing viewid key throws KeyNotFoundException.
            var webViewActive = data["viewid"];

            if (webViewActive != null && String.Equals(webViewActive, "physicianresult", StringComparison.OrdinalIgnoreCase))
            {
                // Each branch first detaches the shared WebView from this fragment's container,
                // then replaces the fragment.
                fragmentContainer.RemoveView(webView);
                ECC_ProviderSearchFragment nextFrag = new ECC_ProviderSearchFragment();
                Bundle bundle = new Bundle();
                bundle.PutString("stepNumber", stepNumber);
                nextFrag.Arguments = bundle;
                this.ReplaceFragment(nextFrag, "ECC_ProviderSearchFragment");
            }
            else if (webViewActive != null && String.Equals(webViewActive, "facilityresult", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                ECC_ProviderSearchFragment nextFrag = new ECC_ProviderSearchFragment();
                Bundle bundle = new Bundle();
                // Same target as physicianresult, with isFacility set to true so the search
                // fragment lists facilities.
                bundle.PutBoolean("isFacility", true);
                bundle.PutString("stepNumber", stepNumber);
                nextFrag.Arguments = bundle;
                this.ReplaceFragment(nextFrag, "ECC_ProviderSearchFragment");

            }
            else if (webViewActive != null && String.Equals(webViewActive, "carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                // dynamicPageTitle and personalized are passed on as carePathName and
                // isPersonalized.
                string dynamicPageTitle = data["dynamicPageTitle"];
                string isPersonalized = data["personalized"];

                fragmentContainer.RemoveView(webView);
                ECC_EstimateDetailFragment nextFrag = new ECC_EstimateDetailFragment();
                Bundle bundle = new Bundle();
                bundle.PutString("carePathName", dynamicPageTitle);
                bundle.PutString("isPersonalized", isPersonalized);
                nextFrag.Arguments = bundle;
                this.ReplaceFragment(nextFrag, "ECC_EstimateDetailFragment");

            }
            else if (webViewActive != null && String.Equals(webViewActive, "savedialog", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                // The saved-estimate screen receives no arguments.
                ECC_SavedEstimateFragment nextFrag = new ECC_SavedEstimateFragment();
                this.ReplaceFragment(nextFrag, "ECC_SavedEstimateFragment");


            }
        }

        /// <summary>
        /// Back is handled in priority order: from an estimate it calls makeChange(); after a HIQ
        /// view it returns once to the stored profile; otherwise it goes to the facility or
        /// physician list for stepNumber.
        /// </summary>
        public override void handleBackButton()
        {
            if (isFromEstimate)
            {
                webView.LoadUrl("javascript:makeChange()");
            }
            else
            {
                //profile click
                if (isFromProfile)
                {
                    webView.LoadUrl("javascript:viewProfile('" + JsString(stepNumber) + "','" + JsString(providerid) + "','" + JsString(addressid) + "','" + JsString(pidd) + "','" + JsString(groupid) + "','" + JsString(grouppidd) + "')");
                    // Cleared so that the next back press goes to the list.
                    isFromProfile = false;
                }
                else {
                    if (isFacility)
                    {
                        //call facility list
                        webView.LoadUrl("javascript:goToFacilityList('" + JsString(stepNumber) + "')");
                    }
                    else
                    {
                        //call phy list
                        webView.LoadUrl("javascript:goToPhysicianList('" + JsString(stepNumber) + "')");
                    }
                }
                
            }
        }
    }
}
