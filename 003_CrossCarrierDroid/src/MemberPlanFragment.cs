/*
 * Shows a member's medical plan coverage as a list with one toggle button per coverage type, plus
 * links that open web pages chosen by the user's kind of financial account. Android calls
 * OnCreateView to inflate the layout and wire the fixed links, then OnActivityCreated, which
 * fetches the plan once and fills the RecyclerView and coverage buttons. OnStart then loads
 * financial accounts, sorts the user into HSA, HRA or other through getHSAData and getHRAData, and
 * shows or hides link sections by user configuration. The fields typeOfUser and otherAccountType
 * carry that result into the click handlers, which pass it to the web view activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using Java.Lang;
using Exception = System.Exception;
using Task = System.Threading.Tasks.Task;

namespace CrossCarrier.Droid
{
    public class MemberPlanFragment : Fragment
    {
        ProgressBar progressBar;
        RecyclerView memberPlanRecyclerView;
        RecyclerView.LayoutManager layoutManager;
        MemberPlanAdapter memberPlanAdapter;
        /// <summary>
        /// Full set of plan members from the last load, kept apart from memberPlanData so a
        /// filtered view can be restored.
        /// </summary>
        List<PlanMember> memberPlanList;
        /// <summary>
        /// The list instance the adapter holds; it is refilled in place so the adapter's reference
        /// stays the same.
        /// </summary>
        List<PlanMember> memberPlanData;
        /// <summary>
        /// Cached medical plan; once it is non-null, LoadMemberPlanData skips the network call.
        /// </summary>
        MemberPlanDeductible memberPlan;
        IMemberPlanService memberPlanSvc;
        public FinancialAccount hraObject;
        public List<FinancialAccount> hsaObjectList;

        IFinancialService financialService;
        List<FinancialAccount> accounts;
        /// <summary>
        /// Set to true by getHRAData or getHSAData when there are no accounts or the first account
        /// is neither HSA nor HRA. It is only ever set to true in this class, and OnStart reads it
        /// to show the help-with-coverage link.
        /// </summary>
        bool otherAccountType;

        public LinearLayout doctorsAndWorksLL, coverageplanLL;
        public TextView howMyPlanWorks, whatToDoAtTheDoctors, helpWithConverage, assistanceCoveragePlan, medicalTextview;
        /// <summary>
        /// Holds "HSA", "HRA" or "other" and is sent as the typeofUser extra by each link handler;
        /// it is null until OnStart or a classifier assigns it.
        /// </summary>
        string typeOfUser;

        LinearLayout coverageTypeButtonContainer;

        /// <summary>
        /// Created in OnCreate; its token is passed to the member plan request.
        /// </summary>
        CancellationTokenSource CTS;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            memberPlanSvc = App.Resolve<IMemberPlanService>();
            financialService = App.Resolve<IFinancialService>();
            CTS = new CancellationTokenSource();
        }
        public override void OnResume()
        {
            base.OnResume();
            // Called on every resume, so each return to this fragment reports the page view again.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:coverage:view all coverage", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:coverage:view all coverage"));
        }
        /// <summary>
        /// Because the method is async void, Android does not wait for it; the lines after the
        /// await run only once accounts have loaded.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();
            // Leaves accounts null if both the cache and the service give nothing, and both
            // classifiers then treat the user as other.
            await GetFinancialData();
            // getHSAData runs first and getHRAData may overwrite typeOfUser, but the branch below
            // sets it again from their results. Example: accounts [HSA, HRA] give a one-item HSA
            // list and an HRA object, and the user ends as "HSA" because the HSA check comes
            // first.
            hsaObjectList = getHSAData(accounts);
            hraObject = getHRAData(accounts);
            if (hsaObjectList != null && hsaObjectList.Count > 0)
            {
                typeOfUser = "HSA";
            }
            else if (hraObject != null)
            {
                typeOfUser = "HRA";
            }
            else
            {
                // With no HSA account and no qualifying HRA account, the plan links are hidden and
                // typeOfUser keeps what the classifiers set.
                doctorsAndWorksLL.Visibility = ViewStates.Gone;
            }

            if (Configuration.SharedConfiguration.IsEandIUser() || Configuration.SharedConfiguration.IsGEUser())
            {
                // The handler is removed before being added, so repeated OnStart calls leave
                // exactly one handler attached.
                if (otherAccountType)
                {
                    typeOfUser = "other";
                    coverageplanLL.Visibility = ViewStates.Visible;
                    helpWithConverage.Clickable = true;
                    helpWithConverage.TextFormatted = Html.FromHtml("<u>Help with your Coverage</u>");
                    helpWithConverage.Click -= launchWebViewHelpWithYourConverage;
                    helpWithConverage.Click += launchWebViewHelpWithYourConverage;
                    assistanceCoveragePlan.Visibility = ViewStates.Gone;
                }
            }
            // These user kinds hide both link sections, overriding anything shown above, so this
            // check must stay after them.
            if (Configuration.SharedConfiguration.IsCandSUser() || Configuration.SharedConfiguration.IsGlobalUser())
            {
                coverageplanLL.Visibility = ViewStates.Gone;
                doctorsAndWorksLL.Visibility = ViewStates.Gone;
            }

            if (Configuration.SharedConfiguration.User.UserType.ToString().ToLower().Contains("dorlezo") || Configuration.SharedConfiguration.IsGlobalUser())
            {
                assistanceCoveragePlan.Visibility = ViewStates.Visible;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false because the fragment manager adds the returned view
            // to the container itself.
            var view = inflater.Inflate(Resource.Layout.layout_member_network, container, false);
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Coverage");
            }
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            memberPlanRecyclerView = (RecyclerView)view.FindViewById(Resource.Id.member_network_recycler_view);
            coverageplanLL = (LinearLayout)view.FindViewById(Resource.Id.upcoming_in_network_ll);
            helpWithConverage = (TextView)view.FindViewById(Resource.Id.help_with_your_coverage);
            doctorsAndWorksLL = (LinearLayout)view.FindViewById(Resource.Id.how_plan_works_ll);
            howMyPlanWorks = (TextView)view.FindViewById(Resource.Id.how_my_plan_works);
            whatToDoAtTheDoctors = (TextView)view.FindViewById(Resource.Id.what_to_do_at_the_doctor);
            assistanceCoveragePlan = (TextView)view.FindViewById(Resource.Id.assistance_coverage_plan);
            medicalTextview = (TextView)view.FindViewById(Resource.Id.medical_textview);

            medicalTextview.Text = Localization.SharedLocalization.GetString("Coverages_Medical");
            whatToDoAtTheDoctors.Text = Localization.SharedLocalization.GetString("Coverages_WhatToDoAtTheDoctor");
            howMyPlanWorks.Text = Localization.SharedLocalization.GetString("Coverages_HowMyPlanWorks");
            helpWithConverage.Text = Localization.SharedLocalization.GetString("Coverages_HelpWithYourCoverage");

            howMyPlanWorks.Clickable = true;
            whatToDoAtTheDoctors.Clickable = true;

            // getHSAData may also make whatToDoAtTheDoctors visible later, during OnStart.
            if (Configuration.SharedConfiguration.IsGEUser() || Configuration.SharedConfiguration.IsStandardUser())
            {
                howMyPlanWorks.Visibility = ViewStates.Visible;
                whatToDoAtTheDoctors.Visibility = ViewStates.Visible;
            }

            if (Configuration.SharedConfiguration.User.UserType == UserType.DORDEDEX)
            {
                var assistanceText = new SpannableString(Localization.SharedLocalization.GetString("Coverages_Assistance"));
                assistanceCoveragePlan.TextFormatted = Html.FromHtml(assistanceText.ToString());
                var clickableSpan = new MyClickableSpan();
                clickableSpan.Click = v => GlobalMeAssistance_Click();
                // ExclusiveExclusive covers characters 62 through 71, ten characters, and keeps
                // the span from growing when text is inserted at either edge.
                assistanceText.SetSpan(clickableSpan, 62, 72, SpanTypes.ExclusiveExclusive);
                assistanceCoveragePlan.TextFormatted = assistanceText;
                // LinkMovementMethod is what routes a tap on the text to the span's OnClick.
                assistanceCoveragePlan.MovementMethod = new LinkMovementMethod();
            }
            else
            {
                assistanceCoveragePlan.Visibility = ViewStates.Gone;
            }

            // These replace the localized texts set above with underlined HTML versions.
            string howMyPlanWorksText = "<u>How My Plan Works</u>";
            string whatToDoAtTheDoctorsText = "<u>What to Do at the Doctor</u>";
            howMyPlanWorks.TextFormatted= Html.FromHtml(howMyPlanWorksText);
            whatToDoAtTheDoctors.TextFormatted = Html.FromHtml(whatToDoAtTheDoctorsText);
            howMyPlanWorks.Click += launchWebViewHowMyPlanWorks;
            whatToDoAtTheDoctors.Click += launchWebViewWhatToDoAtDoctors;

            layoutManager = new LinearLayoutManager(Activity);
            memberPlanRecyclerView.SetLayoutManager(layoutManager);

            coverageTypeButtonContainer = (LinearLayout)view.FindViewById(Resource.Id.coverage_button_container);
            // Emptied so BuildCoverageTypes starts from an empty row.
            coverageTypeButtonContainer.RemoveAllViews();
            return view;
        }

        public override void OnStop()
        {
            base.OnStop();
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Runs after OnCreateView, so progressBar and the RecyclerView exist when loading
            // starts.
            LoadMemberPlanData();
        }
        void GlobalMeAssistance_Click()
        {
            var url = EnvManager.Instance.GetGlobalUrlForPath(WebViewConstants.Global.GET_ASSISTANCE_SERVICE_REQUEST);
            Intent intent = new Intent(this.Activity, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("WebViewTitle", "About Assistance Services");
            intent.PutExtra("GlobalMeWebViewURL", url);
            StartActivity(intent);
        }
        /// <summary>
        /// Rebuilds both lists on every call and reuses memberPlan when it is already loaded, so
        /// only the first call hits the service.
        /// </summary>
        private async void LoadMemberPlanData()
        {
            memberPlanList = new List<PlanMember>();
            memberPlanData = new List<PlanMember>();
            progressBar.Visibility = ViewStates.Visible;
            if (memberPlan == null)
            {
                // If the response is missing or not Ok, memberPlan stays null and the else branch
                // just hides the progress bar.
                var response = await memberPlanSvc.GetMemberPlanAPI(CTS.Token);
                if (response != null && response.Status == ServiceResponseStatus.Ok)
                {
                    memberPlan = response.Data.medical;
                }
            }
            if (memberPlan != null)
            {
                memberPlanList.AddRange(MemberPlanDeductible.getMemberPlans(memberPlan));
                memberPlanData.AddRange(memberPlanList);
                // The adapter starts on the first coverage type, which matches the button
                // BuildCoverageTypes marks focused first.
                memberPlanAdapter = new MemberPlanAdapter(memberPlanData, memberPlan.GetCoverageTypes().First(), Activity, memberPlan);
                memberPlanRecyclerView.SetAdapter(memberPlanAdapter);
                progressBar.Visibility = ViewStates.Invisible;
                // Called after the adapter is set because the button handler,
                // CoverageTypeSelected, uses memberPlanAdapter.
                BuildCoverageTypes();
            }
            else
            {
                progressBar.Visibility = ViewStates.Invisible;
            }

        }


        void BuildCoverageTypes()
        {
            // Activity is null once the fragment is detached, for example while the request was
            // pending; then no buttons are built.
            if (Activity != null)
            {
                var coverageTypes = memberPlan.GetCoverageTypes().ToList();
                int count = 0;
                foreach (var type in coverageTypes)
                {
                    var coverageButton = new CCCoverageButton(Activity, null, Resource.Style.CCCoverageButton);
                    coverageButton.CoverageType = type;
                    coverageButton.Text = MemberPlanDeductible.GetTitleOfNetwork(type);
                    coverageButton.SetTextColor(BrandManager.GetPrimaryColor());
                    // Each button gets weight 1, so buttons split the row width equally; three
                    // coverage types give each a third.
                    coverageButton.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
                    coverageButton.Gravity = GravityFlags.Center;
                    coverageButton.Click += CoverageTypeSelected;
                    // Only the button at index 0 starts focused.
                    coverageButton.SetIsFocused(count == 0);

                    coverageTypeButtonContainer.AddView(coverageButton);
                    count++;
                }
            }
        }

        /// <summary>
        /// Walks every child so only the tapped button is focused, then switches the adapter's tier
        /// and redraws the list.
        /// </summary>
        private void CoverageTypeSelected(object sender, EventArgs e)
        {
            var coverageButton = sender as CCCoverageButton;
            CoverageType2 coverageType = coverageButton.CoverageType;
            for (int i = 0; i < coverageTypeButtonContainer.ChildCount; i++)
            {
                var childCoverageButton = coverageTypeButtonContainer.GetChildAt(i) as CCCoverageButton;
                if (childCoverageButton == coverageButton)
                {
                    childCoverageButton.SetIsFocused(true);
                }
                else
                {
                    childCoverageButton.SetIsFocused(false);
                }
            }
            memberPlanAdapter.Tier = coverageType;
            memberPlanRecyclerView.GetAdapter().NotifyDataSetChanged();
        }

        void ItemSelectedHandler(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e.Position == 0)
            {
                memberPlanData.Clear();
                memberPlanData.AddRange(memberPlanList);
            }
            else
            {
                memberPlanData.Clear();
                memberPlanData.Add(memberPlanList[e.Position - 1]);
            }
            memberPlanAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns the first HraGeneric account whose accountName is non-null and whose lowercased
        /// AccountName lacks the excluded text; an early return leaves typeOfUser and
        /// otherAccountType untouched. Otherwise it judges by the first account alone and returns
        /// null. Example: a single HRA account with an excluded name sets typeOfUser to "HRA" yet
        /// returns null, so OnStart hides the plan links.
        /// </summary>
        public FinancialAccount getHRAData(List<FinancialAccount> accountsList)
        {
            if (accountsList != null && accountsList.Count > 0)
            {
                FinancialAccount accountObject = accountsList[0];
                foreach (FinancialAccount account in accountsList)
                {
                    if (account.AccountType == AccountType.HraGeneric && account.accountName != null &&
                        !account.AccountName.ToLower().Contains("wageworks"))
                    {
                        return account;
                    }
                }
                if (accountObject.AccountType == AccountType.HraGeneric)
                {
                    typeOfUser = "HRA";
                }
                else
                {
                    if (accountObject.AccountType == AccountType.HsaGeneric)
                    {
                        typeOfUser = "HSA";
                        whatToDoAtTheDoctors.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        otherAccountType = true;
                        typeOfUser = "other";
                    }
                }
            }
            else
            {
                otherAccountType = true;
                typeOfUser = "other";
            }
            return null;
        }

        /// <summary>
        /// Collects every HsaGeneric account in order, then, like getHRAData, judges by the first
        /// account alone. Example: [HRA, HSA] returns the one HSA account, but typeOfUser ends as
        /// "HRA" because the first account decides last.
        /// </summary>
        public List<FinancialAccount> getHSAData(List<FinancialAccount> accountsList)
        {
            List<FinancialAccount> accountList = new List<FinancialAccount>();
            if (accountsList != null && accountsList.Count > 0)
            {
                FinancialAccount accountObject = accountsList[0];
                foreach (FinancialAccount account in accountsList)
                {
                    if (account.AccountType == AccountType.HsaGeneric)
                    {
                        accountList.Add(account);
                        typeOfUser = "HSA";
                    }
                }
                if (accountObject.AccountType == AccountType.HsaGeneric)
                {
                    typeOfUser = "HSA";
                    // Showing this link here means an HSA first account exposes it even for users
                    // whose configuration hid it in OnCreateView.
                    whatToDoAtTheDoctors.Visibility = ViewStates.Visible;
                }
                else
                {
                    if (accountObject.AccountType == AccountType.HraGeneric)
                    {
                        typeOfUser = "HRA";
                    }
                    else
                    {
                        otherAccountType = true;
                        typeOfUser = "other";
                    }
                }
            }
            else
            {
                otherAccountType = true;
                typeOfUser = "other";
            }
            return accountList;
        }
        /// <summary>
        /// Uses the cached accounts when the cache holds a non-empty list; otherwise it asks the
        /// service. A service result is not written back to the cache, and on a failed response
        /// accounts keeps its previous value.
        /// </summary>
        private async Task GetFinancialData()
        {
            if (DataHolder.DataHolder.Instance.FinancialAccountsResponse != null)
            {
                accounts = DataHolder.DataHolder.Instance.FinancialAccountsResponse.financialAccounts;
                if (accounts == null || accounts.Count == 0)
                {
                    ServiceResponse<FinancialAccountsResponse> getAccountsResponse = await financialService.GetAccounts();
                    if (getAccountsResponse != null && getAccountsResponse.Status == ServiceResponseStatus.Ok)
                    {
                        FinancialAccountsResponse response = getAccountsResponse.Data;
                        accounts = response.financialAccounts;
                    }
                }
            }
            else
            {
                ServiceResponse<FinancialAccountsResponse> getAccountsResponse = await financialService.GetAccounts();
                if (getAccountsResponse != null && getAccountsResponse.Status == ServiceResponseStatus.Ok)
                {
                    FinancialAccountsResponse response = getAccountsResponse.Data;
                    accounts = response.financialAccounts;
                }
            }
        }

        /// <summary>
        /// All three launchers open the same activity and differ only in the type extra. Each reads
        /// typeOfUser at tap time, so a tap before OnStart finishes sends whatever value it holds
        /// then.
        /// </summary>
        void launchWebViewHowMyPlanWorks(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "howmyplanworks");
            intent.PutExtra("typeofUser", typeOfUser);
            this.StartActivity(intent);
        }

        void launchWebViewWhatToDoAtDoctors(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "whattodoatdoctors");
            intent.PutExtra("typeofUser", typeOfUser);
            this.StartActivity(intent);
        }

        void launchWebViewHelpWithYourConverage(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "helpwithyourconverage");
            intent.PutExtra("typeofUser", typeOfUser);
            this.StartActivity(intent);
        }


        /// <summary>
        /// A span that forwards taps to a settable delegate and draws its range blue and
        /// underlined.
        /// </summary>
        class MyClickableSpan : ClickableSpan
        {
            public Action<View> Click;
            public override void OnClick(View widget)
            {
                // With no delegate assigned, a tap on the span does nothing.
                if (Click != null)
                {
                    Click(widget);
                }
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                base.UpdateDrawState(ds);
                // Set after the base call so the fixed blue replaces the theme's link color.
                ds.Color = global::Android.Graphics.Color.Blue;
                ds.UnderlineText = true;
            }
        }
    }
}
