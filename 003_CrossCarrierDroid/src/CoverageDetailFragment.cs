/*
 * Shows a member's medical, dental and vision coverage as three collapsible sections.
 * OnActivityCreated calls LoadMemberPlanData, which fetches the plans through the member plan
 * service and turns each section on from the shared configuration. When medical alone or dental
 * alone is on, it opens that section at once by simulating a click. Each section's click handler
 * toggles its expanded flag, collapses the other sections, binds the detail widgets through
 * InitializeViews and fills the coverage-type buttons through BuildCoverageTypes. Pressing one of
 * those buttons pushes its tier into the adapter of the selected plan, and typeOfUser, worked out
 * from the financial accounts, goes with every help web-view intent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Adobe.Mobile;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class CoverageDetailFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Host activity, from the constructor or from Activity in OnCreate. It is the context for
        /// layout managers and coverage buttons, and the target of ReplaceFragment in
        /// ContactUSButton_Click.
        /// </summary>
        MemberPlanActivity activity;
        private ProgressBar progressBar;
        private LinearLayout medicalLayout;
        private LinearLayout dentalLayout;
        private LinearLayout visionLayout;
        private RelativeLayout medicalSubLayout;
        private RelativeLayout dentalSubLayout;
        private RelativeLayout visionSubLayout;
        private RelativeLayout visionDetailLayout;
        private LinearLayout medicalDetailLayout;
        private LinearLayout dentalDetailLayout;
        /// <summary>
        /// Filled from the default display in OnCreateView.
        /// </summary>
        private DisplayMetrics metrics = new DisplayMetrics();

        /// <summary>
        /// Expanded state of each section. A click handler opens its section when its flag is false
        /// and collapses it otherwise, and opening a section clears the other two flags.
        /// </summary>
        private bool isVisionMainLayoutElapsed;
        private bool isDentalMainLayoutElapsed;
        private bool isMedicalMainLayoutElapsed;

        private RecyclerView memberPlanRecyclerView;
        private RecyclerView.LayoutManager layoutManager;
        private MemberPlanAdapter memberPlanAdapter;
        /// <summary>
        /// Rows built by MemberPlanDeductible.getMemberPlans each time the medical section opens.
        /// memberPlanData holds a second list with the same rows, and that list goes to the
        /// adapter.
        /// </summary>
        private List<PlanMember> memberPlanList;
        private List<PlanMember> memberPlanData;

        private MemberPlanAdapter dentalPlanAdapter;
        private List<PlanMember> dentalPlanList;
        private List<PlanMember> dentalPlanData;
        public LinearLayout doctorsAndWorksLL;
        public LinearLayout coverageplanLL;
        public LinearLayout coverageMainLayout;
        public LinearLayout dentalHMOLayout;
        public LinearLayout dentalHelpWithConverageLayout;
        public TextView howMyPlanWorks;
        public TextView whatToDoAtTheDoctors;
        public TextView helpWithConverage;
        public TextView assistanceCoveragePlan, dentalHMOText,dentalHowMyPlanWorks;
        /// <summary>
        /// Medical and dental plans from the member plan response. LoadMemberPlanData calls the
        /// service only while either of them is still null.
        /// </summary>
        MemberPlanDeductible memberPlan;
        MemberPlanDeductible dentalPlan;
        /// <summary>
        /// Holds "HSA", "HRA" or "other", set by getHSAData, getHRAData and InitializeViews. It is
        /// sent with each help web-view intent.
        /// </summary>
        string typeOfUser;
        /// <summary>
        /// Last plan for which BuildCoverageTypes built buttons. UpdateCoverageType reads its
        /// CoverageType to choose between the medical and the dental adapter.
        /// </summary>
        MemberPlanDeductible selectedPlan;
        private Services.IMemberPlanService memberPlanSvc;
        LinearLayout coverageTypeButtonContainer;
        public FinancialAccount hraObject;
        public List<FinancialAccount> hsaObjectList;
        private Services.IFinancialService financialService;
        private List<FinancialAccount> accounts;
        /// <summary>
        /// Set to true when getHRAData or getHSAData gets a null or empty account list. For some
        /// user types, InitializeViews then shows the coverage help link.
        /// </summary>
        private bool otherAccountType;     
        /// <summary>
        /// Created in OnCreate; its token is passed to GetMemberPlanAPI.
        /// </summary>
        System.Threading.CancellationTokenSource CTS;
        public Enums.DashBoardDisplayCoverageTypes DisplayCoverageType;
        public CoverageType2 CoverageType;
        /// <summary>
        /// Set from the shared configuration in LoadMemberPlanData.
        /// </summary>
        bool isDentalOn;
        bool isMedicalOn;
        bool isVisionOn;
        /// <summary>
        /// Single-coverage mode. The section's expanded flag is then never set, and in the
        /// member-list branch the header stops being clickable.
        /// </summary>
        bool isMedicalyOnly;
        bool isDentalOnly;
        public ScrollView coverageDetailScrollView;
        public int newSize;
        ImageView medicalRightArrow;
        ImageView dentalRightArrow;
        ImageView visionRightArrow;
        /// <summary>
        /// Error alert from LoadMemberPlanData, cancelled in NavigateBackToCoveragePage.
        /// </summary>
        AlertDialog dialog;

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java instance of this fragment.
        /// </summary>
        public CoverageDetailFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// Leaves activity null; OnCreate fills it from the attached activity.
        /// </summary>
        public CoverageDetailFragment()
        {
        }
        public CoverageDetailFragment(MemberPlanActivity activity)
        {
            this.activity = activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Falls back to the attached activity when no activity was passed in. The cast throws
            // if the host is not a MemberPlanActivity.
            activity = activity ?? (MemberPlanActivity)Activity;
            memberPlanSvc = CrossCarrier.App.Resolve<Services.IMemberPlanService>();
            financialService = CrossCarrier.App.Resolve<Services.IFinancialService>();
            CTS = new System.Threading.CancellationTokenSource();
            otherAccountType = false;
        }

        public override void OnResume()
        {
            base.OnResume();

            var dictionary = AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:coverage:coverages menu");
            Analytics.TrackState("dordedex:health4me:coverage:coverages menu", dictionary);
        }

        /// <summary>
        /// OnStart is async void, so it returns at the await. hsaObjectList and hraObject are
        /// filled only after GetFinancialData finishes, and InitializeViews uses whatever values
        /// exist when a section opens.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();
            await GetFinancialData();
            hsaObjectList = getHSAData(accounts);
            hraObject = getHRAData(accounts);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentCoverageDetail, container, false);

            // The toolbar title is set only when the host derives from
            // BaseActivityActionBarActivity.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Coverage");
            }

            ((Activity)Activity).WindowManager.DefaultDisplay.GetMetrics(metrics);
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.medical_pro_bar);
            medicalLayout = view.FindViewById<LinearLayout>(Resource.Id.medical_main_layout);
            dentalLayout = view.FindViewById<LinearLayout>(Resource.Id.dental_main_layout);
            visionLayout = view.FindViewById<LinearLayout>(Resource.Id.vision_main_layout);
            medicalSubLayout = view.FindViewById<RelativeLayout>(Resource.Id.medical_sub_layout);
            dentalSubLayout = view.FindViewById<RelativeLayout>(Resource.Id.dental_sub_layout);
            visionSubLayout = view.FindViewById<RelativeLayout>(Resource.Id.vision_sub_layout);
            visionDetailLayout = view.FindViewById<RelativeLayout>(Resource.Id.vision_detail_layout);
            medicalDetailLayout = view.FindViewById<LinearLayout>(Resource.Id.medical_detail_layout);
            dentalDetailLayout = view.FindViewById<LinearLayout>(Resource.Id.dental_detail_layout);
            medicalRightArrow = view.FindViewById<ImageView>(Resource.Id.medical_arrow);
            dentalRightArrow = view.FindViewById<ImageView>(Resource.Id.dental_arrow);
            visionRightArrow = view.FindViewById<ImageView>(Resource.Id.vision_arrow);
            coverageTypeButtonContainer = (LinearLayout)view.FindViewById(Resource.Id.coverageTypeButtonContainer);
            // Clears anything the layout put in the container, so coverage buttons come only from
            // BuildCoverageTypes.
            coverageTypeButtonContainer.RemoveAllViews();

            // Each header is made clickable and wired to its toggle handler. These are the same
            // handlers that LoadMemberPlanData fires through PerformClick.
            medicalLayout.Clickable = true;
            medicalLayout.Click += MedicalLayout_Click;

            dentalLayout.Clickable = true;
            dentalLayout.Click += DentalLayout_Click;

            visionLayout.Clickable = true;
            visionLayout.Click += VisionLayout_Click;

            return view;
        }

        /// <summary>
        /// Stores the tier and, when buttons have been built, pushes it into the adapter for
        /// selectedPlan's coverage type and redraws it. With selectedPlan still null, only
        /// CoverageType changes. A plan whose type is neither Medical nor Dental updates no
        /// adapter.
        /// </summary>
        public void UpdateCoverageType(CoverageType2 coverageType)
        {
            CoverageType = coverageType;

            if (selectedPlan != null)
            {
                if (selectedPlan.CoverageType == Enums.DashBoardDisplayCoverageTypes.Medical)
                {
                    if (memberPlanAdapter != null)
                    {
                        memberPlanAdapter.Tier = coverageType;
                        memberPlanAdapter.NotifyDataSetChanged();
                    }
                }
                else if (selectedPlan.CoverageType == Enums.DashBoardDisplayCoverageTypes.Dental && dentalPlanAdapter != null)
                {
                    dentalPlanAdapter.Tier = coverageType;
                    dentalPlanAdapter.NotifyDataSetChanged();
                }
            }
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // Loading starts here, after OnCreateView, because LoadMemberPlanData uses the views
            // found there.
            LoadMemberPlanData();
        }

        /// <summary>
        /// Toggles the dental section. On opening, it shows one of three displays: the DHMO
        /// message, a general error when plan data is missing or empty, or the member list with
        /// coverage buttons.
        /// </summary>
        void DentalLayout_Click(object s, EventArgs eArgs)
        {
            if (isDentalMainLayoutElapsed != true)
            {
                #region Analytics

                string dentalType = "dental";

                string section = "dordedex:health4me:coverage:view " + dentalType.ToLower();
                var dictionary = AdobeAnalyticsHelper.CreateAnalyticDictionary(true, section);
                Analytics.TrackState(section, dictionary);

                #endregion

                // In dental-only mode the flag stays false, so a later click never goes to the
                // collapse branch.
                if (!isDentalOnly)
                {
                    isDentalMainLayoutElapsed = true;
                }

                isMedicalMainLayoutElapsed = false;
                isVisionMainLayoutElapsed = false;

                dentalDetailLayout.Visibility = ViewStates.Visible;
                medicalDetailLayout.Visibility = ViewStates.Gone;
                visionDetailLayout.Visibility = ViewStates.Gone;
                // With other sections present, the arrows show dental open and the rest closed. In
                // dental-only mode the dental arrow is hidden instead.
                if (!isDentalOnly)
                {
                    dentalRightArrow.SetBackgroundResource(Resource.Drawable.up_arrow_blue);
                    medicalRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                    visionRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                }
                else
                {
                    dentalRightArrow.Visibility = ViewStates.Gone;
                }
                if (dentalPlan != null && dentalPlan.planType == "DHMO") // DHMO dental plans only show the main details
                {
                    InitializeViews(dentalDetailLayout);

                    // For DHMO, coverage buttons are shown only when medical is also on. Otherwise
                    // the container is hidden.
                    if (!isMedicalOn)
                    {
                        coverageTypeButtonContainer.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        BuildCoverageTypes(dentalPlan);
                    }

                    // The scroll view with member rows is hidden, and the message layout is shown
                    // in its place.
                    coverageDetailScrollView.Visibility = ViewStates.Gone;
                    dentalHMOLayout.Visibility = ViewStates.Visible;
                    dentalHMOText.Text = Localization.SharedLocalization.GetString("Coverages_Denatal_Detail_View_Text");

                }
                else if (dentalPlan == null || (dentalPlan.GetCoverageTypes() == Enumerable.Empty<CoverageType2>() || (dentalPlan.family == null && dentalPlan.members == null || (dentalPlan.family == null || dentalPlan.family.Count() == 0) && (dentalPlan.members == null || dentalPlan.members.Count() == 0))))
                {

                    // Reached when dentalPlan is null, or when both family and members are null or
                    // empty. A general error message replaces the details.
                    InitializeViews(dentalDetailLayout);
                    coverageTypeButtonContainer.RemoveAllViews();
                    coverageTypeButtonContainer.Visibility = ViewStates.Gone;
                    // If the plan has coverage types, BuildCoverageTypes makes the container
                    // visible again. For a null plan it does nothing, so the container stays
                    // hidden.
                    BuildCoverageTypes(dentalPlan);
                    coverageDetailScrollView.Visibility = ViewStates.Gone;
                    dentalHMOLayout.Visibility = ViewStates.Visible;
                    dentalHMOText.Text = Localization.SharedLocalization.GetString("Coverages_GeneralError");
                }
                else if (dentalPlan != null && (dentalPlan.family != null || dentalPlan.members != null))
                {
                    // Must run before the widgets used below, because it points those fields at
                    // views inside the dental detail layout.
                    InitializeViews(dentalDetailLayout);

                    string headerText;
                    // Dental-only mode: the header stops taking clicks, and the scroll view is
                    // resized to full width and to the height of its content.
                    if (isDentalOnly)
                    {
                        dentalLayout.Clickable = false;
                        ViewGroup.LayoutParams layoutParams = coverageDetailScrollView.LayoutParameters;
                        layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
                        layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
                        coverageDetailScrollView.LayoutParameters = layoutParams;
                        coverageDetailScrollView.RequestLayout();

                    }
                    BuildCoverageTypes(dentalPlan);
                    // Doctor-visit guidance and assistance text are hidden for dental.
                    whatToDoAtTheDoctors.Visibility = ViewStates.Gone;
                    assistanceCoveragePlan.Visibility = ViewStates.Gone;

                    try
                    {
                        howMyPlanWorks.Click -= launchWebViewHowMyPlanWorks;
                    }
                    catch (Exception ex)
                    {

                    }

                    // The medical "How My Plan Works" link becomes an underlined help label that
                    // opens the coverage help page.
                    headerText = "<u>Help with your Coverage</u>";
                    howMyPlanWorks.TextFormatted = Html.FromHtml(headerText);

                    if (howMyPlanWorks.HasOnClickListeners)
                    {
                        howMyPlanWorks.Click -= launchWebViewHelpWithYourConverage; //Remove existing click event so that it does not get registered multiple times
                    }

                    howMyPlanWorks.Click += launchWebViewHelpWithYourConverage;

                    // New lists are built on each open from the dental plan's member rows.
                    dentalPlanList = new List<PlanMember>();
                    dentalPlanData = new List<PlanMember>();

                    dentalPlanList.AddRange(MemberPlanDeductible.getMemberPlans(dentalPlan));
                    dentalPlanData.AddRange(dentalPlanList);
                    //RecyclerView
                    layoutManager = new LinearLayoutManager(activity);
                    memberPlanRecyclerView.SetLayoutManager(layoutManager);

                    // The adapter is created once, with the first coverage type as its tier. Later
                    // opens only notify it, and the lists built above are not passed to it.
                    if (dentalPlanAdapter == null)
                    {
                        // Guards the GetCoverageTypes call; the adapter is created only when that
                        // call returns a value.
                        if (dentalPlanData != null && dentalPlan.GetCoverageTypes() != null)
                        {
                            dentalPlanAdapter = new MemberPlanAdapter(dentalPlanData, dentalPlan.GetCoverageTypes().FirstOrDefault(), Activity, dentalPlan);
                            memberPlanRecyclerView.SetAdapter(dentalPlanAdapter);
                        }
                    }
                    else
                    {
                        dentalPlanAdapter.NotifyDataSetChanged();
                    }
                }
            }
            else
            {
                // Collapse branch: hides every detail layout and resets only the dental arrow.
                dentalRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                isDentalMainLayoutElapsed = false;
                dentalDetailLayout.Visibility = ViewStates.Gone;
                medicalDetailLayout.Visibility = ViewStates.Gone;
                visionDetailLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Toggles the medical section. On opening, it shows a general error when plan data is
        /// missing or marked as failed; otherwise it lists members with coverage buttons.
        /// </summary>
        void MedicalLayout_Click(object s, EventArgs eargs)
        {
            if (isMedicalMainLayoutElapsed != true)
            {
                #region Analytics

                string medicalType = "medical";
                string section = "dordedex:health4me:coverage:view " + medicalType.ToLower();

                var dictionary = AdobeAnalyticsHelper.CreateAnalyticDictionary(true, section);
                Analytics.TrackState(section, dictionary);

                #endregion

                // In medical-only mode the flag stays false, so a later click never goes to the
                // collapse branch.
                if (!isMedicalyOnly)
                {
                    isMedicalMainLayoutElapsed = true;
                }


                isDentalMainLayoutElapsed = false;
                isVisionMainLayoutElapsed = false;

                medicalDetailLayout.Visibility = ViewStates.Visible;
                dentalDetailLayout.Visibility = ViewStates.Gone;
                visionDetailLayout.Visibility = ViewStates.Gone;

                // With other sections present, the arrows show medical open and the rest closed.
                // In medical-only mode the medical arrow is hidden instead.
                if (!isMedicalyOnly)
                {
                    dentalRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                    medicalRightArrow.SetBackgroundResource(Resource.Drawable.up_arrow_blue);
                    visionRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);

                }
                else
                {
                    medicalRightArrow.Visibility = ViewStates.Gone;
                }

                // Any exception thrown inside this block is caught and ignored. The code then goes
                // on to the member-list branch below.
                try
                {
                    if (memberPlan == null || memberPlan.GetCoverageTypes() == Enumerable.Empty<CoverageType2>() || memberPlan.message == "Medical Coverages Failed" || (memberPlan.family == null && memberPlan.members == null))
                    {
                        // The message text in this check marks a failed medical fetch;
                        // LoadMemberPlanData tests the same text. The return skips the adapter
                        // setup.
                        InitializeViews(medicalDetailLayout);
                        coverageTypeButtonContainer.RemoveAllViews();
                        coverageTypeButtonContainer.Visibility = ViewStates.Gone;
                        BuildCoverageTypes(memberPlan);
                        coverageDetailScrollView.Visibility = ViewStates.Gone;
                        dentalHMOLayout.Visibility = ViewStates.Visible;
                        dentalHMOText.Text = Localization.SharedLocalization.GetString("Coverages_GeneralError");
                        return;
                    }
                }
                catch (Exception ex)
                {
                }
                // Needs a plan with members or family entries. Otherwise nothing more happens
                // after the error check.
                if (memberPlan != null && (memberPlan.members != null || memberPlan.family != null))
                {
                    InitializeViews(medicalDetailLayout);
                    // Medical-only mode: the header stops taking clicks, and the scroll view takes
                    // full width and the height of its content.
                    if (isMedicalyOnly)
                    {
                        medicalLayout.Clickable = false;
                        var layoutParams = coverageDetailScrollView.LayoutParameters;
                        layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
                        layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
                        coverageDetailScrollView.LayoutParameters = layoutParams;
                        coverageDetailScrollView.RequestLayout();
                    }
                    BuildCoverageTypes(memberPlan);

                    // New lists are built on each open from the medical plan's member rows.
                    memberPlanList = new List<PlanMember>();
                    memberPlanData = new List<PlanMember>();

                    memberPlanList.AddRange(MemberPlanDeductible.getMemberPlans(memberPlan));
                    memberPlanData.AddRange(memberPlanList);
                    //RecyclerView
                    layoutManager = new LinearLayoutManager(activity);
                    memberPlanRecyclerView.SetLayoutManager(layoutManager);

                    // Created once, with the first coverage type as tier (the default value when
                    // there are none). Later opens only notify the existing adapter.
                    if (memberPlanAdapter == null)
                    {
                        memberPlanAdapter = new MemberPlanAdapter(memberPlanData, memberPlan.GetCoverageTypes().FirstOrDefault(), Activity, memberPlan);
                        memberPlanRecyclerView.SetAdapter(memberPlanAdapter);
                    }
                    else
                    {
                        memberPlanAdapter.NotifyDataSetChanged();
                    }
                }
            }
            else
            {
                // Collapse branch: hides every detail layout and resets only the medical arrow.
                medicalRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                isMedicalMainLayoutElapsed = false;
                medicalDetailLayout.Visibility = ViewStates.Gone;
                dentalDetailLayout.Visibility = ViewStates.Gone;
                visionDetailLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Toggles the vision section. It uses no plan data: it fills fixed text, a web link and a
        /// contact button, and hides the coverage-type buttons.
        /// </summary>
        void VisionLayout_Click(object sender, EventArgs e)
        {

            if (isVisionMainLayoutElapsed != true)
            {
                #region Analytics

                string visionType = "vision";
                string section = "dordedex:health4me:coverage:view " + visionType.ToLower();

                var dictionary = AdobeAnalyticsHelper.CreateAnalyticDictionary(true, section);
                Analytics.TrackState(section, dictionary);

                #endregion

                // Vision has no tiers, so the button container is cleared and hidden.
                coverageTypeButtonContainer.RemoveAllViews();
                coverageTypeButtonContainer.Visibility = ViewStates.Gone;
                visionDetailLayout.Visibility = ViewStates.Visible;

                medicalDetailLayout.Visibility = ViewStates.Gone;
                dentalDetailLayout.Visibility = ViewStates.Gone;

                dentalRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                medicalRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                visionRightArrow.SetBackgroundResource(Resource.Drawable.up_arrow_blue);

                // Vision has no single-coverage mode, so opening always sets its flag.
                isVisionMainLayoutElapsed = true;
                isDentalMainLayoutElapsed = false;
                isMedicalMainLayoutElapsed = false;

                FontTextView visionDetailTitle = (FontTextView)visionDetailLayout.FindViewById(Resource.Id.txt_vision_detail_label);
                FontTextView visionDetailPara = (FontTextView)visionDetailLayout.FindViewById(Resource.Id.txt_vision_detail_para);
                FontTextView visionDetailParaOr = (FontTextView)visionDetailLayout.FindViewById(Resource.Id.txt_vision_detail_para_or);
                ImageTextButton contractUSbutton = (ImageTextButton)visionDetailLayout.FindViewById(Resource.Id.btn_contact_us_vision);

                // Builds the contact button with its localized label, a right arrow and brand-blue
                // colors.
                contractUSbutton.BuildButtonUi(Localization.SharedLocalization.GetString("Coverages_Vision_ContactUs"), Resource.Drawable.arrow_right, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), Android.Graphics.Color.White);

                visionDetailTitle.Text = Localization.SharedLocalization.GetString("Coverages_Vision_MemberInfo");
                visionDetailPara.TextFormatted = Html.FromHtml("For information on your Vision Coverage, Benefits or Claims,<br>Please visit </br> <a href=\"http://www.vision-benefits.example\">www.vision-benefits.example</a> ");
                // LinkMovementMethod makes the anchor in the HTML open when tapped.
                visionDetailPara.MovementMethod = LinkMovementMethod.Instance;
                visionDetailParaOr.Text = "-or-";

                visionDetailTitle.SetTypeface(null, TypefaceStyle.Bold);

                // Removing the handler before adding it keeps one ContactUSButton_Click
                // subscription across repeated opens.
                contractUSbutton.Click -= ContactUSButton_Click;
                contractUSbutton.Click += ContactUSButton_Click;

                // The title uses the brand font color; the body text and the "-or-" separator use
                // a fixed grey.
                var fontColor = BrandManager.GetFontColor();
                var secondaryColor = Android.Graphics.Color.ParseColor("#4d4d4d");

                visionDetailTitle.SetTextColor(fontColor);
                visionDetailPara.SetTextColor(secondaryColor);
                visionDetailParaOr.SetTextColor(secondaryColor);
            }
            else
            {
                // Collapse branch: resets only the vision arrow and hides all detail layouts.
                isVisionMainLayoutElapsed = false;
                visionRightArrow.SetBackgroundResource(Resource.Drawable.down_arrow_blue);
                visionDetailLayout.Visibility = ViewStates.Gone;

                medicalDetailLayout.Visibility = ViewStates.Gone;
                dentalDetailLayout.Visibility = ViewStates.Gone;
            }

        }

        /// <summary>
        /// Looks up the shared detail widgets inside the layout passed in, so these fields point at
        /// medical or dental views depending on the last caller. It then sets their text, click
        /// handlers and visibility from the user type and the account classification. Callers must
        /// run it before they touch any of these fields.
        /// </summary>
        private void InitializeViews(View view)
        {
            memberPlanRecyclerView = (Android.Support.V7.Widget.RecyclerView)view.FindViewById(Resource.Id.member_plan_recyclerView);
            dentalHMOLayout = (LinearLayout)view.FindViewById(Resource.Id.dental_hmo_layout);
            dentalHMOText = (TextView)view.FindViewById(Resource.Id.dental_hmo_text);
            dentalHowMyPlanWorks = (TextView)view.FindViewById(Resource.Id.dental_how_my_plan_works);
            coverageplanLL = (LinearLayout)view.FindViewById(Resource.Id.coverageplanLL);
            helpWithConverage = (TextView)view.FindViewById(Resource.Id.helpwithyourconverage);
            coverageMainLayout = (LinearLayout)view.FindViewById(Resource.Id.coverage_main_layout);
            coverageDetailScrollView = (ScrollView)view.FindViewById(Resource.Id.coverage_detail_scrollview);
            doctorsAndWorksLL = (LinearLayout)view.FindViewById(Resource.Id.doctorsandworksLL);
            howMyPlanWorks = (TextView)view.FindViewById(Resource.Id.howmyplanworks);
            whatToDoAtTheDoctors = (TextView)view.FindViewById(Resource.Id.whattodoatthedoctor);
            dentalHelpWithConverageLayout = (LinearLayout)view.FindViewById(Resource.Id.help_with_your_coverage_dental_layout);
            assistanceCoveragePlan = (TextView)view.FindViewById(Resource.Id.assistance_coverage_plan_text);

            whatToDoAtTheDoctors.Text = Localization.SharedLocalization.GetString("Coverages_WhatToDoAtTheDoctor");
            howMyPlanWorks.Text = Localization.SharedLocalization.GetString("Coverages_HowMyPlanWorks");
            helpWithConverage.Text = Localization.SharedLocalization.GetString("Coverages_HelpWithYourCoverage");

            howMyPlanWorks.Clickable = true;
            dentalHowMyPlanWorks.Clickable = true;
            whatToDoAtTheDoctors.Clickable = true;



            // These user types get the plan links shown. Other users keep the visibility set in
            // the layout, unless a later step changes it.
            if (Model.Configuration.Configuration.SharedConfiguration.IsGEUser() || Model.Configuration.Configuration.SharedConfiguration.IsStandardUser()
                )
            {
                howMyPlanWorks.Visibility = ViewStates.Visible;
                dentalHowMyPlanWorks.Visibility = ViewStates.Visible;
                whatToDoAtTheDoctors.Visibility = ViewStates.Visible;
            }

            // For this user type, a click span on the localized assistance text opens
            // GlobalMeAssistance_Click. The localized string must reach the span's fixed end
            // offset, because SetSpan throws otherwise.
            if (Model.Configuration.Configuration.SharedConfiguration.User.UserType == Enums.UserType.WageWorks)
            {

                SpannableString spannable = new SpannableString(Localization.SharedLocalization.GetString("Coverages_Assistance"));
                assistanceCoveragePlan.TextFormatted = Html.FromHtml(spannable.ToString());

                MyClickableSpan clickableSpan1 = new MyClickableSpan();
                clickableSpan1.Click = v => GlobalMeAssistance_Click();


                spannable.SetSpan(clickableSpan1, 62, 72, SpanTypes.ExclusiveExclusive);
                // Replaces the HTML-formatted text set just above with the spannable that carries
                // the click span. LinkMovementMethod then lets the span receive taps.
                assistanceCoveragePlan.TextFormatted = spannable;
                assistanceCoveragePlan.MovementMethod = new LinkMovementMethod();


            }
            else
            {
                assistanceCoveragePlan.Visibility = ViewStates.Gone;
            }


            // Underlined link labels are produced through HTML.
            string headerText = "<u>How My Plan Works</u>";
            string WhatTodoheaderText = "<u>What to Do at the Doctor</u>";

            howMyPlanWorks.TextFormatted = Html.FromHtml(headerText);
            whatToDoAtTheDoctors.TextFormatted = Html.FromHtml(WhatTodoheaderText);

            if (howMyPlanWorks.HasOnClickListeners)
            {
                howMyPlanWorks.Click -= launchWebViewHowMyPlanWorks; //Remove existing click event so that it does not get registered multiple times
            }

            howMyPlanWorks.Click += launchWebViewHowMyPlanWorks;

            if (whatToDoAtTheDoctors.HasOnClickListeners)
            {
                whatToDoAtTheDoctors.Click -= launchWebViewWhatToDoAtDoctors; //Remove existing click event so that it does not get registered multiple times
            }

            whatToDoAtTheDoctors.Click += launchWebViewWhatToDoAtDoctors;

            // The dental link uses the "How My Plan Works" label but opens the coverage help page.
            dentalHowMyPlanWorks.TextFormatted = Html.FromHtml(headerText);
            if (dentalHowMyPlanWorks.HasOnClickListeners)
            {
                dentalHowMyPlanWorks.Click -= launchWebViewHelpWithYourConverage; //Remove existing click event so that it does not get registered multiple times
            }

            dentalHowMyPlanWorks.Click += launchWebViewHelpWithYourConverage;

            //RecyclerView
            layoutManager = new LinearLayoutManager(Activity);
            // Every call gives the recycler view a new linear layout manager.
            memberPlanRecyclerView.SetLayoutManager(layoutManager);

            // Classification order: any HSA account wins, then an HRA account. With neither, the
            // row holding the doctor and plan links is hidden.
            if (hsaObjectList != null && (hsaObjectList.Count > 0))
            {
                typeOfUser = "HSA";
                whatToDoAtTheDoctors.Visibility = ViewStates.Visible;
                howMyPlanWorks.Visibility = ViewStates.Visible;
            }
            else if (hraObject != null)
            {
                typeOfUser = "HRA";
            }
            else
            {
                doctorsAndWorksLL.Visibility = ViewStates.Gone; //to make sure it gonna be hidden for users with no HSA and HRA
            }

            // For these user types, when the account list was null or empty, typeOfUser becomes
            // "other". The coverage help link is then shown and the assistance text hidden.
            if (Model.Configuration.Configuration.SharedConfiguration.IsEandIUser() || Model.Configuration.Configuration.SharedConfiguration.IsGEUser())
            {
                if (otherAccountType == true)
                {
                    typeOfUser = "other";
                    coverageplanLL.Visibility = ViewStates.Visible;
                    helpWithConverage.Clickable = true;
                    string coverageplanText = "<u>Help with your Coverage</u>";
                    helpWithConverage.TextFormatted = Html.FromHtml(coverageplanText);

                    if (helpWithConverage.HasOnClickListeners)
                    {
                        helpWithConverage.Click -= launchWebViewHelpWithYourConverage; //Remove existing click event so that it does not get registered multiple times
                    }

                    helpWithConverage.Click += launchWebViewHelpWithYourConverage;

                    assistanceCoveragePlan.Visibility = ViewStates.Gone;
                }

            }

            // For these user types both link rows are hidden, overriding the choices made above.
            if (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() || Model.Configuration.Configuration.SharedConfiguration.IsGlobalUser())
            {
                coverageplanLL.Visibility = ViewStates.Gone;
                doctorsAndWorksLL.Visibility = ViewStates.Gone;
            }

            // Runs last, so for these user types the assistance text is shown even if an earlier
            // step hid it.
            if (Model.Configuration.Configuration.SharedConfiguration.User.UserType.ToString().ToLower().Contains("dorlezo") ||
            Model.Configuration.Configuration.SharedConfiguration.IsGlobalUser())
            {
                assistanceCoveragePlan.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Converts pixels to density-independent pixels by dividing by the display density and
        /// truncating. For example, 300 px at density 2.0 gives 150, and 301 px at density 3.0
        /// gives 100.
        /// </summary>
        public int GetDipsFromPixel(float pixels)
        {
            return (int)(pixels / Resources.DisplayMetrics.Density);
        }


        /// <summary>
        /// Opens the member web view at the assistance-request path resolved by EnvManager, with a
        /// fixed title.
        /// </summary>
        private void GlobalMeAssistance_Click()
        {


            string GlobalMeURL = EnvManager.Instance.GetGlobalUrlForPath(WebViewConstants.Global.GET_ASSISTANCE_SERVICE_REQUEST);
            Intent intent = new Intent(Activity, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("WebViewTitle", "About Assistance Services");
            intent.PutExtra("GlobalMeWebViewURL", GlobalMeURL);
            StartActivity(intent);
        }


        /// <summary>
        /// Text span that forwards taps to the Click delegate and draws as blue underlined text.
        /// </summary>
        class MyClickableSpan : ClickableSpan
        {
            public Action<View> Click;

            public override void OnClick(View widget)
            {
                // A span with no delegate ignores taps.
                if (Click != null) Click(widget);
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                // The base state is applied first, then the color and underline override it.
                base.UpdateDrawState(ds);
                ds.Color = Android.Graphics.Color.Blue;
                ds.UnderlineText = true;
            }
        }

        /// <summary>
        /// Async void, started from OnActivityCreated. It shows the progress bar and fetches plans
        /// only while one of them is missing. It then chooses the single- or multi-coverage layout
        /// and hides the bar when a plan exists.
        /// </summary>
        async void LoadMemberPlanData()
        {
            progressBar.Visibility = ViewStates.Visible;
            //Check if coverage info already exists in memory


            if (memberPlan == null || dentalPlan == null)
            {
                var response = await memberPlanSvc.GetMemberPlanAPI(CTS.Token);

                if (response != null && response.Status == Services.ServiceResponseStatus.Success)
                {
                    // Each enabled type overwrites DisplayCoverageType, so with medical and dental
                    // both on it ends as Dental. Each plan keeps its own type in CoverageType,
                    // which UpdateCoverageType later reads.
                    if (Model.Configuration.Configuration.SharedConfiguration.IsCoverageOn())
                    {
                        isMedicalOn = true;
                        memberPlan = response.Data.medical;
                        DisplayCoverageType = Enums.DashBoardDisplayCoverageTypes.Medical;
                        if (memberPlan != null)
                            memberPlan.CoverageType = DisplayCoverageType;
                    }

                    if (Model.Configuration.Configuration.SharedConfiguration.IsDentalOn())
                    {
                        isDentalOn = true;
                        dentalPlan = response.Data.dental;
                        DisplayCoverageType = Enums.DashBoardDisplayCoverageTypes.Dental;
                        if (dentalPlan != null)
                            dentalPlan.CoverageType = DisplayCoverageType;
                    }
                    // Vision has no plan data; its header simply becomes visible.
                    if (Model.Configuration.Configuration.SharedConfiguration.IsVisionOn())
                    {
                        isVisionOn = true;

                        visionLayout.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    // On a failed or missing response, the OK button finishes the activity through
                    // NavigateBackToCoveragePage. The dialog is stored so that method can cancel
                    // it.
                    var builder = AlertUtils.ShowAlert(Activity, "Error",
                        Localization.SharedLocalization.GetString("Coverages_GeneralError"),
                        Localization.SharedLocalization.GetString("Common_OK"),
                       () => NavigateBackToCoveragePage(), Localization.SharedLocalization.GetString("Common_Cancel"), null);
                    builder.Create();
                    dialog = builder.Show();
                }
            }

            // With neither plan loaded, the method only hides the progress bar.
            if ((memberPlan != null || dentalPlan != null))
            {
                //Single Coverage
                if ((isMedicalOn) && (!isDentalOn) && (!isVisionOn))
                {
                    // Medical alone: the header stays hidden while accounts load, so typeOfUser
                    // and the HSA/HRA fields are ready before InitializeViews runs. PerformClick
                    // then opens the section through MedicalLayout_Click.
                    medicalLayout.Visibility = ViewStates.Gone;
                    isMedicalyOnly = true;

                    await GetFinancialData();
                    hsaObjectList = getHSAData(accounts);
                    hraObject = getHRAData(accounts);
                    System.Threading.Thread.Sleep(300);
                    medicalLayout.Visibility = ViewStates.Visible;
                    medicalLayout.PerformClick();
                }
                else if ((!isMedicalOn) && (isDentalOn) && (!isVisionOn))
                {
                    // Dental alone follows the same steps, opening the section through
                    // DentalLayout_Click.
                    dentalLayout.Visibility = ViewStates.Gone;
                    isDentalOnly = true;

                    await GetFinancialData();
                    hsaObjectList = getHSAData(accounts);
                    hraObject = getHRAData(accounts);

                    System.Threading.Thread.Sleep(300);
                    dentalLayout.Visibility = ViewStates.Visible;
                    dentalLayout.PerformClick();
                }


                //multi Coverage

                if (isMedicalOn)
                {
                    // Also runs after the single-coverage branches. BuildCoverageTypes rebuilds
                    // the buttons and moves focus back to the first one.
                    medicalLayout.Visibility = ViewStates.Visible;
                    BuildCoverageTypes(memberPlan);
                }
                if (isDentalOn)
                {
                    dentalLayout.Visibility = ViewStates.Visible;

                    // Dental DHMO without medical gets no buttons. With medical on and not failed,
                    // the medical buttons are rebuilt again, so selectedPlan ends as the medical
                    // plan. Otherwise the dental buttons are built.
                    if (!isMedicalOn && dentalPlan != null && dentalPlan.planType == "DHMO")
                    {
                        coverageTypeButtonContainer.Visibility = ViewStates.Gone;
                    }

                    else if (isMedicalOn && memberPlan != null && memberPlan.message != "Medical Coverages Failed")
                    {
                        BuildCoverageTypes(memberPlan);
                    }
                    else
                    {

                        BuildCoverageTypes(dentalPlan);
                    }
                }
                // Hidden once the sections are laid out.
                progressBar.Visibility = ViewStates.Invisible;
            }
            else
            {
                progressBar.Visibility = ViewStates.Invisible;
            }
        }

        private async void GetAccountsData()
        {
        }

        /// <summary>
        /// Cancels the error dialog if one was shown, then finishes the host activity.
        /// </summary>
        private void NavigateBackToCoveragePage()
        {
            if (dialog != null)
            { dialog.Cancel(); }
            Activity.Finish();
        }

        /// <summary>
        /// Replaces the container's buttons with one per coverage type of userPlan, focuses the
        /// first, and records userPlan as selectedPlan. With no host activity, a null plan or no
        /// coverage types, it does nothing and leaves the container and selectedPlan as they were.
        /// </summary>
        void BuildCoverageTypes(MemberPlanDeductible userPlan)
        {
            if (activity != null)
            {
                if (userPlan != null)
                {
                    if (userPlan.GetCoverageTypes() != Enumerable.Empty<CoverageType2>() && userPlan.GetCoverageTypes().Count() > 0)
                    {
                        List<CoverageType2> filters = userPlan.GetCoverageTypes().ToList();

                        selectedPlan = userPlan;
                        var index = 0;

                        coverageTypeButtonContainer.Visibility = ViewStates.Visible;
                        coverageTypeButtonContainer.RemoveAllViews();

                        foreach (var filter in filters)
                        {
                            // The host activity serves as the context, with the subTextView style.
                            var coverageButton = new CCCoverageButton(activity, null, Resource.Style.subTextView);
                            coverageButton.CoverageType = filter;
                            coverageButton.Text = MemberPlanDeductible.GetTitleOfNetwork(filter);
                            coverageButton.SetTextColor(BrandManager.GetPrimaryColor());
                            // Each button has weight 1, so the buttons split the container
                            // equally; three coverage types give a third each.
                            coverageButton.LayoutParameters = (new Android.Widget.TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1));
                            coverageButton.Gravity = GravityFlags.Center;
                            // New buttons are created on each rebuild, so each one carries a
                            // single CoverageTypeSelected subscription.
                            coverageButton.Click += CoverageTypeSelected;

                            // Only the first button, index 0, starts focused.
                            bool isFocused = index == 0;
                            coverageButton.SetIsFocused(isFocused);


                            coverageTypeButtonContainer.AddView(coverageButton);
                            index++;
                        }

                        if (CoverageType.Equals(null))
                        {
                            memberPlanAdapter.Tier = CoverageType;
                            memberPlanRecyclerView.GetAdapter().NotifyDataSetChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Focuses the tapped button, unfocuses every other child of the container, then passes the
        /// tapped button's type to UpdateCoverageType.
        /// </summary>
        void CoverageTypeSelected(object sender, EventArgs e)
        {
            CCCoverageButton clickedButton = (CCCoverageButton)sender;

            var coverageType = clickedButton.CoverageType;

            for (int i = 0; i < coverageTypeButtonContainer.ChildCount; i++)
            {
                CCCoverageButton child = coverageTypeButtonContainer.GetChildAt(i) as CCCoverageButton;
                if (child == clickedButton)
                {
                    child.SetIsFocused(true);
                }
                else
                {
                    child.SetIsFocused(false);
                }
            }

            UpdateCoverageType(coverageType);
        }

        /// <summary>
        /// Swaps this fragment for a new ContactFragment through the host activity, which must
        /// already be set (OnCreate sets it).
        /// </summary>
        public void ContactUSButton_Click(object sender, EventArgs e)
        {
            ContactFragment fragment = new ContactFragment();
            activity.ReplaceFragment(fragment, "ContactFragment");
        }

        /// <summary>
        /// Returns the first HRA account whose name is set and does not contain the excluded text,
        /// compared in lower case, and sets typeOfUser to "HRA" when it finds one. A null or empty
        /// list sets otherAccountType and typeOfUser to "other". A non-empty list with no match
        /// returns null and changes neither.
        /// </summary>
        public FinancialAccount getHRAData(List<FinancialAccount> accountsList)
        {
            if (accountsList != null && (accountsList.Count > 0))
            {
                foreach (var acc in accountsList)
                {
                    if (acc.AccountType == Enums.AccountType.HRA && acc.accountName != null && !acc.AccountName.ToLower().Contains("wageworks"))
                    {
                        typeOfUser = "HRA";
                        return acc;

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
        /// Collects every HSA account and returns an empty list rather than null. Because OnStart
        /// calls this before getHRAData, an HRA match later overwrites "HSA" in typeOfUser.
        /// InitializeViews then sets it back to "HSA" whenever this list is non-empty.
        /// </summary>
        public List<FinancialAccount> getHSAData(List<FinancialAccount> accountsList)
        {
            List<FinancialAccount> hsaObjectsTobeReturned = new List<FinancialAccount>();
            if (accountsList != null && (accountsList.Count > 0))
            {
                foreach (var acc in accountsList)
                {
                    if (acc.AccountType == Enums.AccountType.HSA)
                    {
                        hsaObjectsTobeReturned.Add(acc);
                        typeOfUser = "HSA";
                    }
                }
            }
            else
            {
                otherAccountType = true;
                typeOfUser = "other";
            }
            return hsaObjectsTobeReturned;
        }
        /// <summary>
        /// Uses accounts cached in DataHolder when they exist and are non-empty; otherwise it asks
        /// financialService. When the service fails, accounts keeps the cached value or its earlier
        /// value, which may be null or empty. Fetched accounts are not written back to the cache.
        /// </summary>
        private async Task GetFinancialData()
        {
            if (DataHolder.DataHolder.Instance.FinancialAccountsResponse != null)
            {
                accounts = DataHolder.DataHolder.Instance.FinancialAccountsResponse.financialAccounts;
                if (accounts == null || accounts.Count == 0)
                {
                    Services.ServiceResponse<FinancialAccountsResponse> response = await financialService.GetAccounts();

                    if ((response != null) && response.Status == Services.ServiceResponseStatus.Success)
                    {
                        var FinancialAccountResponse = response.Data;
                        accounts = FinancialAccountResponse.financialAccounts;
                    }
                }
            }
            else
            {
                
                Services.ServiceResponse<FinancialAccountsResponse> response = await financialService.GetAccounts();

                if ((response != null) && response.Status == Services.ServiceResponseStatus.Success)
                {
                    var FinancialAccountResponse = response.Data;
                    accounts = FinancialAccountResponse.financialAccounts;
                }
            }
        }

        /// <summary>
        /// Opens the financial web view with a page key and the current typeOfUser. The value is
        /// read at tap time, so it reflects the latest classification.
        /// </summary>
        void  launchWebViewHowMyPlanWorks(object sender, EventArgs e)
        {
            Intent intent = new Intent(this.Activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "howmyplanworks");
            intent.PutExtra("typeofUser", typeOfUser);
            this.StartActivity(intent);
        }

        /// <summary>
        /// Same as above, with the page key for guidance on visiting the doctor.
        /// </summary>
        void launchWebViewWhatToDoAtDoctors(object sender, EventArgs e)
        {
            Intent intent = new Intent(this.Activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "whattodoatdoctors");
            intent.PutExtra("typeofUser", typeOfUser);
            this.StartActivity(intent);
        }

        /// <summary>
        /// Same as above, with the page key for the coverage help page. Both the medical and the
        /// dental links use this handler.
        /// </summary>
        void launchWebViewHelpWithYourConverage(object sender, EventArgs e)
        {
            Intent intent = new Intent(this.Activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "helpwithyourconverage");
            intent.PutExtra("typeofUser", typeOfUser);
            this.StartActivity(intent);
        }
    }
}
