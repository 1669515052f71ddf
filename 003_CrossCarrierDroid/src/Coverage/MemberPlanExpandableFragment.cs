/*
 * Builds the coverage screen: an expandable list with one group per enabled coverage (Medical,
 * Dental, Vision) and a row of segmented buttons for the plan's coverage types. After the activity
 * is created, LoadMemberPlanData fetches plan data unless both plans are already held, then loads
 * financial accounts from the shared cache or the financial service, derives the HSA list and HRA
 * account, and hands everything to ExpandableListAdapter before building the buttons. OnStart
 * re-reads the financial accounts too; both paths are async void, so they can interleave and write
 * the same fields. Expanding a group collapses the one open before it and reports an analytics
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Support.V4.App;
using System.Threading;
using CrossCarrier.Services;
using CrossCarrier.Model;
using Android.Content;
using CrossCarrier.Model.Configuration;
using Com.Adobe.Mobile;
using Java.Util;
using CrossCarrier;
using CrossCarrier.Enums;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Droid.Coverage
{
    public class MemberPlanExpandableFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Position of the last expanded group; -1 means none has been expanded yet.
        /// </summary>
        int previousGroup = -1;
        ProgressBar progressBar;
        RecyclerView memberPlanRecyclerView;
        RecyclerView.LayoutManager layoutManager;
        MemberPlanAdapter memberPlanAdapter;
        List<PlanMember> memberPlanList;
        List<PlanMember> memberPlanData;
        List<PlanMember> dentalPlanList;
        List<PlanMember> dentalPlanData;
        MemberPlanDeductible memberPlan;
        MemberPlanDeductible dentalPlan;
        IMemberPlanService memberPlanSvc;

		public FinancialAccount hraObject;

        public List<FinancialAccount> hsaObjectList;

        IFinancialService financialService;
        List<FinancialAccount> accounts;

        /// <summary>
        /// otherAccountType and typeOfUser are set by getHRAData and getHSAData from the first
        /// account's type; the flag is only ever set to true in this class.
        /// </summary>
        bool otherAccountType;

        public LinearLayout doctorsAndWorksLL;
        public LinearLayout coverageplanLL;

        public TextView howMyPlanWorks, whatToDoAtTheDoctors, helpWithConverage;

        public TextView assistanceCoveragePlan;

        public TextView medicalTextview;

        string typeOfUser;

        private LinearLayout coverageTypeButtonContainer;

        /// <summary>
        /// Created in OnCreate; its token is passed to the member plan request.
        /// </summary>
        CancellationTokenSource CTS;

        public MemberPlanExpandableFragment()
        {
        }

        /// <summary>
        /// Keeps the activity for use before attachment; OnCreate replaces it with the attached
        /// activity when that is a MemberPlanActivity, and keeps this one otherwise.
        /// </summary>
        public MemberPlanExpandableFragment(MemberPlanActivity activity)
        {
            this.activity = activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Activity as MemberPlanActivity ?? activity;
            memberPlanSvc = CrossCarrier.App.Resolve<IMemberPlanService>();
            financialService = CrossCarrier.App.Resolve<IFinancialService>();
            CTS = new CancellationTokenSource();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var view = inflater.Inflate(Resource.Layout.fragment_memeber_plan_expandable, container, false);

            // The toolbar title is set only when the host activity supports it.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Coverage");
            }

            progressBar = view.FindViewById<ProgressBar>(Resource.Id.pbMemberPlanLoadIndicator);
            expListView = view.FindViewById<ExpandableListView>(Resource.Id.lvExp);

            DisplayMetrics dm = new DisplayMetrics();

            Activity.WindowManager.DefaultDisplay.GetMetrics(dm);

            int width = dm.WidthPixels;

            // SetIndicatorBoundsRelative exists from API 18 on, so older devices use the absolute
            // variant. Both place the group indicator between 50 and 10 dp from the right edge: at
            // 1080 px width and density 2.625 that is 1080 - 131 = 949 to 1080 - 26 = 1054.
            if ((int)global::Android.OS.Build.VERSION.SdkInt < 18)
            {
                expListView.SetIndicatorBounds(width - GetDipsFromPixel(50), width - GetDipsFromPixel(10));
            }
            else
            {
                expListView.SetIndicatorBoundsRelative(width - GetDipsFromPixel(50), width - GetDipsFromPixel(10));
            }

            // Recreated with each view; LoadMemberPlanData fills them, and the header order
            // (Medical, Dental, Vision) sets the group positions.
            listDataHeader = new List<string>();
            listDataChild = new Dictionary<string, MemberPlanDeductible>();
            
            this.coverageTypeButtonContainer = (LinearLayout)view.FindViewById(Resource.Id.coverage_type_button_container);
            // Emptied so buttons from an earlier view are not kept; BuildCoverageTypes adds new
            // ones once data has loaded.
            coverageTypeButtonContainer.RemoveAllViews();
            expListView.GroupExpand += (sender, e) => 
            {
                // Only one group stays open: expanding another collapses the one expanded last.
                if (e.GroupPosition != previousGroup)
                    expListView.CollapseGroup(previousGroup);
                previousGroup = e.GroupPosition;

                // The adapter is null until plan data has loaded, so expansions before then report
                // no analytics.
                if (this.listAdapter != null)
                {
                    string key = (string)this.listAdapter.GetGroup(e.GroupPosition);
                    string state = $"dordedex:health4me:coverage:view {key.ToLower()}";

                    Com.Adobe.Mobile.Analytics.TrackState(state, AdobeAnalyticsHelper.CreateAnalyticDictionary(true, state));
                }
            };

            expListView.GroupCollapse += (sender, e) =>
            {
                
            };

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:coverage:coverages menu", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:coverage:coverages menu"));
        }

        /// <summary>
        /// Despite the name, this turns density-independent pixels into physical pixels by
        /// multiplying by the density and rounding to the nearest whole number: 50 at density 2.0
        /// gives (int)(100 + 0.5) = 100.
        /// </summary>
        public int GetDipsFromPixel(float pixels)
        {
            // Get the screen's density scale
            float scale = this.Resources.DisplayMetrics.Density;
            // Convert the dps to pixels, based on density scale
            return (int)(pixels * scale + 0.5f);
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        public DashBoardDisplayCoverageTypes DisplayCoverageType;
        private MemberPlanActivity activity;
        private ExpandableListAdapter listAdapter;
        private ExpandableListView expListView;
        private List<string> listDataHeader;
        private Dictionary<string, MemberPlanDeductible> listDataChild;

        /// <summary>
        /// Click handler for each coverage button: focuses the tapped button, unfocuses every other
        /// child of the container and tells the adapter which coverage type to show. It treats
        /// every child as a CCCoverageButton, which holds because BuildCoverageTypes adds only
        /// those after the container is emptied.
        /// </summary>
        void CoverageTypeSelected(object sender, EventArgs e)
        {
            CCCoverageButton button = sender as CCCoverageButton;
            var selectedCoverageType = button.CoverageType;
            for (int i = 0; i < coverageTypeButtonContainer.ChildCount; i++)
            {
                var cCCoverageButton = coverageTypeButtonContainer.GetChildAt(i) as CCCoverageButton;
                if (cCCoverageButton == button)
                {
                    cCCoverageButton.SetIsFocused(true);
                }
                else
                {
                    cCCoverageButton.SetIsFocused(false);
                }
            }
            listAdapter.UpdateCoverageType(selectedCoverageType);

        }


        /// <summary>
        /// Creates one segmented button per coverage type of the chosen plan, each with layout
        /// weight 1 so the buttons share the row equally, and focuses only the first.
        /// </summary>
        void BuildCoverageTypes()
        {

            MemberPlanDeductible data = null;

            // && binds tighter than ||, so this reads (memberPlan != null && members != null) ||
            // family != null; with a null plan the null-conditional family check is false, so the
            // body never runs on null. Medical is preferred unless its message marks a failed
            // medical load.
            if (memberPlan != null && memberPlan?.members != null || memberPlan?.family != null)
            {
                if (memberPlan.message != "Medical Coverages Failed")
                {
                    data = memberPlan;
                }
            }

            // Dental supplies the coverage types only when medical did not.
            if (data == null && (dentalPlan != null && dentalPlan?.members != null || dentalPlan?.family != null))
            {
                data = dentalPlan;
            }

            // Nothing is built if the fragment has no activity or neither plan has data.
            if (activity != null && data != null && data.GetCoverageTypes() != null)
            {
                List<CoverageType2> list = data.GetCoverageTypes().ToList();

                int i = 0;
                foreach (var item in list)
                {
                    var button = new CCCoverageButton(activity, null, Resource.Style.segmentedButton);
                    button.CoverageType = item;
                    button.Text = MemberPlanDeductible.GetTitleOfNetwork(item);
                    button.SetTextColor(BrandManager.GetPrimaryColor());
                    button.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
                    button.Gravity = GravityFlags.Center;
                    button.Click += CoverageTypeSelected;
                    button.SetIsFocused(i == 0);
                    this.coverageTypeButtonContainer.AddView(button);
                    i++;
                }
            }
        }

        /// <summary>
        /// Each start reloads the financial accounts and recomputes hsaObjectList and hraObject.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            await GetFinancialData();

            hsaObjectList = getHSAData(accounts);

            hraObject = getHRAData(accounts);
        }

        /// <summary>
        /// The plan load starts here, after the view exists, because it writes to progressBar,
        /// expListView and the header and child collections made in OnCreateView.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            LoadMemberPlanData();

        }

        private async void LoadMemberPlanData()
        {
            memberPlanList = new List<PlanMember>();
            memberPlanData = new List<PlanMember>();

            // Loading Indicator
            progressBar.Visibility = ViewStates.Visible;

            // The request is made only while either plan is missing; once both are held, no
            // headers are added.
            if (memberPlan == null || dentalPlan == null)
            {
                var response = await memberPlanSvc.GetMemberPlanAPI(CTS.Token);

                if (response != null && response.Status == ServiceResponseStatus.Ok)
                {

                    // A coverage gets a header only when configuration enables it and the response
                    // has member or family data for it. DisplayCoverageType ends as the last
                    // coverage added, so Dental wins when both are present.
                    if (Configuration.SharedConfiguration.IsCoverageOn() &&
                        (response.Data?.medical?.members != null || response.Data?.medical?.family != null))
                    {
                        memberPlan = response.Data.medical;
                        DisplayCoverageType = DashBoardDisplayCoverageTypes.Medical;
                        memberPlan.CoverageType = DisplayCoverageType;
                        listDataHeader.Add("Medical");
                    }

                    if (Configuration.SharedConfiguration.IsDentalOn() &&
                        (response.Data?.dental?.members != null || response.Data?.dental?.family != null))
                    {
                        dentalPlan = response.Data.dental;
                        DisplayCoverageType = DashBoardDisplayCoverageTypes.Dental;
                        dentalPlan.CoverageType = DisplayCoverageType;
                        listDataHeader.Add("Dental");
                    }

                    // Vision needs no response data: when enabled it gets a header and an empty
                    // deductible as its child.
                    if (Configuration.SharedConfiguration.IsVisionOn())
                    {
                        listDataHeader.Add("Vision");
                        listDataChild.Add("Vision", new MemberPlanDeductible() { });
                    }

                }
                else
                {
                    // A failed or missing response leaves no headers.
                    listDataHeader.Clear();
                }
            }

            await GetFinancialData();

            hsaObjectList = getHSAData(accounts);

            hraObject = getHRAData(accounts);

            // Medical and Dental children are added after the financial data is loaded, so the
            // adapter receives plan, HSA and HRA data together. With neither plan, no adapter is
            // set and only the progress bar is hidden.
            if (memberPlan != null || dentalPlan != null)
            {
                // preparing list data  
                if (memberPlan != null)
                {
                    listDataChild.Add("Medical", this.memberPlan);
                }

                if (dentalPlan != null)
                {
                    listDataChild.Add("Dental", this.dentalPlan);
                }

                // setting list adapter  
                listAdapter = new ExpandableListAdapter(activity, listDataHeader, listDataChild, memberPlan, hsaObjectList, hraObject);
                expListView.SetAdapter(listAdapter);
                BuildCoverageTypes();
                progressBar.Visibility = ViewStates.Invisible;
            }
            else
            {
                progressBar.Visibility = ViewStates.Invisible;
            }

        }

        /// <summary>
        /// Returns the first HRA account that has a name and whose lowercase name lacks the
        /// excluded provider text. When none matches it returns null and records the user type from
        /// the first account; a null or empty list counts as other. typeOfUser is left unchanged
        /// when a match is returned.
        /// </summary>
        public FinancialAccount getHRAData(List<FinancialAccount> accountsList)
        {
            if (accountsList != null && accountsList.Count > 0)
            {
                var financialAccount = accountsList[0];

                foreach (FinancialAccount account in accountsList)
                {
                    if (account.AccountType == AccountType.HRA && account.accountName != null && !account.AccountName.ToLower().Contains("wageworks"))
                    {
                        return account;
                    }
                }

                if (financialAccount.AccountType == AccountType.HRA)
                {
                    typeOfUser = "HRA";
                }
                else if (financialAccount.AccountType == AccountType.HSA)
                {
                    typeOfUser = "HSA";
                }
                else
                {
                    otherAccountType = true;
                    typeOfUser = "other";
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
        /// Collects every HSA account in list order and never returns null. typeOfUser is finally
        /// set from the first account's type, overriding the loop's value: for accounts [HRA, HSA]
        /// the result holds the HSA account but typeOfUser ends as HRA.
        /// </summary>
        public List<FinancialAccount> getHSAData(List<FinancialAccount> accountsList)
        {
            var resultList = new List<FinancialAccount>();
            if (accountsList != null && accountsList.Count > 0)
            {
                var financialAccount = accountsList[0];

                foreach (FinancialAccount account in accountsList)
                {
                    if (account.AccountType == AccountType.HSA)
                    {
                        resultList.Add(account);
                        typeOfUser = "HSA";
                    }
                }

                if (financialAccount.AccountType == AccountType.HSA)
                {
                    typeOfUser = "HSA";
                }
                else if (financialAccount.AccountType == AccountType.HRA)
                {
                    typeOfUser = "HRA";
                }
                else
                {
                    otherAccountType = true;
                    typeOfUser = "other";
                }
            }
            else
            {
                otherAccountType = true;
                typeOfUser = "other";
            }

            return resultList;
        }

        /// <summary>
        /// Fills accounts from the shared DataHolder cache and calls the financial service only
        /// when the cache is absent or holds no accounts. A failed call leaves accounts as it was,
        /// which can be null.
        /// </summary>
        private async Task GetFinancialData()
        {
            if (DataHolder.DataHolder.Instance.FinancialAccountsResponse != null)
            {
                accounts = DataHolder.DataHolder.Instance.FinancialAccountsResponse.financialAccounts;

                if (accounts == null || accounts.Count == 0)
                {
                    var response = await financialService.GetAccounts();

                    if (response != null && response.Status == ServiceResponseStatus.Ok)
                    {
                        var data = response.Data;
                        accounts = data.financialAccounts;
                    }
                }
            }
            else
            {
                var response = await financialService.GetAccounts();

                if (response != null && response.Status == ServiceResponseStatus.Ok)
                {
                    var data = response.Data;
                    accounts = data.financialAccounts;
                }
            }
        }
    }


}
