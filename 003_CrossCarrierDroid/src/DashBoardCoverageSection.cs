/*
 * Shows a dashboard card with one member's deductible, out-of-pocket and lifetime-maximum progress
 * for medical or dental coverage. UpdateCoverageSection drives it. It fetches the member plan
 * through the resolved service and picks the medical data unless that is absent or flagged as
 * failed, falling back to dental. It then shows a dental HMO message, shows an error, or calls
 * SetUserCoverageDetails. That method looks up the card's views, fills them through
 * PopulateCoverageData, and only then builds one toggle button per coverage type, whose clicks
 * re-run PopulateCoverageData for the chosen type. The chosen plan, the selected member index and
 * the medical/dental flags live in fields shared across these calls, so the views must be looked
 * up before any populate or color call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;
using XamSvg;

using Android.Graphics.Drawables;

using Android.OS;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Custom LinearLayout that inflates its own layout and adds it as its single child; callers
    /// create it with a Context and then call UpdateCoverageSection to load data.
    /// </summary>
    public class DashBoardCoverageSection : LinearLayout
    {

        /// <summary>
        /// Root of the inflated layout; every view lookup in this class goes through it rather than
        /// through this LinearLayout.
        /// </summary>
        View parentView;
        Context context;
        LinearLayout cardContainer;
        Button inNetworkBtn;
        Button outOfNetworkBtn;
        Button viewAllCoverages;
        Button overlayLeftArrow;
        Button overlayRightArrow;

        /// <summary>
        /// Plan chosen by UpdateCoverageSection (medical or dental) and stored by
        /// SetUserCoverageDetails; PopulateCoverageData and BuildCoverageTypes read it, so it must
        /// be set before either runs.
        /// </summary>
        MemberPlanDeductible memberPlan;
        TextView deductableLabel;
        TextView deductableValue;
        TextView outofPocketLabel;
        TextView outofPocketValue;
        TextView covrgMemName;
        TextView deductableSummary;
        TextView oopSummary;
        TextView errorIndicator;
        TextView coverageTitle;
        TextView coverageType;
        TextView dashboardCoverageUserType;

        /// <summary>
        /// Second card's views, looked up in SetUserCoverageDetails alongside the first set.
        /// </summary>
        TextView deductableLabel2;
        TextView deductableValue2;
        TextView outofPocketLabel2;
        TextView outofPocketValue2;
        TextView covrgMemName2;
        TextView deductableSummary2;
        TextView oopSummary2;
        TextView errorIndicator2;
        TextView swipeText;
        ProgressBar deductableProgress;
        ProgressBar outOfPocketProgress;
        ProgressBar deductableProgress2;
        ProgressBar outOfPocketProgress2;

        LinearLayout indicatorContainer;

        private IMemberPlanService _memberPlanService;

        /// <summary>
        /// Position of the signed-in member in the plan's member list; it persists between calls,
        /// so if no member matches in PopulateCoverageData the previous value (0 at first) is used.
        /// </summary>
        int index = 0;

        LinearLayout coverageTypeButtonContainer;
        RelativeLayout coverageLayout1;
        RelativeLayout deductibleLayout1;
        RelativeLayout oopLayout1;
        RelativeLayout coverageOverlay;

        RelativeLayout coverageLayout2;
        RelativeLayout deductibleLayout2;
        RelativeLayout oopLayout2;

        List<PlanMember> memberDeductibles;
        private FrameLayout dashboardcoverageOverlay;

        /// <summary>
        /// Which plan kind is on show; set in UpdateCoverageSection and shown title-cased as the
        /// card subtitle, e.g. Dental is lowered to "dental" and title-cased back to " - Dental".
        /// </summary>
        public DashBoardDisplayCoverageTypes DisplayCoverageType;
        /// <summary>
        /// Plan data picked from the latest successful response; it keeps its earlier value (null
        /// at first) when neither medical nor dental qualifies.
        /// </summary>
        MemberPlanDeductible memberPlanData;

        /// <summary>
        /// True only when configuration enables that coverage kind and the response carries members
        /// or family data for it; SetUserCoverageDetails reads both flags.
        /// </summary>
        bool isCoverageOn;
        bool isDentalOn;

        TextView lifetimeMaximumBenefitsLabel;
        TextView lifetimeMaximumBenefitsValue;
        TextView lifetimeMaximumBenefitsSummary;
        ProgressBar lifetimeMaximumBenefitsProgress;
        RelativeLayout lifetime_max_benefits_layout;


        /// <summary>
        /// Inflates the layout, caches the views that exist from the start and puts the card in its
        /// loading state: spinner shown, error hidden, view-all button disabled and grey,
        /// coverage-type buttons cleared and overlay hidden. The data views are looked up later in
        /// SetUserCoverageDetails.
        /// </summary>
        public DashBoardCoverageSection(Android.Content.Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            // Inflated with a null parent so the root's layout params are not applied here; the
            // view is attached to this layout by AddView below.
            parentView = inflater.Inflate(Resource.Layout.DashBoardCoverageSection, null);

            indicatorContainer = (LinearLayout)parentView.FindViewById(Resource.Id.dashboard_coverage_loading_container);
            indicatorContainer.Visibility = ViewStates.Visible;

            coverageTitle = parentView.FindViewById<TextView>(Resource.Id.dash_coverage_section_title);
            coverageTitle.Text = Localization.SharedLocalization.GetString("Coverages_Coverage");
            coverageTitle.ContentDescription = $"{coverageTitle.Text} {Localization.SharedLocalization.GetString("Common_Heading")}";
            coverageType = parentView.FindViewById<TextView>(Resource.Id.tv_coverage_section_title);

            coverageLayout1 = parentView.FindViewById<RelativeLayout>(Resource.Id.dashboard_coverage_section);
            deductibleLayout1 = parentView.FindViewById<RelativeLayout>(Resource.Id.dashboard_deductable_section_layout);
            oopLayout1 = parentView.FindViewById<RelativeLayout>(Resource.Id.dashboard_out_of_pocket_section_layout);

            dashboardcoverageOverlay = parentView.FindViewById<FrameLayout>(Resource.Id.dashboard_coverage_overlay);

            swipeText = parentView.FindViewById<TextView>(Resource.Id.dashboard_swipe_text);
            swipeText.Text = context.Resources.GetString(Resource.String.dashboard_swipeText);

            overlayLeftArrow = parentView.FindViewById<Button>(Resource.Id.covrg_overlay_left_arrow);
            overlayRightArrow = parentView.FindViewById<Button>(Resource.Id.covrg_overlay_right_arrow);

            SvgBitmapDrawable leftArrowColored = SvgFactory.GetDrawable(context.Resources, Resource.Raw.icon_arrow_left_primary, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitCenter);
            overlayLeftArrow.Background = (Drawable)leftArrowColored;

            SvgBitmapDrawable rightArrowColored = SvgFactory.GetDrawable(context.Resources, Resource.Raw.iconArrowRightPrimary, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.FitCenter);
            overlayRightArrow.Background = (Drawable)rightArrowColored;

            // Raises the overlay above its siblings in drawing order; it is then hidden at the end
            // of the constructor.
            parentView.FindViewById<FrameLayout>(Resource.Id.dashboard_coverage_overlay).BringToFront();

            coverageLayout2 = parentView.FindViewById<RelativeLayout>(Resource.Id.dashboard_coverage_section2);
            deductibleLayout2 = parentView.FindViewById<RelativeLayout>(Resource.Id.dashboard_deductable_section_layout2);
            oopLayout2 = parentView.FindViewById<RelativeLayout>(Resource.Id.dashboard_out_of_pocket_section_layout2);



            errorIndicator = (TextView)parentView.FindViewById(Resource.Id.coverage_error);
            errorIndicator.Visibility = ViewStates.Gone;
            errorIndicator.Text = Localization.SharedLocalization.GetString("Coverages_GeneralError");
            errorIndicator.SetTextColor(BrandManager.GetFontColor());

            viewAllCoverages = (Button)parentView.FindViewById(Resource.Id.dashboard_view_all_cov_btn);
            viewAllCoverages.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            viewAllCoverages.SetTextColor(BrandManager.GetGrayBreakLinesColor());
            viewAllCoverages.Enabled = false;
            viewAllCoverages.Click += ViewAll_Coverage_Button_Click;
            viewAllCoverages.Text = Localization.SharedLocalization.GetString("Dashboard_ViewAllCoverage");

            coverageTypeButtonContainer = (LinearLayout)parentView.FindViewById(Resource.Id.coverage_type_buttons_section);
            // Cleared here because BuildCoverageTypes adds the buttons only after data arrives.
            coverageTypeButtonContainer.RemoveAllViews();

            AddView(parentView);

            dashboardcoverageOverlay.Visibility = ViewStates.Gone;
        }

        private void DashboardCoverageOverlay_Click(object sender, EventArgs e)
        {
            dashboardcoverageOverlay.Visibility = ViewStates.Gone;
            SharedPreferencesUtil.setDashboardOverlayPreference(context, true);
        }

        /// <summary>
        /// Applies brand colors to the first card's views; those fields are null until
        /// SetUserCoverageDetails looks them up, so this must run after that lookup. The two
        /// summary lines get fixed colors rather than brand colors.
        /// </summary>
        void SetFontColors()
        {
            var color = BrandManager.GetFontColor();
            var color2 = BrandManager.GetSecondaryFontColor();
            covrgMemName.SetTextColor(color);
            errorIndicator.SetTextColor(color);
            deductableSummary.SetTextColor(Android.Graphics.Color.ParseColor("#005dac"));
            oopSummary.SetTextColor(Android.Graphics.Color.ParseColor("#AF5612"));
            outofPocketLabel.SetTextColor(color);
            outofPocketValue.SetTextColor(color2);
            deductableLabel.SetTextColor(color);
            deductableValue.SetTextColor(color2);

            lifetimeMaximumBenefitsLabel.SetTextColor(color);
            lifetimeMaximumBenefitsValue.SetTextColor(color2);
        }

        /// <summary>
        /// Adds one toggle button per coverage type of the current plan and marks the first one
        /// focused, matching the type UpdateCoverageSection passes first to PopulateCoverageData.
        /// </summary>
        void BuildCoverageTypes()
        {
            var coverageTypes = memberPlan.GetCoverageTypes().ToList();
            // Removing the old buttons first keeps repeated loads from stacking duplicate rows.
            coverageTypeButtonContainer.RemoveAllViews();


            if (context != null)
            {
                var first = false;
                var count = 0;
                foreach (var coverageType in coverageTypes)
                {
                    var button = new CCCoverageButton(context, null, Resource.Style.Base_Widget_AppCompat_Button_Small)
                    {
                        CoverageType = coverageType
                    };
                    button.Text = MemberPlanDeductible.GetTitleOfNetwork(coverageType);
                    button.SetTextColor(BrandManager.GetPrimaryColor());
                    // Every button gets weight 1, so the container divides its space among them.
                    button.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1f);
                    button.Gravity = GravityFlags.Center;
                    button.Click += CoverageTypeSelected;
                    // first is true only on the pass where count is 0, so with two types only the
                    // first listed starts focused.
                    first = count == 0;
                    button.SetIsFocused(first);
                    coverageTypeButtonContainer.AddView(button);
                    count++;
                }
            }
        }

        /// <summary>
        /// Click handler for the coverage-type buttons: marks only the tapped button as focused,
        /// logs an analytics action for in- or out-of-network, and redraws the card for that type.
        /// </summary>
        void CoverageTypeSelected(object sender, EventArgs e)
        {
            var button = sender as CCCoverageButton;
            var coverageType = button.CoverageType;

            for (int i = 0; i < coverageTypeButtonContainer.ChildCount; i++)
            {
                var b = coverageTypeButtonContainer.GetChildAt(i) as CCCoverageButton;
                if (b == button)
                {
                    b.SetIsFocused(true);
                }
                else
                {
                    b.SetIsFocused(false);
                }
            }

            // Matches on the enum's name, so any other coverage type is redrawn without being
            // logged.
            if (coverageType.ToString().Equals("OutOfNetwork"))
            {
                Com.Adobe.Mobile.Analytics.TrackAction("coverage toggle", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:coverage toggle", "dordedex:health4me:home", "out of network"));
            }
            else if (coverageType.ToString().Equals("InNetwork"))
            {
                Com.Adobe.Mobile.Analytics.TrackAction("coverage toggle", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:coverage toggle", "dordedex:health4me:home", "in network"));

            }

            PopulateCoverageData(coverageType);
        }


        /// <summary>
        /// Opens the full member plan screen; the button stays disabled until data loads.
        /// </summary>
        void ViewAll_Coverage_Button_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(context, typeof(MemberPlanActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Entry point once usable plan data exists. It stores the plan, shows the card, enables
        /// the view-all button, looks up every data view and then fills them. The order matters:
        /// PopulateCoverageData and SetFontColors write to the views found here, and
        /// BuildCoverageTypes reads the memberPlan set on the first line.
        /// </summary>
        public void SetUserCoverageDetails(CoverageType2 coverageType, MemberPlanDeductible userPlan)
        {
            memberPlan = userPlan;
            cardContainer = (LinearLayout)parentView.FindViewById(Resource.Id.dashboard_coverage_layout);
            cardContainer.Visibility = ViewStates.Visible;
            viewAllCoverages.Enabled = true;
            viewAllCoverages.SetTextColor(BrandManager.GetPrimaryColor());

            covrgMemName = (TextView)parentView.FindViewById(Resource.Id.covrgMemName);
            dashboardCoverageUserType = (TextView)parentView.FindViewById(Resource.Id.dashboard_coverage_name);
            deductableLabel = (TextView)parentView.FindViewById(Resource.Id.deductableLabel);
            deductableValue = (TextView)parentView.FindViewById(Resource.Id.deductableValue);
            deductableSummary = (TextView)parentView.FindViewById(Resource.Id.deductableSummary);
            outofPocketLabel = (TextView)parentView.FindViewById(Resource.Id.outofPocketLabel);
            outofPocketValue = (TextView)parentView.FindViewById(Resource.Id.outofPocketValue);
            oopSummary = (TextView)parentView.FindViewById(Resource.Id.oopSummary);
            deductableProgress = (ProgressBar)parentView.FindViewById(Resource.Id.deductableProgress);
            outOfPocketProgress = (ProgressBar)parentView.FindViewById(Resource.Id.outOfPocketProgress);

            lifetime_max_benefits_layout = (RelativeLayout)parentView.FindViewById(Resource.Id.lifetime_maximum_benefits);
            // Hidden by default; PopulateCoverageData shows it only when the selected member has
            // lifetime maximum data.
            lifetime_max_benefits_layout.Visibility = ViewStates.Gone;
            lifetimeMaximumBenefitsLabel = (TextView)parentView.FindViewById(Resource.Id.lifetime_max_label);
            lifetimeMaximumBenefitsValue = (TextView)parentView.FindViewById(Resource.Id.lifetime_valueToGo);
            lifetimeMaximumBenefitsSummary = (TextView)parentView.FindViewById(Resource.Id.lifetime_summary);
            lifetimeMaximumBenefitsProgress = (ProgressBar)parentView.FindViewById(Resource.Id.lifetimeMaximumBenefitProgress);

            covrgMemName2 = (TextView)parentView.FindViewById(Resource.Id.covrgMemName2);
            deductableLabel2 = (TextView)parentView.FindViewById(Resource.Id.deductableLabel2);
            deductableValue2 = (TextView)parentView.FindViewById(Resource.Id.deductableValue2);
            deductableSummary2 = (TextView)parentView.FindViewById(Resource.Id.deductableSummary2);
            outofPocketLabel2 = (TextView)parentView.FindViewById(Resource.Id.outofPocketLabel2);
            outofPocketValue2 = (TextView)parentView.FindViewById(Resource.Id.outofPocketValue2);
            oopSummary2 = (TextView)parentView.FindViewById(Resource.Id.oopSummary2);
            deductableProgress2 = (ProgressBar)parentView.FindViewById(Resource.Id.deductableProgress2);
            outOfPocketProgress2 = (ProgressBar)parentView.FindViewById(Resource.Id.outOfPocketProgress2);
            // Uses the flags set by UpdateCoverageSection; a dental-only card relabels the
            // out-of-pocket row.
            if (isDentalOn && !isCoverageOn)
            {
                outofPocketLabel.Text = "Annual Maximum Benefit";

            }
            // More than one name in the plan switches the button to the family wording; e.g. 3
            // names give the family label and 1 gives the individual label.
            var count = MemberPlanDeductible.getNameList(memberPlan).Count;
            if (count > 1)
            {
                viewAllCoverages.Text = Localization.SharedLocalization.GetString("Coverages_ViewFamilyCoverages");
            }
            else
            {
                viewAllCoverages.Text = Localization.SharedLocalization.GetString("Coverages_ViewIndividualCoverages");
            }
            PopulateCoverageData(coverageType);
            indicatorContainer.Visibility = ViewStates.Gone;
            SetFontColors();
            BuildCoverageTypes();
        }

        /// <summary>
        /// Fills the first card for one coverage type. It rebuilds a plan object from
        /// this.memberPlan's members (the local name shadows the field), finds the signed-in member
        /// by sequence number and shows their name. For the matching tier it fills the deductible
        /// and out-of-pocket amounts and bars, hiding each row whose data is missing.
        /// SetUserCoverageDetails must have looked up the views first.
        /// </summary>
        public void PopulateCoverageData(CoverageType2 coverageType)
        {

            var memberPlan = new MemberPlanDeductible();
            var members = MemberPlanDeductible.getMemberPlans(this.memberPlan);

            memberPlan.members = members;

            // Each member's sequence number is compared case-insensitively with the signed-in
            // user's; the first match sets index and ends the loop.
            foreach (var member in memberPlan.members)
            {
                if (member.dependentSeqNbr != null)
                {
                    if (Configuration.SharedConfiguration?.User?.MemberUniqueSequenceNumber != null &&
                        member.dependentSeqNbr.Equals(Configuration.SharedConfiguration.User.MemberUniqueSequenceNumber, StringComparison.OrdinalIgnoreCase))
                    {
                        index = memberPlan.members.IndexOf(member);
                        break;
                    }
                }
            }

            // Uses index as the loop left it, so an unmatched user sees the member at the
            // previously chosen position.
            covrgMemName.Text = memberPlan.members[index].demographics.name.firstName + " " + memberPlan.members[index].demographics.name.lastName;
            dashboardCoverageUserType.Text = " - " + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(DisplayCoverageType.ToString().ToLower());


            // With no tier list the whole first card is hidden and nothing else is updated.
            if (memberPlan.members[index].tier == null)
            {
                coverageLayout1.Visibility = ViewStates.Gone;
                return;
            }
            coverageLayout1.Visibility = ViewStates.Visible;

            // Only the first tier for the requested type is used; if none matches, the rows keep
            // their previous contents and visibility.
            var tier = memberPlan.members[index].tier.FirstOrDefault(t => t.CoverageType == coverageType);

            if (tier != null)
            {
                var valueToGo = Localization.SharedLocalization.GetString("Dashboard_CoverageToGo");
                var coverageOf = Localization.SharedLocalization.GetString("Dashboard_CoverageOutOf");

                if (tier.deductible != null)
                {
                    // Each row reads the remaining amount and the localized "to go" word; the
                    // summary reads applied, the localized "out of" word, then maximum.
                    deductableValue.Text = tier.deductible.remaining.AsCurrency() + " " + valueToGo;
                    deductableSummary.Text = tier.deductible.applied.AsCurrency() + " " + coverageOf + " " + tier.deductible.maximum.AsCurrency();
                    // The bar's range is the maximum and its fill is the applied amount, e.g.
                    // applied 1000 of maximum 1500 fills two thirds; the (int) casts drop any
                    // fraction, so 999.99 sets progress 999.
                    deductableProgress.Max = (int)tier.deductible.maximum;
                    deductableProgress.Progress = (int)tier.deductible.applied;
                    // Both cards' deductible rows are shown or hidden together; the out-of-pocket
                    // rows below follow the same pairing.
                    deductibleLayout1.Visibility = ViewStates.Visible;
                    deductibleLayout2.Visibility = ViewStates.Visible;
                }
                else
                {
                    deductibleLayout1.Visibility = ViewStates.Gone;
                    deductibleLayout2.Visibility = ViewStates.Gone;
                }

                if (tier.oop != null)
                {
                    outofPocketValue.Text = tier.oop.remaining.AsCurrency() + " " + valueToGo;
                    oopSummary.Text = tier.oop.applied.AsCurrency() + " " + coverageOf + " " + tier.oop.maximum.AsCurrency();
                    outOfPocketProgress.Max = (int)tier.oop.maximum;
                    outOfPocketProgress.Progress = (int)tier.oop.applied;
                    oopLayout1.Visibility = ViewStates.Visible;
                    oopLayout2.Visibility = ViewStates.Visible;
                }
                else
                {
                    oopLayout1.Visibility = ViewStates.Gone; ;
                    oopLayout2.Visibility = ViewStates.Gone;
                }

                // Lifetime maximum is read per member, not per tier; when it is absent the row
                // stays as it was, which is hidden after SetUserCoverageDetails.
                var lifetimeMaxBenefits = memberPlan.members[index].lifetimeMaxBenefits;
                if (lifetimeMaxBenefits != null)
                {
                    lifetime_max_benefits_layout.Visibility = ViewStates.Visible;
                    lifetimeMaximumBenefitsLabel.Text = $"Lifetime Maximum Benefit\nOrthodontics";
                    lifetimeMaximumBenefitsValue.Text = lifetimeMaxBenefits.remaining.AsCurrency() + " " + valueToGo;
                    lifetimeMaximumBenefitsSummary.Text =  lifetimeMaxBenefits.applied.AsCurrency() + " " + coverageOf + " " + lifetimeMaxBenefits.maximum.AsCurrency();
                    lifetimeMaximumBenefitsProgress.Max = (int)lifetimeMaxBenefits.maximum;
                    lifetimeMaximumBenefitsProgress.Progress = (int)lifetimeMaxBenefits.applied;
                }
            }



        }

        /// <summary>
        /// Shown for dental HMO plans instead of amounts. If vision is off, the view-all button and
        /// the amount rows are hidden; otherwise the button offers individual coverages. The member
        /// name is hidden and the error text view is reused to show the dental message.
        /// </summary>
        public void ShowDentalHMOMessage()
        {
            if (!Configuration.SharedConfiguration.IsVisionOn())
            {
                viewAllCoverages.Visibility = ViewStates.Gone;
                parentView.FindViewById<LinearLayout>(Resource.Id.dashboard_deductable_and_oop_layout).Visibility = ViewStates.Gone;
            }
            else
            {
                viewAllCoverages.Text = Localization.SharedLocalization.GetString("Coverages_ViewIndividualCoverages");
            }

            // This path returns before SetUserCoverageDetails runs, so the name view may not have
            // been looked up yet.
            if (covrgMemName == null)
            {
                covrgMemName = (TextView)parentView.FindViewById(Resource.Id.covrgMemName);
            }
            covrgMemName.Visibility = ViewStates.Gone;
            errorIndicator.Text = Localization.SharedLocalization.GetString("Coverages_Denatal_Detail_View_Text");
            errorIndicator.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Shows the error line and fills the subtitle from the configuration flags rather than
        /// from plan data.
        /// </summary>
        public void ShowErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Visible;
            setCoverageType();
        }

        public void HideErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// cardContainer is only looked up in SetUserCoverageDetails, so before the first
        /// successful load there is nothing to hide.
        /// </summary>
        public void HideCardView()
        {
            if (cardContainer != null)
            {
                cardContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds the subtitle from the enabled coverages, joined by commas. With medical off and
        /// dental and vision on, it appends " - ", then the dental name with no comma, then ", "
        /// and the vision name. With none enabled the text is just " - ".
        /// </summary>
        private void setCoverageType()
        {
            var sb = new Java.Lang.StringBuffer();
            sb.Append(" - ");
            if (Configuration.SharedConfiguration.IsCoverageOn())
            {
                sb.Append(Localization.SharedLocalization.GetString("Coverages_Medical"));
            }
            if (Configuration.SharedConfiguration.IsDentalOn())
            {
                sb.Append((Configuration.SharedConfiguration.IsCoverageOn() ? ", " : "") + Localization.SharedLocalization.GetString("Coverages_Dental"));
            }
            if (Configuration.SharedConfiguration.IsVisionOn())
            {
                sb.Append((Configuration.SharedConfiguration.IsCoverageOn() || Configuration.SharedConfiguration.IsDentalOn() ? ", " : "" )+ Localization.SharedLocalization.GetString("Coverages_Vision"));
            }
            coverageType.Text = sb.ToString();
        }

        /// <summary>
        /// Reloads the section: resolves the plan service, resets to the loading state and awaits
        /// the plan request with the caller's token. It then picks medical or dental data and
        /// routes to the card, the dental HMO message or the error. As an async void method it
        /// cannot be awaited, and the view updates after the await resume on the calling context,
        /// so it must be started from the UI thread.
        /// </summary>
        public async void UpdateCoverageSection(CancellationToken cToken)
        {
            _memberPlanService = App.Resolve<IMemberPlanService>();
            HideErrorMessage();
            HideCardView();

            indicatorContainer.Visibility = ViewStates.Visible;
            var memberPlanResult = await _memberPlanService.GetMemberPlanAPI(cToken);
            indicatorContainer.Visibility = ViewStates.Gone;

            // A null result or any status other than Ok goes straight to the error message.
            if (memberPlanResult != null && memberPlanResult.Status == ServiceResponseStatus.Ok)
            {
                // The ?. chain makes any missing level of the response read as absent, so the flag
                // is false rather than throwing.
                isCoverageOn = Configuration.SharedConfiguration.IsCoverageOn() &&
                               ((memberPlanResult.Data?.medical?.members != null) || (memberPlanResult.Data?.medical?.family != null));
                isDentalOn = Configuration.SharedConfiguration.IsDentalOn() &&
                             ((memberPlanResult.Data?.dental?.members != null) || (memberPlanResult.Data?.dental?.family != null));

                // Medical wins unless its message equals the failure text, in which case dental is
                // tried.
                if (isCoverageOn && memberPlanResult.Data.medical.message != "Medical Coverages Failed")
                {
                    memberPlanData = memberPlanResult.Data.medical;
                    DisplayCoverageType = DashBoardDisplayCoverageTypes.Medical;
                    memberPlanData.CoverageType = DisplayCoverageType;
                    setCoverageType();
                }
                else if (isDentalOn)
                {
                    memberPlanData = memberPlanResult.Data.dental;
                    DisplayCoverageType = DashBoardDisplayCoverageTypes.Dental;
                    memberPlanData.CoverageType = DisplayCoverageType;
                    setCoverageType();
                }


                if (Configuration.SharedConfiguration.IsVisionOn())
                {
                    viewAllCoverages.Enabled = true;
                    viewAllCoverages.SetTextColor(BrandManager.GetPrimaryColor());
                }
                else
                {
                    viewAllCoverages.Enabled = false;
                }


                viewAllCoverages.SetTextColor(BrandManager.GetGrayBreakLinesColor());

                // Dental-only HMO plans stop here with a message instead of amounts;
                // memberPlanData is the dental plan here because isDentalOn held.
                if (!isCoverageOn && isDentalOn && memberPlanData.planType == "DHMO")
                {
                    ShowDentalHMOMessage();
                    return;
                }

                // Needs at least one coverage type; the first becomes the initial selection,
                // matching the button BuildCoverageTypes focuses first.
                if (memberPlanResult.Data != null && memberPlanData != null && memberPlanData.GetCoverageTypes().Any())
                {
                    var coverageType = memberPlanData.GetCoverageTypes().First();
                    SetUserCoverageDetails(coverageType, memberPlanData);
                }
                else
                {
                    ShowErrorMessage();
                }
            }
            else
            {

                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Localized heading for the section, the same string the constructor puts in the title
        /// view.
        /// </summary>
        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Coverages_Coverage");
           
        }
       
    }
}
