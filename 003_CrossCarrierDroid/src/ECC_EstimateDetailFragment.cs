/*
 * Shows a care-cost estimate inside a WebView that is shared with other screens, and lets the user
 * choose which family member the estimate is for. OnCreateView reads launch arguments, places the
 * WebView in this layout and fills the family-member spinner, fetching members from
 * IDependentsService only when the hosting TermsofUseActivity has none cached. Buttons, spinner
 * choices and back presses drive the page by running JavaScript through LoadUrl. The page reports
 * back through the EstimateCareCostDelegates callbacks: notifications store a step number and call
 * page functions, and view-ready events swap in native fragments with a Bundle built from that
 * stored state. The member list, the selected member index and the care path code are shared with
 * the activity, so they outlive this fragment.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using CrossCarrier;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using System.Threading;
using System.Threading.Tasks;
using Android.Support.V4.App;
using System.Drawing;
using CrossCarrier.Services;
using Android.Support.V7.App;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Fragment host for the estimate page and the receiver of its callbacks. Every path that
    /// leaves for another fragment first removes the WebView from fragmentContainer, so the next
    /// screen can attach the same WebView to its own layout.
    /// </summary>
    public class ECC_EstimateDetailFragment : ECC_AbstractFragment, EstimateCareCostDelegates
    {
        /// <summary>
        /// Launch arguments kept from OnCreate. Any key the caller omits reads back as null for
        /// strings or false for the booleans.
        /// </summary>
        private Bundle args;

        Button saveEstimateBtn;
        Button finalEstimateBtn;
        Button mainMenuBtn;
        Button newEstimateBtn;

        /// <summary>
        /// stepNumber, pidd, fullName, rating and group are filled in by page callbacks and
        /// forwarded later in Bundles. carePathName, carepathID, isPersonalized and savedEstUser
        /// come from the launch arguments.
        /// </summary>
        private string carePathName, carePathCode, stepNumber, fullName, rating, group, carepathID, isPersonalized, pidd, savedEstUser;
        /// <summary>
        /// When true, the back button asks the page for the care path's more-info view instead of
        /// leaving this fragment.
        /// </summary>
        private bool isFromMoreInfo;
        /// <summary>
        /// Set from the arguments, and also forced on in OnCreateView when no treatments list
        /// exists. When set, the back button goes to the saved-estimates list.
        /// </summary>
        private bool isFromSavedCarePaths;
        LinearLayout lnrLayoutForEstimates;
        LinearLayout menusaveest_layout;
        TermsofUseActivity termsofUseActivity;
        LinearLayout fragmentContainer;
        Estimate_Care_Cost_WebView_Utils mWebviewClient;
        WebView webView;
        CustomSpinner familyMemberSpinner;
        CustomSpinnerAdapter familyMemberAdapter;
        IDependentsService memberPlanSvc;
        List<Dependent> memberList;
        /// <summary>
        /// Index into memberList, where 0 is always the signed-in user. It is mirrored to
        /// termsofUseActivity.selectedMember so that it survives this fragment.
        /// </summary>
        int selectedMember;
        /// <summary>
        /// Token source for the dependents request. LoadFamilyMembersData ignores the response if
        /// the token has been cancelled by the time it arrives.
        /// </summary>
        CancellationTokenSource CTS;
        /// <summary>
        /// Swallows the first ItemSelected event after the spinner is set up, so filling the
        /// spinner does not tell the page to switch member.
        /// </summary>
        bool isFirstMemberLoad;
        Android.Support.V7.App.AlertDialog loadingDialog;

        /// <summary>
        /// Holds the Remove Step or Restore Step alert so that dismiss and OnDestroy can close it.
        /// </summary>
        Android.App.AlertDialog dialog;

        /// <summary>
        /// Copies launch arguments into fields before the view is built. HasOptionsMenu is set so
        /// the activity's options menu includes this fragment.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            args = Arguments;
            if (args != null)
            {
                carePathName = args.GetString("carePathName");
                carepathID = args.GetString("carepathID");
                isFromMoreInfo = args.GetBoolean("isFromMoreInfo", false);
                isPersonalized = args.GetString("isPersonalized");
                isFromSavedCarePaths = args.GetBoolean("isFromSavedCarePaths", false);
                savedEstUser = args.GetString("savedEstUser");
            }
            HasOptionsMenu = true;
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Builds the button bar, attaches the shared WebView and starts filling the member
        /// spinner. It returns without waiting for the dependents fetch.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ECC_EstimateDetail, null);
            // No treatments list means the user did not arrive by picking a treatment, so the
            // screen is treated as opened from saved care paths.
            if(DataHolder.DataHolder.Instance.eCC_Treatments.treatmentsList == null)
            {
                isFromSavedCarePaths = true;
            }

            saveEstimateBtn = (Button) view.FindViewById(Resource.Id.saveEstimate);
            finalEstimateBtn = (Button) view.FindViewById(Resource.Id.finalEstimate);
            mainMenuBtn = (Button) view.FindViewById(Resource.Id.menuView);
            newEstimateBtn = (Button)view.FindViewById(Resource.Id.newEstimate_Id);
            lnrLayoutForEstimates = (LinearLayout) view.FindViewById(Resource.Id.lnrLayoutForEstimates);
            menusaveest_layout = (LinearLayout)view.FindViewById(Resource.Id.menusaveest_layout);
            familyMemberSpinner = (CustomSpinner)view.FindViewById(Resource.Id.familyMemberSpinner);

            saveEstimateBtn.Click += saveEstimateBtnClicked;
            finalEstimateBtn.Click += finalEstimateBtnClicked;
            mainMenuBtn.Click += mainMenuBtnClicked;
            newEstimateBtn.Click += newEstimateBtnClicked;

            BrandManager.SetStandardPositiveButtonDrawable(saveEstimateBtn, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(finalEstimateBtn, Activity);

            // Shows the save/menu bar only when a treatments list exists and the configured brand
            // matches this literal, ignoring case.
            if (DataHolder.DataHolder.Instance.eCC_Treatments.treatmentsList != null && String.Equals("renmefen", CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetBrand(), StringComparison.OrdinalIgnoreCase))
            {
                menusaveest_layout.Visibility = ViewStates.Visible;
            }
            // This check compares the brand with exact casing and reveals both the estimates
            // layout and the save/menu bar. It does not look at the treatments list.
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetBrand().Equals("RenmeFen"))
            {
                lnrLayoutForEstimates.Visibility = ViewStates.Visible;
                menusaveest_layout.Visibility = ViewStates.Visible;
            }
            termsofUseActivity = (TermsofUseActivity)Activity;
            fragmentContainer = (LinearLayout)view.FindViewById(Resource.Id.fragmentcontainer);
            // Gets the estimate WebView helper for this activity and points it at the current
            // context before its webView is read.
            mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(Activity));
            mWebviewClient.setCurrentContext(termsofUseActivity);

            // clear all views from linear layout 
            if (fragmentContainer.ChildCount == 0)
            {
                fragmentContainer.RemoveAllViews();
            }
            webView = mWebviewClient.webView;


            // adding web view to linear layout
            if (webView.Parent != null)
            {
                ((ViewGroup)webView.Parent).RemoveView(webView);
            }
            fragmentContainer.AddView(webView);


            // Shared state is read from the activity. A cached member list with any entries skips
            // the network fetch.
            carePathCode = termsofUseActivity.selectedCarePath;
            memberList = termsofUseActivity.memberList;
            selectedMember = termsofUseActivity.selectedMember;

            // Both branches set the first-load flag, because setting up the spinner in either
            // branch fires an initial selection event.
            if (memberList == null || memberList.Count == 0)
            {
                isFirstMemberLoad = true;
                // The call is not awaited. The fetch runs on after OnCreateView returns, and the
                // spinner is filled when it finishes.
                LoadFamilyMembersData();
            }
            else
            {
                isFirstMemberLoad = true;
                SetUpFamilyMemberSpinner();
            }
            return view;
        }

        /// <summary>
        /// Builds memberList with the signed-in user at index 0 and the returned dependents after,
        /// caches it on the activity, then fills the spinner. Any exception is caught, and the
        /// loading dialog is dismissed in every case.
        /// </summary>
        async Task LoadFamilyMembersData()
        {
            try
            {
                ShowLoadingIndicator();
                memberPlanSvc = App.Resolve<IDependentsService>();

                CTS = new CancellationTokenSource();

                List<CrossCarrier.Model.Dependent> dependents = new List<Dependent>();


                var data = await memberPlanSvc.GetDependents(CTS.Token);
                if (!CTS.IsCancellationRequested)
                {
                    // A failed or empty response leaves dependents empty, so memberList ends up
                    // holding only the user. Example: a success with two dependents gives [user,
                    // dep1, dep2].
                    if (data != null && data.Status == ServiceResponseStatus.Success)
                        dependents = data?.Data?.dependents ?? new List<Dependent>();

                    // The signed-in user is built from the configuration profile because the
                    // service returns only dependents. dependentSeqNbr holds the user's own
                    // sequence number.
                    Dependent me = new Dependent();
                    me.dateOfBirth = Configuration.SharedConfiguration.User.DateOfBirth;
                    me.firstName = Configuration.SharedConfiguration.User.FirstName;
                    me.lastName = Configuration.SharedConfiguration.User.LastName;
                    me.gender = Configuration.SharedConfiguration.User.Gender.ToString();
                    me.dependentSeqNbr = Configuration.SharedConfiguration.User.MemberUniqueSequenceNumber;
                    memberList = new List<Dependent>();
                    memberList.Add(me);

                    foreach (Dependent d in dependents)
                    {
                        memberList.Add(d);
                    }

                    // Caching the list on the activity lets later screens call
                    // SetUpFamilyMemberSpinner directly without another fetch.
                    termsofUseActivity.memberList = memberList;

                    SetUpFamilyMemberSpinner();
                }

            }
            catch (Exception)
            {
            }

            DismissLoadingIndicator();
        }


        /// <summary>
        /// Shows "first last" names in the spinner, wires selection to SwitchFamilyMembers and
        /// restores the member a saved estimate belongs to. memberList must be non-null.
        /// </summary>
        void SetUpFamilyMemberSpinner()
        {
            List<string> inflatedMemberList = new List<string>();
            foreach (Dependent dep in memberList)
            {
                inflatedMemberList.Add(dep.firstName + " " + dep.lastName);
            }
            // With only the user in the list there is nothing to switch to, so the disabled-style
            // background is used.
            if (inflatedMemberList.Count == 1)
            {
                familyMemberSpinner.SetBackgroundResource(Resource.Drawable.btn_arc_purple_disable);
            }
            else
            {
                familyMemberSpinner.SetBackgroundResource(Resource.Drawable.btn_arc_purple);
            }

            familyMemberAdapter = new CustomSpinnerAdapter(
              Activity,
              Resource.Layout.spinner_row,
              Resource.Id.tvName,
              inflatedMemberList);
            

            familyMemberAdapter.SetListData(inflatedMemberList);
            familyMemberSpinner.Adapter = familyMemberAdapter;
            // This handler is added each time the method runs. A choice is mapped through the
            // adapter from display text back to an index in the original list, and that index
            // becomes selectedMember.
            familyMemberSpinner.ItemSelected += (sender, e) =>
            {
                // Get the data that needs to be displayed in the Spinner
                string displayData = familyMemberAdapter.GetItemData(e.Position);
                // The adapter reorders what it shows (see CompareLists below), so e.Position
                // cannot index memberList directly. The position found by name is used instead.
                int listPositionMap = familyMemberAdapter.GetOriginalListPosition(displayData);

                if ((TextView)(familyMemberSpinner.SelectedView) != null)
                {
                    ((TextView)(familyMemberSpinner.SelectedView)).Text = familyMemberAdapter.GetItemData(e.Position);
                    ((TextView)(familyMemberSpinner.SelectedView)).SetTextColor(Android.Graphics.Color.ParseColor("#f1f1f1"));
                }

                // The adapter's list is rebuilt around the chosen name, which is why the original
                // position is looked up by text rather than by e.Position.
                List<string> updatedMemberList = familyMemberAdapter.CompareLists(displayData);
                familyMemberAdapter.SetListData(updatedMemberList);

                // The first event only clears the flag. Every later event updates both the local
                // and the activity copies of selectedMember and then tells the page.
                if (isFirstMemberLoad)
                {
                    isFirstMemberLoad = false;
                }
                else
                {
                    selectedMember = listPositionMap; // for the webview to update
                    termsofUseActivity.selectedMember = listPositionMap;

                    SwitchFamilyMembers();
                }



            };


            // A saved estimate names its member as text. Names are compared as lowercase "first
            // last", and when no name matches the index stays 0 (the user). Example: savedEstUser
            // "Ann Lee" matching memberList[2] gives selectedMember 2.
            if (savedEstUser != null && savedEstUser.Length > 0)
            {
                int savedEstMember = 0;
                foreach (Dependent member in memberList)
                {   
                    // When more than one member has the same name, the last match wins because the
                    // loop keeps going.
                    if ((member.firstName.ToLower() + " " + member.lastName.ToLower()) == savedEstUser.ToLower())
                        savedEstMember = memberList.IndexOf(member);
                }
                selectedMember = savedEstMember;
                termsofUseActivity.selectedMember = savedEstMember;

            }

            // Index 0 is already the spinner's default, so SetSelection is only needed for a
            // dependent. Its event is then swallowed by isFirstMemberLoad.
            if (selectedMember != 0)
            {
                familyMemberSpinner.SetSelection(selectedMember);
            }

        }


        /// <summary>
        /// Sends the chosen member to the page as FIRST-LAST-yyyy-MM-dd-G. Example: Ann Lee, born 5
        /// March 1980, gender "Female" gives ANN-LEE-1980-03-05-F. The gender value needs at least
        /// one character, or Substring throws.
        /// </summary>
        void SwitchFamilyMembers()
        {
            
            Dependent selectedDependent = memberList[selectedMember];
            string formattedDependent = selectedDependent.firstName.ToUpper() + '-' + selectedDependent.lastName.ToUpper() + '-' + selectedDependent.dateOfBirth.ToString("yyyy-MM-dd") + '-' + selectedDependent.gender.Substring(0, 1).ToUpper();
            // The member text is escaped before it is placed inside the single-quoted JavaScript
            // argument.
            webView.LoadUrl("javascript:changeMemberForCarePath('" + Estimate_Care_Cost_WebView_Utils.EscapeJsArgument(formattedDependent) + "')");

        }


        /// <summary>
        /// Only the first call creates and shows the dialog. Later calls do nothing while the field
        /// holds a dialog, even one that was dismissed, until OnDestroy clears it.
        /// </summary>
        public void ShowLoadingIndicator()
        {
            if (loadingDialog == null)
            {
                loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Loading...");
            }
        }

        public void DismissLoadingIndicator()
        {
            if (loadingDialog != null && loadingDialog.IsShowing)
            {
                loadingDialog.Dismiss();
            }
        }

        /// <summary>
        /// Save and final-estimate are handled by the page. The page then reports
        /// savecarepath/savedialog or finalestimate through hcceViewReady, which opens the native
        /// screen.
        /// </summary>
        public void saveEstimateBtnClicked(object sender, EventArgs e)
        {
            webView.LoadUrl("javascript:saveCarePath()");
        }

        public void finalEstimateBtnClicked(object sender, EventArgs e)
        {
            webView.LoadUrl("javascript:goToFinalEstimate()");
        }

        public void mainMenuBtnClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Detaches the shared WebView and starts over at the treatments and conditions screen. It
        /// goes straight to the activity's fragment manager and does not use ReplaceFragment.
        /// </summary>
        public void newEstimateBtnClicked(object sender, EventArgs e)
        {
            fragmentContainer.RemoveView(webView);
            Android.Support.V4.App.FragmentTransaction transaction = termsofUseActivity.SupportFragmentManager.BeginTransaction();
            ECC_TreatmentsAndConditionsFragment eccTCFragment = new ECC_TreatmentsAndConditionsFragment();
            transaction.Replace(Resource.Id.fragment_container, eccTCFragment);
            transaction.Commit();
        }

        /// <summary>
        /// Handles events raised by the page. Most of them record stepNumber (an empty string when
        /// absent) for a later hcceViewReady Bundle and then call back into the page or show an
        /// alert.
        /// </summary>
        public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            Dictionary<string, string> data = notificationData.getData();
            string element = notificationData.getElement();

            if (String.Equals(element, "GOTO_FACILITYLIST_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                stepNumber = data.ContainsKey("stepNumber") ? data["stepNumber"] : "";
                // stepNumber is placed into the JavaScript string without escaping, unlike the
                // member text in SwitchFamilyMembers.
                webView.LoadUrl("javascript:goToFacilityList('" + stepNumber + "')");
            }
            else if (String.Equals(element, "GOTO_PHYSICIANLIST_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                stepNumber = data.ContainsKey("stepNumber") ? data["stepNumber"] : "";
                webView.LoadUrl("javascript:goToPhysicianList('" + stepNumber + "')");
            }
            else if (String.Equals(element, "REMOVE_STEP_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                stepNumber = data.ContainsKey("stepNumber") ? data["stepNumber"] : "";
                string title = "Remove Step";
                // showing alert
                Android.App.AlertDialog.Builder alert = AlertUtils.ShowAlert(this.Context, "", title, "Ok", dismiss, null, null);
                alert.Create();
                this.dialog = alert.Show();
            }
            else if (String.Equals(element, "RESTORE_STEP_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                stepNumber = data.ContainsKey("stepNumber") ? data["stepNumber"] : "";
                string title = "Restore Step";
                // showing alert
                Android.App.AlertDialog.Builder alert = AlertUtils.ShowAlert(this.Context, "", title, "Ok", dismiss, null, null);
                alert.Create();
                this.dialog = alert.Show();
            }
            else if (String.Equals(element, "VIEW_PROFILE_CLICK", StringComparison.OrdinalIgnoreCase))
            {
                stepNumber = data.ContainsKey("stepNumber") ? data["stepNumber"] : "";
                // pidd is kept for a later facilitymoreinfo view, which is the only branch that
                // passes it on.
                pidd = data.ContainsKey("pidd") ? data["pidd"] : "";
                webView.LoadUrl("javascript:viewSelectedProviderProfile('" + stepNumber + "')");
            }
            else if (String.Equals(element, "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                // Session-end and timeout handling belongs to the activity.
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (String.Equals(element, "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }
            else if (String.Equals(element, "MEMBER_UPDATED", StringComparison.OrdinalIgnoreCase))
            {
                stepNumber = data.ContainsKey("stepNumber") ? data["stepNumber"] : "";
                // Unlike SwitchFamilyMembers, this sends the signed-in user's MemberId, whatever
                // member is chosen in the spinner.
                webView.LoadUrl("javascript:changeMemberForCarePath('" + CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.User.MemberId + "')");
            }

           
        }

        public void hcceErrorReceived(string error)
        {
            // Shows the error text through the same helper used for the loading indicator. The
            // returned dialog is not stored, so DismissLoadingIndicator and OnDestroy do not close
            // it.
            AlertUtils.DisplayLoadingDialog((Activity)termsofUseActivity, error);
        }

        /// <summary>
        /// Maps the page's viewid, compared ignoring case, to a native screen. A missing viewid
        /// becomes an empty string and matches no branch. Each navigating branch detaches the
        /// WebView before ReplaceFragment.
        /// </summary>
        public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {
            string viewid = data.ContainsKey("viewid") ? data["viewid"] : "";
            if (viewid != null && viewid.Equals("facilityresult", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                ECC_ProviderSearchFragment eccPSFragment = new ECC_ProviderSearchFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                // The facility and physician result lists differ only in the isFacility flag. Both
                // use the stepNumber stored by the last notification.
                bundle.PutString("carePathName", carePathName);
                bundle.PutBoolean("isFacility", true);
                bundle.PutString("stepNumber", stepNumber);
                eccPSFragment.Arguments = bundle;
                ReplaceFragment(eccPSFragment, "ECC_ProviderSearchFragment");
            }
            else if (viewid != null && viewid.Equals("physicianresult", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                ECC_ProviderSearchFragment eccPSFragment = new ECC_ProviderSearchFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutString("carePathName", carePathName);
                bundle.PutString("stepNumber", stepNumber);
                eccPSFragment.Arguments = bundle;
                ReplaceFragment(eccPSFragment, "ECC_ProviderSearchFragment");
            }
            else if (viewid != null && viewid.Equals("facilitymoreinfo", StringComparison.OrdinalIgnoreCase))
            {
                // Profile details come from this event, while stepNumber and pidd come from
                // earlier notifications.
                fullName = data.ContainsKey("fullName") ? data["fullName"] : "";
                rating = data.ContainsKey("rating") ? data["rating"] : "";
                group = data.ContainsKey("group") ? data["group"] : "";
                fragmentContainer.RemoveView(webView);
                ECC_ProviderProfileFragment eccPPFragment = new ECC_ProviderProfileFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutBoolean("isFacility", true);
                bundle.PutBoolean("isfromEstimate", true);
                bundle.PutString("stepNumber", stepNumber);
                bundle.PutString("getFullName", fullName);
                bundle.PutString("pidd", pidd);
                bundle.PutString("getGroup", group);
                bundle.PutString("getRating", rating);
                eccPPFragment.Arguments = bundle;
                ReplaceFragment(eccPPFragment, "ECC_ProviderProfileFragment");
            }
            else if (viewid != null && viewid.Equals("savecarepath", StringComparison.OrdinalIgnoreCase))
            {
                // savecarepath and savedialog open the same saved-estimate screen with the same
                // arguments.
                fragmentContainer.RemoveView(webView);
                ECC_SavedEstimateFragment eccSEFragment = new ECC_SavedEstimateFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutString("carePathName", carePathName);
                eccSEFragment.Arguments = bundle;
                ReplaceFragment(eccSEFragment, "ECC_SavedEstimateFragment");
            }
            else if (viewid != null && viewid.Equals("savedialog", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                ECC_SavedEstimateFragment eccSEFragment = new ECC_SavedEstimateFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutString("carePathName", carePathName);
                eccSEFragment.Arguments = bundle;
                ReplaceFragment(eccSEFragment, "ECC_SavedEstimateFragment");
            }

            else if (viewid != null && viewid.Equals("finalestimate", StringComparison.OrdinalIgnoreCase))
            {

                fragmentContainer.RemoveView(webView);
                ECC_FinalEstimateFragment eccFEFragment = new ECC_FinalEstimateFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutString("carePathName", carePathName);
                eccFEFragment.Arguments = bundle;
                ReplaceFragment(eccFEFragment, "ECC_FinalEstimateFragment");
            }
            else if (viewid != null && viewid.Equals("carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                // The only branch that stays on this screen: it records the page's personalized
                // flag.
                isPersonalized = data.ContainsKey("personalized") ? data["personalized"] : "";
            }
            else if (viewid != null && viewid.Equals("physicianmoreinfo", StringComparison.OrdinalIgnoreCase))
            {
                // The physician profile gets no isFacility, isfromEstimate or pidd. It gets extra
                // display lines and quality fields, each an empty string when the page omits it.
                fullName = data.ContainsKey("fullName") ? data["fullName"] : "";
                rating = data.ContainsKey("rating") ? data["rating"] : "";
                group = data.ContainsKey("group") ? data["group"] : "";
                fragmentContainer.RemoveView(webView);
                ECC_ProviderProfileFragment eccPPFragment = new ECC_ProviderProfileFragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutString("stepNumber", stepNumber);
                bundle.PutString("getFullName", fullName);
                bundle.PutString("getGroup", group);
                bundle.PutString("getRating", rating);
                bundle.PutString("tier1", data.ContainsKey("tier1") ? data["tier1"] : "");
                bundle.PutString("line1", data.ContainsKey("line1") ? data["line1"] : "");
                bundle.PutString("line2", data.ContainsKey("line2") ? data["line2"] : "");
                bundle.PutString("line3", data.ContainsKey("line3") ? data["line3"] : "");
                bundle.PutString("line4", data.ContainsKey("line4") ? data["line4"] : "");
                bundle.PutString("line5", data.ContainsKey("line5") ? data["line5"] : "");
                bundle.PutString("qeCode", data.ContainsKey("qeCode") ? data["qeCode"] : "");
                bundle.PutString("isStateOfOhio", data.ContainsKey("isStateOfOhio") ? data["isStateOfOhio"] : "");
                bundle.PutString("isSelectArrow", data.ContainsKey("isSelectArrow") ? data["isSelectArrow"] : "");
                bundle.PutString("csQualityBriefDesc", data.ContainsKey("csQualityBriefDesc") ? data["csQualityBriefDesc"] : "");
                eccPPFragment.Arguments = bundle;
                ReplaceFragment(eccPPFragment, "ECC_ProviderProfileFragment");
            }
            else if (viewid != null && viewid.Equals("carepathmoreinfo", StringComparison.OrdinalIgnoreCase))
            {

                // The more-info screen is titled with the page's dynamicPageTitle instead of
                // carePathName, and it gets the care path code read from the activity.
                string dynamicPageTitle = data.ContainsKey("dynamicPageTitle") ? data["dynamicPageTitle"] : "";
                fragmentContainer.RemoveView(webView);
                ECC_MoreInformation_Fragment eccMIFragment = new ECC_MoreInformation_Fragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();
                bundle.PutBoolean("comingFromDetailsPage", true);
                bundle.PutString("carePathName", dynamicPageTitle);
                bundle.PutString("carePathCode", carePathCode);
                eccMIFragment.Arguments = bundle;
                ReplaceFragment(eccMIFragment, "ECC_MoreInformation_Fragment");
            }
            else if (viewid != null && viewid.Equals("estimateHelp", StringComparison.OrdinalIgnoreCase))
            {
                fragmentContainer.RemoveView(webView);
                ECC_Help_Fragment ch_Fragment = new ECC_Help_Fragment();
                ReplaceFragment(ch_Fragment, "ECC_Help_Fragment");
            }
            else if (viewid != null && viewid.Equals("changelocation", StringComparison.OrdinalIgnoreCase))
            {

                fragmentContainer.RemoveView(webView);
                ECC_ChangeLocation_Fragment eccPPFragment = new ECC_ChangeLocation_Fragment();
                Android.OS.Bundle bundle = new Android.OS.Bundle();

                // carepathID comes from the launch arguments, so it is null when the caller did
                // not supply it.
                bundle.PutString("carepathID", carepathID);

                bundle.PutBoolean("isChangeLocation", true);

                eccPPFragment.Arguments = bundle;
                ReplaceFragment(eccPPFragment, "ECC_ChangeLocation_Fragment");
            }
        }

        /// <summary>
        /// OK callback for the Remove/Restore alerts, also used by OnDestroy. It is a no-op when no
        /// alert exists or the alert is already hidden.
        /// </summary>
        public void dismiss()
        {
            if (dialog != null && dialog.IsShowing)
                dialog.Dismiss();
        }

        /// <summary>
        /// Closes both dialogs and drops the references before the base teardown, so nothing holds
        /// a dialog for this destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            dismiss();
            dialog = null;
            DismissLoadingIndicator();
            loadingDialog = null;
            base.OnDestroy();
        }

        public void handleWebViewFailureLoading(string error)
        {
            AlertUtils.DisplayLoadingDialog((Activity)termsofUseActivity, error);
        }

        /// <summary>
        /// Back has three outcomes. From more info it asks the page for the care path's info view
        /// when a code is known, and stays here otherwise. From saved care paths it returns to the
        /// saved-estimates list. In all other cases it goes to the personal estimate screen.
        /// </summary>
        public override void handleBackButton()
        {
            if (isFromMoreInfo)
            {
                if (carePathCode != null)
                {
                    webView.LoadUrl("javascript:getMoreInfo('" + carePathCode + "')");
                }
            }
            else
            {
                if (isFromSavedCarePaths)
                {
                    // These two paths commit a transaction directly on the activity's fragment
                    // manager, after detaching the shared WebView as the forward navigations do.
                    fragmentContainer.RemoveView(webView);
                    Android.Support.V4.App.FragmentTransaction transaction = termsofUseActivity.SupportFragmentManager.BeginTransaction();
                    ECC_RetrieveSavedEstimateFragment eccRSEFragment = new ECC_RetrieveSavedEstimateFragment(termsofUseActivity);
                    transaction.Replace(Resource.Id.fragment_container, eccRSEFragment);
                    transaction.Commit();
                }
                else
                {
                    fragmentContainer.RemoveView(webView);
                    Android.Support.V4.App.FragmentTransaction transaction = termsofUseActivity.SupportFragmentManager.BeginTransaction();
                    ECC_PersonalEstiamte_Fragment eccPEFragment = new ECC_PersonalEstiamte_Fragment();
                    transaction.Replace(Resource.Id.fragment_container, eccPEFragment);
                    transaction.Commit();
                }
            }
        }
    }
}
