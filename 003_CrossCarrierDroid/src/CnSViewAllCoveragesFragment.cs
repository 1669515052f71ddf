/*
 * Shows every coverage for the signed-in member and supplies the plan fetch that the dashboard
 * also uses. OnCreateView inflates the layout and fills fixed labels. OnStart shows a loading
 * dialog, awaits GetMainDeductible with a fresh cancellation source, then shows the first tier's
 * out-of-pocket bar and one row per benefit, or the error container when both lists are null or
 * both empty. OnDestroy dismisses the dialog and cancels the source, so a result that arrives
 * later does not touch the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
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
    public class CnSViewAllCoveragesFragment : Android.App.Fragment
    {
        ProgressBar activityIndicator;
        CCProgressBarView outOfPocketMaximumBar;
        LinearLayout outOfPocketLL;
        TextView deductibleProgressText;
        TextView deductibleToGoText;
        TextView csAllCoveragesTitle1;
        TextView csAllCoveragesTitle2;
        TextView csAllCoverageTV;
        AlertDialog loadingIndicator;
        LinearLayout benefitsItemContainer;
        LinearLayout errorContainer;
        LinearLayout coverageLL;
        /// <summary>
        /// Recreated on each load; OnDestroy cancels whichever source is current.
        /// </summary>
        CancellationTokenSource CTS;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.CnSViewAllCoveragesFragment, container, false);
            // The toolbar title is set only when the host is a BaseActivityActionBarActivity,
            // using the literal "Coverages".
            if (this.Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription("Coverages");
            }

            activityIndicator = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            outOfPocketMaximumBar = view.FindViewById<CCProgressBarView>(Resource.Id.outOfPocketProgress);
            deductibleProgressText = view.FindViewById<TextView>(Resource.Id.deductibleProgressText);
            deductibleToGoText = view.FindViewById<TextView>(Resource.Id.deductibleToGoText);
            benefitsItemContainer = view.FindViewById<LinearLayout>(Resource.Id.benefitsItemContainer);
            outOfPocketLL = view.FindViewById<LinearLayout>(Resource.Id.outOfPocketLL);
            // Hidden until a tier arrives; the coverage list is shown separately only when
            // benefits exist.
            outOfPocketLL.Visibility = ViewStates.Gone;
            errorContainer = view.FindViewById<LinearLayout>(Resource.Id.errorContainer);
            coverageLL = view.FindViewById<LinearLayout>(Resource.Id.coverageLL);
            csAllCoveragesTitle1 = view.FindViewById<TextView>(Resource.Id.csAllCoveragesTitle1);
            csAllCoveragesTitle2 = view.FindViewById<TextView>(Resource.Id.csAllCoveragesTitle2);
            csAllCoverageTV = view.FindViewById<TextView>(Resource.Id.csAllCoverageTV);
            csAllCoveragesTitle1.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Coverages_OutOfPocketMaximum");
            csAllCoveragesTitle2.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Coverages_CSAllCoveragesTitle2");
            deductibleProgressText.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Coverages_DeductibleProgress");
            deductibleToGoText.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Coverages_OutOfPocketRemainingAmount");
            csAllCoverageTV.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Coverages_CSAllCoverageTV");
            return view;
        }
        /// <summary>
        /// async void lifecycle override: Android does not wait for it, and every start triggers a
        /// full reload.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

           await LoadBenefitsAndUpdateUI();
        }
        public async Task LoadBenefitsAndUpdateUI()
        {
            // The dialog is dismissed below only if the load was not cancelled; otherwise
            // OnDestroy has already dismissed it.
            loadingIndicator = AlertUtils.DisplayLoadingDialog(this.Activity, "Getting Coverages Data", BrandManager.GetPrimaryColor());
            loadingIndicator.Show();
            this.CTS = new CancellationTokenSource();
            PlanMember memberPlan = await GetMainDeductible(CTS.Token);
            // After OnDestroy cancels, the views belong to a destroyed fragment, so the result is
            // dropped without touching them.
            if (!this.CTS.IsCancellationRequested)
            {
                this.DismissDialog();
                try
                {
                    if (memberPlan != null)
                    {
                        // Tier null with benefit null, or tier empty with benefit empty, shows the
                        // error container. A mix such as tier null with benefit empty passes this
                        // check, and then neither section below is shown.
                        if((memberPlan.tier == null && memberPlan.benefit == null) || (memberPlan.tier != null && memberPlan.tier.Count == 0 && memberPlan.benefit != null && memberPlan.benefit.Count == 0))
                        {
                            this.errorContainer.Visibility = ViewStates.Visible;
                            return;
                        }
                        // Tier and benefit sections are independent here, so both can be visible
                        // at once, unlike on the dashboard.
                        if (memberPlan.tier != null && memberPlan.tier.Count > 0)
                        {
                            outOfPocketLL.Visibility = ViewStates.Visible;
                            Model.Tier tier = memberPlan.tier.FirstOrDefault<Model.Tier>();
                            // Same share calculation as the dashboard: applied divided by applied
                            // plus remaining, times 100.
                            int progress2 = (int)((tier.oop.applied / (tier.oop.applied + tier.oop.remaining)) * 100);
                            CCBarColorFill primaryProdutgtGreen = new CCBarColorFill(Color.ParseColor("#E7EAE8"), Color.ParseColor("#FD9B09"), Color.ParseColor("#FD6309"));
                            outOfPocketMaximumBar.SetValue(progress2);
                            outOfPocketMaximumBar.SetColor(primaryProdutgtGreen);
                            deductibleProgressText.Text = Format.AsCurrencyInt(tier.oop.applied) + " out of " + Format.AsCurrencyInt(tier.oop.applied + tier.oop.remaining);
                            deductibleToGoText.Text = Format.AsCurrencyInt(tier.oop.remaining) + " to go";
                        }
                        var benefits = memberPlan.benefit;
                        if (benefits != null && benefits.Count > 0)
                        {
                            coverageLL.Visibility = ViewStates.Visible;
                            // Cleared first so a reload on a later OnStart does not duplicate
                            // rows.
                            benefitsItemContainer.RemoveAllViews();
                            var inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
                            foreach (var benefit in benefits)
                            {
                                var row = inflater.Inflate(Resource.Layout.benefits_item, null) as BenefitsItemRow;
                                row.SetBenefit(benefit);
                                benefitsItemContainer.AddView(row);
                            }
                        }
                    }
                    else
                    {
                        // The fragment may no longer be attached when the fetch completes, so the
                        // toast needs a live Activity.
                        if (this.Activity != null)
                        {
                            Toast.MakeText(this.Activity, "Could not load member plan", ToastLength.Long).Show();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
        /// <summary>
        /// Does nothing when no dialog exists or it is no longer showing, so OnDestroy can call it
        /// after a normal load.
        /// </summary>
        private void DismissDialog()
        {
            if (null != loadingIndicator && loadingIndicator.IsShowing)
            {
                loadingIndicator.Dismiss();
            }
        }

        /// <summary>
        /// The dialog is dismissed and released before the pending load is cancelled; the check
        /// after the await then skips all UI work.
        /// </summary>
        public override void OnDestroy()
        {
            this.DismissDialog();
            loadingIndicator = null;

            if (this.CTS != null)
            {
                this.CTS.Cancel();
            }
            base.OnDestroy();
        }
        /// <summary>
        /// Static so the dashboard section can share it. It returns null when the response is
        /// missing or not successful, when the token is cancelled, or when reading the response
        /// throws. Otherwise it returns a single plan member chosen from the medical plan.
        /// </summary>
        public static async Task<PlanMember> GetMainDeductible(CancellationToken token)
        {
            ServiceResponse<CoverageResponse> res = await App.Resolve<IMemberPlanService>().GetMemberPlanAPI(token);
            try
            {
                if (!token.IsCancellationRequested)
                {
                    if (res != null && res.Status == ServiceResponseStatus.Success)
                    {
                        MemberPlanDeductible memberPlanD = res.Data.medical;
                        List<PlanMember> memberPlanList = new List<PlanMember>();
                        memberPlanList.AddRange(MemberPlanDeductible.getMemberPlans(memberPlanD));
                        PlanMember memberPlan = new PlanMember();
                        // With several members, the first whose first and last names contain the
                        // configured user's names is chosen; "Ann" matches "Anna". If none match,
                        // or the list is empty, an empty new PlanMember is returned rather than
                        // null.
                        if (memberPlanList.Count > 1)
                        {
                            foreach (PlanMember item in memberPlanList)
                            {
                                if (item.demographics.name.firstName.Contains(Configuration.SharedConfiguration.User.FirstName) && item.demographics.name.lastName.Contains(Configuration.SharedConfiguration.User.LastName))
                                {
                                    memberPlan = item;
                                    break;
                                }
                            }
                        }
                        else if (memberPlanList.Count == 1)
                        {
                            memberPlan = memberPlanList[0];
                        }
                        return memberPlan;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            // Reached when the token was cancelled after the service call returned.
            return null;
        }


        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();
        }
    }
}
