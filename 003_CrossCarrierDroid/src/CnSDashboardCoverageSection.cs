/*
 * Builds the dashboard's coverage card from a view inflated once in the constructor, then fills it
 * after an asynchronous plan fetch. UpdateCoverageSection awaits LoadBenefitsAndUpdateUI, which
 * fetches the plan member through CnSViewAllCoveragesFragment.GetMainDeductible and toggles the
 * error text. UpdateCoverageSection then shows up to three benefit rows, or else the first tier's
 * out-of-pocket progress, or else a no-coverage message. The view-all button starts disabled and
 * becomes usable once a member is returned; clicking it opens the full coverages activity.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using Format = CrossCarrier.Utilities.Format;

namespace CrossCarrier.Droid
{
    public class CnSDashboardCoverageSection : LinearLayout
    {
        /// <summary>
        /// Kept to inflate benefit rows later and to start the view-all activity.
        /// </summary>
        Context context;

        LinearLayout benefitsContainer;
        LinearLayout buttonLL;
        LinearLayout coverageProgressLL;
        IMemberPlanService _memberPlanService;
        MemberPlanDeductible memberPlan;
        CardView outofmaxCard;
        CardView benefitsCard;
        CCProgressBarView dashbordOutOfPocketMaximumBar;
        TextView dashbordDeductibleProgressText;
        TextView dashbordDeductibleToGoText;
        private TextView cnsDashbordError;
        private TextView coverageTitle;
        /// <summary>
        /// LoadBenefitsAndUpdateUI replaces this source on each call and passes its token, not the
        /// cToken argument, to the fetch.
        /// </summary>
        CancellationTokenSource CTS;

        Button viewallBenefitsBtn;

        public CnSDashboardCoverageSection(Context context) : base(context)
        {
            this.context = context;

            // Inflated with no parent, then added as this LinearLayout's only child at the end of
            // the constructor.
            var view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dashboard_coverage_section, null);
            benefitsContainer = view.FindViewById<LinearLayout>(Resource.Id.benefitsContainer);
            this.coverageTitle = view.FindViewById<TextView>(Resource.Id.Coverage_Title);
            this.coverageTitle.Text = Localization.SharedLocalization.GetString("Coverages_Title");
            // The localized heading word is appended so screen readers announce the title as a
            // heading.
            this.coverageTitle.ContentDescription = this.coverageTitle.Text + " " + Localizations.Localization.SharedLocalization.GetString("Common_Heading");
            viewallBenefitsBtn = view.FindViewById<Button>(Resource.Id.viewallBenefitsBtn);
            viewallBenefitsBtn.SetTextColor(BrandManager.GetPrimaryColor());
            viewallBenefitsBtn.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            // Stays disabled until a member arrives; HideErrorMessage and the no-coverage branch
            // enable it, ShowErrorMessage disables it again.
            viewallBenefitsBtn.Enabled = false;
            viewallBenefitsBtn.Clickable = false;
            viewallBenefitsBtn.Text = Localizations.Localization.SharedLocalization.GetString("Dashboard_ViewAllCoverages");
            viewallBenefitsBtn.Click += AllCoveragesButtonClicked;

            outofmaxCard = view.FindViewById<CardView>(Resource.Id.outofmaxCard);
            benefitsCard = view.FindViewById<CardView>(Resource.Id.benefitsCard);

            dashbordOutOfPocketMaximumBar = view.FindViewById<CCProgressBarView>(Resource.Id.dashbordOutOfPocketProgress);
            dashbordDeductibleProgressText = view.FindViewById<TextView>(Resource.Id.dashbordDeductibleProgressText);
            dashbordDeductibleToGoText = view.FindViewById<TextView>(Resource.Id.dashbordDeductibleToGoText);

            buttonLL = view.FindViewById<LinearLayout>(Resource.Id.buttonLL);
            this.cnsDashbordError = view.FindViewById<TextView>(Resource.Id.cnsDashbordError);
            // While loading, the error text is hidden and the progress layout is shown; every
            // handled result hides the progress layout.
            this.cnsDashbordError.Visibility = ViewStates.Gone;
            coverageProgressLL = view.FindViewById<LinearLayout>(Resource.Id.coverageProgressLL);
            coverageProgressLL.Visibility = ViewStates.Visible;

            this.CTS = new CancellationTokenSource();

            this.AddView(view);
        }

        /// <summary>
        /// Returns null after showing the general error when the fetch yields no member; otherwise
        /// hides the error, which also enables the button, and returns the member for
        /// UpdateCoverageSection to render.
        /// </summary>
        public async Task<PlanMember> LoadBenefitsAndUpdateUI(CancellationToken cToken)
        {
            this.CTS = null;
            this.CTS = new CancellationTokenSource();
            var member = await CnSViewAllCoveragesFragment.GetMainDeductible(this.CTS.Token);
            try
            {
                if (member == null)
                {
                    this.coverageProgressLL.Visibility = ViewStates.Gone;
                    this.ShowErrorMessage();
                    return null;
                }
                else
                {
                    this.HideErrorMessage();
                }
            }
            catch (Exception ex)
            {
            }
            return member;
        }

        /// <summary>
        /// async void, so callers cannot await or observe it; any exception raised while rendering
        /// rows or tier values is caught and dropped, leaving the card as it was.
        /// </summary>
        public async void UpdateCoverageSection(CancellationToken cToken)
        {
            PlanMember member = await this.LoadBenefitsAndUpdateUI(cToken);
            try
            {
                if (member != null)
                {
                    this.coverageProgressLL.Visibility = ViewStates.Gone;
                    var benefits = member.benefit;
                    // Benefits take priority over the tier view. With 5 benefits only indices 0, 1
                    // and 2 get rows; with 2 benefits both get rows. The container is cleared
                    // first so repeated updates do not stack rows.
                    if (benefits != null && benefits?.Count > 0)
                    {
                        benefitsContainer.RemoveAllViews();
                        var inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
                        if (benefits.Count > 3)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                var row = inflater.Inflate(Resource.Layout.benefits_item_dashboard, null) as BenefitsItemDashboardRow;
                                row.SetBenefit(benefits[i]);
                                benefitsContainer.AddView(row);
                            }
                        }
                        else
                        {
                            foreach (var benefit in benefits)
                            {
                                var row = inflater.Inflate(Resource.Layout.benefits_item_dashboard, null) as BenefitsItemDashboardRow;
                                row.SetBenefit(benefit);
                                benefitsContainer.AddView(row);
                            }
                        }
                        this.viewallBenefitsBtn.Enabled = true;
                        this.viewallBenefitsBtn.Clickable = true;
                    }
                    else
                    {
                        // Reached only when there are no benefits; the first tier's out-of-pocket
                        // figures drive the bar instead.
                        if (member?.tier != null && member.tier?.Count > 0)
                        {
                            outofmaxCard.Visibility = ViewStates.Visible;
                            Model.Tier tier = member.tier.FirstOrDefault<Model.Tier>();
                            // The bar value is applied as a share of the total (applied plus
                            // remaining), scaled to 0–100 and cast to int. For example, applied 0
                            // gives 0, and remaining 0 with applied above 0 gives 100.
                            int progress2 = (int)((tier.oop.applied / (tier.oop.applied + tier.oop.remaining)) * 100);
                            CCBarColorFill primaryProdutgtGreen = new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#FD9B09"), Color.ParseColor("#FD6309"));
                            dashbordOutOfPocketMaximumBar.SetValue(progress2);
                            dashbordOutOfPocketMaximumBar.SetColor(primaryProdutgtGreen);
                            // Reads as applied "out of" total, with the total rebuilt as applied
                            // plus remaining, and the line below shows the remaining amount "to
                            // go".
                            this.dashbordDeductibleProgressText.Text = Format.AsCurrencyInt(tier.oop.applied) + " " + Localization.SharedLocalization.GetString("Dashboard_CoverageOutOf") + " " + Format.AsCurrencyInt(tier.oop.applied + tier.oop.remaining);
                            this.dashbordDeductibleToGoText.Text = Format.AsCurrencyInt(tier.oop.remaining) + " " + Localization.SharedLocalization.GetString("Dashboard_CoverageToGo") + " ";
                        }
                        else
                        {
                            // No benefits and no tier: the no-coverage message replaces the card
                            // body, but the button is still enabled so the full list can be
                            // opened.
                            this.coverageProgressLL.Visibility = ViewStates.Gone;

                            this.cnsDashbordError.Text = Localization.SharedLocalization.GetString("Dashboard_CandSNoCoverage");
                            this.cnsDashbordError.Visibility = ViewStates.Visible;
                            this.viewallBenefitsBtn.Enabled = true;
                            this.viewallBenefitsBtn.Clickable = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Returns the same localized string used for the card header.
        /// </summary>
        public string GetTitle()
        {
            return CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Coverages_Title");
        }
        /// <summary>
        /// Uses the context given at construction to start the activity.
        /// </summary>
        private void AllCoveragesButtonClicked(object sender, EventArgs args)
        {
            var intent = new Intent(context, typeof(CnSViewAllCoveragesActivity));
            context.StartActivity(intent);
        }
        /// <summary>
        /// Hides progress, shows the general error text and disables the view-all button; also
        /// called from LoadBenefitsAndUpdateUI when no member is returned.
        /// </summary>
        public void ShowErrorMessage()
        {
            this.coverageProgressLL.Visibility = ViewStates.Gone;
            this.cnsDashbordError.Text = Localization.SharedLocalization.GetString("Coverages_GeneralError");
            this.cnsDashbordError.Visibility = ViewStates.Visible;
            this.viewallBenefitsBtn.Clickable = false;
            this.viewallBenefitsBtn.Enabled = false;
        }
        /// <summary>
        /// Reverses ShowErrorMessage and enables the button, so a loaded member is all the button
        /// needs.
        /// </summary>
        public void HideErrorMessage()
        {
            this.coverageProgressLL.Visibility = ViewStates.Gone;
            this.cnsDashbordError.Visibility = ViewStates.Gone;
            this.viewallBenefitsBtn.Clickable = true;
            this.viewallBenefitsBtn.Enabled = true;
        }
    }
}
