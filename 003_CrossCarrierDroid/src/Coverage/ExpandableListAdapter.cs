/*
 * Feeds an ExpandableListView where each header in listDataHeader is a group with exactly one
 * child, the plan stored under that header in listDataChild. GetChildView inflates a fresh layout
 * chosen by the header text: "Dental" and "Medical" share a plan layout, "Vision" gets a contact
 * layout, and any other header returns the incoming convertView. Plan children pick their visible
 * help links from the shared Configuration's user type and from the constructor's HSA list or HRA
 * object, and fill a RecyclerView through a new MemberPlanAdapter. The view fields, that adapter
 * and typeOfUser are overwritten on each call, so the handlers and UpdateCoverageType act on the
 * most recently built child.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using static CrossCarrier.WebViewConstants;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Droid.Coverage
{
    public class ExpandableListAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Host activity, used to inflate layouts, start activities, replace fragments and build
        /// the layout manager and coverage buttons.
        /// </summary>
        MemberPlanActivity context;
        private List<string> listDataHeader;
        private Dictionary<string, MemberPlanDeductible> listDataChild;
        /// <summary>
        /// memberPlanRecyclerView, layoutManager and memberPlanAdapter are replaced on every Dental
        /// or Medical GetChildView call, so they refer to the latest plan child built.
        /// </summary>
        private RecyclerView memberPlanRecyclerView;
        private RecyclerView.LayoutManager layoutManager;
        private MemberPlanAdapter memberPlanAdapter;
        /// <summary>
        /// memberPlanList keeps every member of the current plan; memberPlanData is the list handed
        /// to MemberPlanAdapter, which ItemSelectedHandler narrows or refills from memberPlanList.
        /// </summary>
        private List<PlanMember> memberPlanList;
        private List<PlanMember> memberPlanData;
        private IMemberPlanService memberPlanSvc;
        /// <summary>
        /// The HSA list and the HRA account decide typeOfUser and whether the doctor and plan-works
        /// links show; a non-empty HSA list takes precedence over the HRA object.
        /// </summary>
        public FinancialAccount hraObject;
        public List<FinancialAccount> hsaObjectList;
        private IFinancialService financialService;
        private List<FinancialAccount> accounts;
        /// <summary>
        /// Starts false; when true, GetChildView switches typeOfUser to "other" and wires the
        /// coverage help link for EandI, GE and Standard users.
        /// </summary>
        private bool otherAccountType = false;
        public LinearLayout doctorsAndWorksLL;
        public LinearLayout coverageplanLL;
        public TextView howMyPlanWorks;
        public TextView whatToDoAtTheDoctors;
        public TextView helpWithConverage;
        public TextView assistanceCoveragePlan;
        public TextView medicalTextview;
        /// <summary>
        /// Sent as the "typeofUser" extra by the three web view launchers: "HSA", "HRA" or "other".
        /// When neither account is present it keeps its previous value, which starts as null.
        /// </summary>
        private string typeOfUser;
        private LinearLayout coverageTypeButtonContainer;
        /// <summary>
        /// Holds the last tier passed to UpdateCoverageType; GetChildView does not read it and
        /// starts each new adapter on the first coverage type instead.
        /// </summary>
        public CoverageType2 CoverageType;

        /// <summary>
        /// Stores references to the lists and the map passed in, so later changes the caller makes
        /// to them show up on the next GroupCount or GetChildView call.
        /// </summary>
        public ExpandableListAdapter(MemberPlanActivity context, List<string> listDataHeader,
            Dictionary<string, MemberPlanDeductible> listChildData, MemberPlanDeductible memberPlan, List<FinancialAccount> hsaObjectList, FinancialAccount hraObject)
        {
            this.context = context;
            this.listDataHeader = listDataHeader;
            this.listDataChild = listChildData;
            this.hsaObjectList = hsaObjectList;
            this.hraObject = hraObject;
        }

        /// <summary>
        /// One group per header string.
        /// </summary>
        public override int GroupCount
        {
            get
            {
                return listDataHeader.Count;
            }
        }
        #region IExpandableListAdapter implementation

        /// <summary>
        /// Returns no Java object; the child's plan is looked up in listDataChild by header
        /// instead, as GetItemChild and GetChildView do.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// childPosition is ignored because each group has a single child; a header missing from
        /// listDataChild throws KeyNotFoundException.
        /// </summary>
        protected MemberPlanDeductible GetItemChild(int groupPosition, int childPosition)
        {
            return listDataChild[listDataHeader[groupPosition]];
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /// <summary>
        /// Every group has exactly one child, so childPosition is always 0 in the other child
        /// methods.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            return 1;
        }

        /// <summary>
        /// Builds the child for the group's header text. convertView is never reused for the known
        /// headers, so every call gets new views with freshly attached click handlers.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            string type = (string)GetGroup(groupPosition);
            // Exact, case-sensitive match on the header text.
            if (type.Equals("Dental") || type.Equals("Medical"))
            {
                convertView = ((Activity)context).LayoutInflater.Inflate(Resource.Layout.coverage_listitem, null);
                medicalTextview = (TextView)convertView.FindViewById(Resource.Id.medicalTextview);
                medicalTextview.Text = Localization.SharedLocalization.GetString("Coverages_Medical"); 
                var headerLayout = convertView.FindViewById(Resource.Id.memberHeaderUnderline);
                var dentalMemberDisclaimerLayout = (LinearLayout)convertView.FindViewById(Resource.Id.MaintainedByDisclaimer);
                memberPlanRecyclerView = (RecyclerView)convertView.FindViewById(Resource.Id.member_plan_recycle_view);
                doctorsAndWorksLL = (LinearLayout)convertView.FindViewById(Resource.Id.doctorsAndworksLinearLayout);
                coverageplanLL = (LinearLayout)convertView.FindViewById(Resource.Id.coveragesplanLinearLayout);
                var memberPlanDisclaimerLayout = (LinearLayout)convertView.FindViewById(Resource.Id.memberPlanDisclaimer);
                var dentalMemberIdMessageView = (TextView)convertView.FindViewById(Resource.Id.dental_heading_text_no_card);
                var coverageDisclaimer = (TextView)convertView.FindViewById(Resource.Id.coverageDiscalimer);
                helpWithConverage = (TextView)convertView.FindViewById(Resource.Id.helpWithCoverage);
                howMyPlanWorks = (TextView)convertView.FindViewById(Resource.Id.howMyPlanWorks);
                whatToDoAtTheDoctors = (TextView)convertView.FindViewById(Resource.Id.whatToDoAtTheDoctors);
                assistanceCoveragePlan = (TextView)convertView.FindViewById(Resource.Id.assistanceCoveragePlan);
                whatToDoAtTheDoctors.Text = Localization.SharedLocalization.GetString("Coverages_WhatToDoAtTheDoctor");
                howMyPlanWorks.Text = Localization.SharedLocalization.GetString("Coverages_HowMyPlanWorks");
                helpWithConverage.Text = Localization.SharedLocalization.GetString("Coverages_HelpWithYourCoverage");
                howMyPlanWorks.Clickable = true;
                whatToDoAtTheDoctors.Clickable = true;
                
                // GE and Standard users get both plan links made visible here; other users keep
                // the layout's own visibility until later steps change it.
                if (Configuration.SharedConfiguration.IsGEUser() || Configuration.SharedConfiguration.IsStandardUser())
                {
                    howMyPlanWorks.Visibility = ViewStates.Visible;
                    whatToDoAtTheDoctors.Visibility = ViewStates.Visible;
                }

                // Only GEMA users get the tappable assistance line; every other type has it
                // hidden, though a later check can show it again.
                if (Configuration.SharedConfiguration.User.UserType == UserType.GEMA)
                {
                    SpannableString spannableString = new SpannableString(Localization.SharedLocalization.GetString("Coverages_Assistance"));
                    assistanceCoveragePlan.TextFormatted = Html.FromHtml(spannableString.ToString());
                    MyClickableSpan clickableSpan = new MyClickableSpan();
                    clickableSpan.Click += v =>
                    {
                        GlobalMeAssistance_Click();
                    };
                    // The tappable span covers characters 62 up to but not including 72 of the
                    // localized text, so the link moves if the wording changes, and a string
                    // shorter than 72 characters makes SetSpan throw.
                    spannableString.SetSpan(clickableSpan, 62, 72, SpanTypes.ExclusiveExclusive);
                    assistanceCoveragePlan.TextFormatted = spannableString;
                    // LinkMovementMethod is what routes taps on the span to
                    // MyClickableSpan.OnClick.
                    assistanceCoveragePlan.MovementMethod = new LinkMovementMethod();
                }
                else
                {
                    assistanceCoveragePlan.Visibility = ViewStates.Gone;
                }

                // These hard-coded underlined captions replace the localized text set on the same
                // two views above.
                string howMyPlanWorksText = "<u>How My Plan Works</u>";
                string whatToDoAtTheDoctorsText = "<u>What to Do at the Doctor</u>";
                howMyPlanWorks.TextFormatted = Html.FromHtml(howMyPlanWorksText);
                whatToDoAtTheDoctors.TextFormatted = Html.FromHtml(whatToDoAtTheDoctorsText);
                howMyPlanWorks.Click += launchWebViewHowMyPlanWorks;
                whatToDoAtTheDoctors.Click += launchWebViewWhatToDoAtDoctors;

                // HSA wins when both exist: a non-empty hsaObjectList gives "HSA" even if
                // hraObject is set. With neither, the links row is hidden and typeOfUser keeps
                // whatever an earlier call left.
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
                    doctorsAndWorksLL.Visibility = ViewStates.Gone;
                }

                if (Configuration.SharedConfiguration.IsEandIUser() || Configuration.SharedConfiguration.IsGEUser() || Configuration.SharedConfiguration.IsStandardUser())
                {
                    if (otherAccountType)
                    {
                        typeOfUser = "other";
                        coverageplanLL.Visibility = ViewStates.Visible;
                        helpWithConverage.Clickable = true;
                        string helpWithCoverageText = "<u>Help with your Coverage</u>";
                        helpWithConverage.TextFormatted = Html.FromHtml(helpWithCoverageText);
                        helpWithConverage.Click += launchWebViewHelpWithYourConverage;
                        assistanceCoveragePlan.Visibility = ViewStates.Gone;
                    }
                }

                // C&S and Global users lose both link rows, overriding the choices made above.
                if (Configuration.SharedConfiguration.IsCandSUser() || Configuration.SharedConfiguration.IsGlobalUser())
                {
                    coverageplanLL.Visibility = ViewStates.Gone;
                    doctorsAndWorksLL.Visibility = ViewStates.Gone;
                }

                // Matches any user type whose enum name contains "dorlezo" in any letter case,
                // plus Global users, and shows the assistance line again after the GEMA check hid
                // it.
                if (Configuration.SharedConfiguration.User.UserType.ToString().ToLower().Contains("dorlezo") || Configuration.SharedConfiguration.IsGlobalUser())
                {
                    assistanceCoveragePlan.Visibility = ViewStates.Visible;
                }

                // Dental children drop the doctor visit and coverage help links even when their
                // user type would show them.
                if (type.Equals("Dental"))
                {
                    whatToDoAtTheDoctors.Visibility = ViewStates.Gone;
                    helpWithConverage.Visibility = ViewStates.Gone;
                }

                // Each newly inflated RecyclerView needs its own layout manager, because one
                // manager cannot be attached to two RecyclerViews.
                this.layoutManager = new LinearLayoutManager(this.context);
                memberPlanRecyclerView.SetLayoutManager(this.layoutManager);
                coverageTypeButtonContainer = (LinearLayout)convertView.FindViewById(Resource.Id.coverage_type_buttons_container);

                // Empties the container that BuildCoverageTypes fills and CoverageTypeSelected
                // walks.
                coverageTypeButtonContainer.RemoveAllViews();

                // Two separate lists are kept so that ItemSelectedHandler can filter the adapter's
                // list and then refill it from the full set.
                memberPlanList = new List<PlanMember>();
                memberPlanData = new List<PlanMember>();

                // Same lookup as GetItemChild; throws if this header has no plan.
                MemberPlanDeductible memberPlan = listDataChild[listDataHeader[groupPosition]];
                memberPlanList.AddRange(MemberPlanDeductible.getMemberPlans(memberPlan));
                memberPlanData.AddRange(memberPlanList);

                // Cleared first, so the check below builds a fresh adapter for this child instead
                // of keeping the previous child's adapter.
                memberPlanAdapter = null;

                if (memberPlanAdapter == null)
                {
                    //DB-1264: A member on a Dental HMO plan should not see the Coverage Type button on Plan Screen, nor see any details about the Questions Dental Disclaimer.

                    if (!type.Equals("Dental") || memberPlan.planType != "hmo")
                    {
                        if (memberPlan.GetCoverageTypes() != Enumerable.Empty<CoverageType2>())
                        {
                            // The adapter starts on the first coverage type the plan returns;
                            // UpdateCoverageType or a coverage button tap can switch the tier
                            // later.
                            memberPlanAdapter = new MemberPlanAdapter(memberPlanData, memberPlan.GetCoverageTypes().First(), context, memberPlan);
                            memberPlanRecyclerView.SetAdapter(memberPlanAdapter);
                        }
                    }
                }

                // Dental HMO plans show only the dental disclaimer with its localized text; the
                // member table, the headers, the member ID message and both link rows are hidden.
                if (type.Equals("Dental") && memberPlan.planType == "hmo")
                {
                    memberPlanDisclaimerLayout.Visibility = ViewStates.Gone;
                    dentalMemberDisclaimerLayout.Visibility = ViewStates.Visible;
                    medicalTextview.Visibility = ViewStates.Gone;
                    headerLayout.Visibility = ViewStates.Gone;
                    memberPlanRecyclerView.Visibility = ViewStates.Gone;
                    doctorsAndWorksLL.Visibility = ViewStates.Gone;
                    coverageplanLL.Visibility = ViewStates.Gone;
                    dentalMemberIdMessageView.Visibility = ViewStates.Gone;
                    coverageDisclaimer.Text = Localization.SharedLocalization.GetString("Coverages_Denatal_Detail_View_Text");

                }
                else
                {
                    // All other plans show the member table and its header. The link rows come
                    // back only for users who are not C&S or Global, and the doctor and plan-works
                    // row also needs an HSA or HRA account. For example, a Standard user with
                    // neither account keeps that row hidden.
                    memberPlanDisclaimerLayout.Visibility = ViewStates.Visible;
                    dentalMemberDisclaimerLayout.Visibility = ViewStates.Gone;
                    // Hidden in both branches, so the localized caption set on it earlier in this
                    // method is never seen.
                    medicalTextview.Visibility = ViewStates.Gone;
                    headerLayout.Visibility = ViewStates.Visible;
                    memberPlanRecyclerView.Visibility = ViewStates.Visible;
                    bool isCandSOrGlobalUser = Configuration.SharedConfiguration.IsCandSUser() || Configuration.SharedConfiguration.IsGlobalUser();
                    if (!isCandSOrGlobalUser && ((hsaObjectList != null && hsaObjectList.Count > 0) || hraObject != null))
                        doctorsAndWorksLL.Visibility = ViewStates.Visible;
                    if (!isCandSOrGlobalUser)
                        coverageplanLL.Visibility = ViewStates.Visible;
                }
            }
            else if (type.Equals("Vision"))
            {
                // Vision children get a static contact layout with no plan data.
                convertView = ((Activity)context).LayoutInflater.Inflate(Resource.Layout.coverage_vision_listitem, null);
                var DetailMessageView = (FontTextView)convertView.FindViewById(Resource.Id.coverage_vision_detail_message);
                FontTextView leftBottomMessage = (FontTextView)convertView.FindViewById(Resource.Id.coverage_vision_left_bottom);
                var contactUs = (ImageTextButton)convertView.FindViewById(Resource.Id.contact_us_button);
                var orView = (FontTextView)convertView.FindViewById(Resource.Id.coverage_vision_center_view);
                // Builds the Contact Us button with its caption, arrow icon and fixed blue and
                // white colors.
                contactUs.BuildButtonUi(Localization.SharedLocalization.GetString("Coverages_Vision_ContactUs"), Resource.Drawable.Coverage_ContactUs_Arrow, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), Color.White);
                DetailMessageView.Text = Localization.SharedLocalization.GetString("Coverages_Vision_MemberInfo");
                leftBottomMessage.TextFormatted = Html.FromHtml("For information on your Vision Coverage, Benefits or Claims,<br>Please visit </br> <a href=\"http://www.visionbenefits.example\">www.visionbenefits.example</a> ");
                // Without LinkMovementMethod the anchor in this HTML would render but would not
                // respond to taps.
                leftBottomMessage.MovementMethod = LinkMovementMethod.Instance;
                orView.Text = "-or-";
                DetailMessageView.SetTypeface(null, TypefaceStyle.Bold);
                contactUs.Click += ContactUSButton_Click;
                // The detail message follows the brand font color; the other two texts use a fixed
                // gray.
                Color colorBlue = BrandManager.GetFontColor();
                Color colorGray = Color.ParseColor("#4d4d4d");
                DetailMessageView.SetTextColor(colorBlue);
                leftBottomMessage.SetTextColor(colorGray);
                orView.SetTextColor(colorGray);
            }

            // For headers other than Dental, Medical or Vision this is the convertView passed in,
            // which may be null.
            return convertView;
        }

        /// <summary>
        /// Swaps the host activity's fragment for a new ContactFragment tagged "ContactFragment".
        /// </summary>
        public void ContactUSButton_Click(object sender, EventArgs e)
        {
            context.ReplaceFragment(new ContactFragment(), "ContactFragment");
        }
        /// <summary>
        /// Builds the Global assistance URL for the current environment through EnvManager and
        /// opens it in GlobalMemberWebViewActivity with a fixed title.
        /// </summary>
        void GlobalMeAssistance_Click()
        {
            var httpAddress = EnvManager.Instance.GetGlobalUrlForPath(Global.GET_ASSISTANCE_SERVICE_REQUEST);
            var intent = new Intent(context, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("WebViewTitle", "About Assistance Services");
            intent.PutExtra("GlobalMeWebViewURL", httpAddress);
            context.StartActivity(intent);
        }
        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return listDataHeader[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        /// <summary>
        /// Unlike GetChildView, this reuses a recycled convertView and only resets the title text.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            string headerTitle = (string)GetGroup(groupPosition);
            if (convertView == null)
            {
                convertView = ((Activity)context).LayoutInflater
                    .Inflate(Resource.Layout.expandable_listitem, null);
            }

            TextView lblListHeader = (TextView)convertView
                .FindViewById(Resource.Id.dataTitle);
            lblListHeader.Text = headerTitle;

            return convertView;
        }

        /// <summary>
        /// Ids are just positions, so they do not stay stable when the data changes.
        /// </summary>
        public override bool HasStableIds
        {
            get
            {
                return false;
            }
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Span that forwards a tap to its Click action when one is set, and draws itself blue and
        /// underlined in place of the paint's default link style.
        /// </summary>
        private class MyClickableSpan : ClickableSpan
        {
            public Action<View> Click;
            public override void OnClick(View widget)
            {
                if (Click != null)
                    Click(widget);
            }
            public override void UpdateDrawState(TextPaint ds)
            {
                base.UpdateDrawState(ds);
                ds.Color = Color.Blue;
                ds.UnderlineText = true;
            }
        }

        private class ViewHolderItem : Java.Lang.Object
        {
        }

        /// <summary>
        /// Highlights the tapped coverage button, clears the focus of every other button in the
        /// container, then points the adapter at the tapped tier and refreshes the list. It expects
        /// every child of the container to be a CCCoverageButton and memberPlanAdapter to exist;
        /// otherwise it throws NullReferenceException.
        /// </summary>
        private void CoverageTypeSelected(object sender, EventArgs e)
        {
            var clickedButton = sender as CCCoverageButton;
            var selectedCoverageType = clickedButton.CoverageType;
            for (int i = 0; i < coverageTypeButtonContainer.ChildCount; i++)
            {
                var view = coverageTypeButtonContainer.GetChildAt(i) as CCCoverageButton;
                if (view == clickedButton)
                {
                    view.SetIsFocused(true);
                }
                else
                {
                    view.SetIsFocused(false);
                }
            }

            memberPlanAdapter.Tier = selectedCoverageType;
            this.memberPlanRecyclerView.GetAdapter().NotifyDataSetChanged();
        }
        /// <summary>
        /// Position 0 shows all members, and any other position n shows only memberPlanList[n - 1];
        /// for example, position 2 selects the second member. memberPlanData is cleared and
        /// refilled in place before the adapter is notified.
        /// </summary>
        private void ItemSelectedHandler(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e.Position == 0)
            {
                this.memberPlanData.Clear();
                this.memberPlanData.AddRange(this.memberPlanList);
            }
            else
            {
                this.memberPlanData.Clear();
                this.memberPlanData.Add(this.memberPlanList[e.Position - 1]);
            }
            memberPlanAdapter.NotifyDataSetChanged();
        }
        /// <summary>
        /// The three launchers open FinancialAccountTypeWebViewActivity with their own "type"
        /// string and the current typeOfUser. That value can be null when no HSA or HRA account
        /// exists and no earlier call set it.
        /// </summary>
        private void launchWebViewHowMyPlanWorks(object sender, EventArgs e)
        {
            Intent intent = new Intent(context, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "howmyplanworks");
            intent.PutExtra("typeofUser", typeOfUser);
            context.StartActivity(intent);
        }

        private void launchWebViewWhatToDoAtDoctors(object sender, EventArgs e)
        {
            Intent intent = new Intent(context, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "whattodoatdoctors");
            intent.PutExtra("typeofUser", typeOfUser);
            context.StartActivity(intent);
        }

        /// <summary>
        /// Always stores the tier, but it reaches the list only when a plan adapter already exists;
        /// otherwise it stays only in CoverageType.
        /// </summary>
        public void UpdateCoverageType(CoverageType2 coverageType)
        {
            CoverageType = coverageType;

            if (memberPlanAdapter != null)
            {
                memberPlanAdapter.Tier = coverageType;
                memberPlanRecyclerView.GetAdapter().NotifyDataSetChanged();
            }
        }

        private void launchWebViewHelpWithYourConverage(object sender, EventArgs e)
        {
            Intent intent = new Intent(context, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "helpwithyourconverage");
            intent.PutExtra("typeofUser", typeOfUser);
            context.StartActivity(intent);
        }

        /// <summary>
        /// Adds one equally weighted button per coverage tier to coverageTypeButtonContainer, which
        /// GetChildView must have set first, and wires each button to CoverageTypeSelected. Nothing
        /// happens without a context.
        /// </summary>
        private void BuildCoverageTypes(MemberPlanDeductible memberPlan)
        {
            if (context != null)
            {
                List<CoverageType2> coverageTypes = memberPlan.GetCoverageTypes().ToList();

                int index = 0;
                foreach (var tier in coverageTypes)
                {
                    var button = new CCCoverageButton(context, null, Resource.Style.CCCoverageButton);
                    button.CoverageType = tier;
                    button.Text = MemberPlanDeductible.GetTitleOfNetwork(tier);
                    button.SetTextColor(BrandManager.GetPrimaryColor());
                    // Weight 1 on each button with MatchParent size splits the container evenly;
                    // three tiers each take a third.
                    button.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
                    button.Gravity = GravityFlags.Center;
                    button.Click += CoverageTypeSelected;

                    // Only the first button starts highlighted, matching the adapter, which
                    // GetChildView starts on the first coverage type.
                    bool isFocused = index == 0;
                    button.SetIsFocused(isFocused);

                    this.coverageTypeButtonContainer.AddView(button);
                    index += 1;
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
