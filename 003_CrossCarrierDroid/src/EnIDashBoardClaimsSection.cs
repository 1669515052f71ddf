/*
 * Builds the dashboard's claims card. It is a LinearLayout that inflates its own layout, shows a
 * loading indicator, then fetches claims and shows up to three for the signed-in user.
 * UpdateClaimsSection drives the flow: it resolves the claim service, hides the message and card,
 * and awaits the claims. It then stores the full list in memberClaimsList and a filtered list of
 * at most three, and passes the filtered list to SetClaimsforDashBoardView. The full list decides
 * whether the View All button works, while the filtered list decides which rows appear. Failures
 * set dashboardMessage and then call ShowNoClaimsMessage.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Support.V4.View;
using Android.Util;

using CrossCarrier.Model;
using CrossCarrier.Services;
using Format = CrossCarrier.Utilities.Format;
using Claim = CrossCarrier.Model.Claim;

namespace CrossCarrier.Droid
{
    public class EnIDashBoardClaimsSection: LinearLayout
    {
 
        View parentView;
        LinearLayout cardContainer;
        Context context;
        Button viewAllClaimsButton;
        TextView noClaims;
        TextView claimsTitle;
        LinearLayout indicatorContainer;
        /// <summary>
        /// Claims of the signed-in user only, capped at three by UpdateClaimsSection; the rows are
        /// built from this list.
        /// </summary>
        List<Claim> claimsFromMembersListFromApi;
        /// <summary>
        /// Every claim the service returned, unfiltered. SetClaimsforDashBoardView reads it to
        /// decide whether the View All button is clickable, so it must be assigned before that
        /// method runs.
        /// </summary>
        List<Claim> memberClaimsList;
        IClaimService _claimService;
        /// <summary>
        /// Source of the token passed to GetClaims; a new one is created on each
        /// UpdateClaimsSection call.
        /// </summary>
        System.Threading.CancellationTokenSource CTS;
        /// <summary>
        /// Text that ShowNoClaimsMessage displays. It starts as the general error text and becomes
        /// the no-claims text only when the filtered list is empty.
        /// </summary>
        string dashboardMessage = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_GeneralError");

        public EnIDashBoardClaimsSection(Context context) : base(context)
        {
            this.context = context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflated with no root, then added as the single child of this layout at the end of
            // the constructor.
            parentView = inflater.Inflate(Resource.Layout.EnIDashBoardClaimsSection,null);
            noClaims = (TextView)parentView.FindViewById(Resource.Id.noClaims);
            indicatorContainer = parentView.FindViewById<LinearLayout>(Resource.Id.loadingInfo);
            claimsTitle = parentView.FindViewById<TextView>(Resource.Id.dashboardClaimsSectionTitle);
            viewAllClaimsButton = parentView.FindViewById<Button>(Resource.Id.dashboardClaimsSectionButton);

            claimsTitle.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Claims_Name");
            claimsTitle.ContentDescription = claimsTitle.Text + " " + CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Heading");

            viewAllClaimsButton.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Dashboard_ViewAllClaims");
            viewAllClaimsButton.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            viewAllClaimsButton.SetTextColor(BrandManager.GetPrimaryColor());
            // The button starts disabled and the loading indicator starts visible.
            // SetClaimsforDashBoardView enables the button once data has been bound.
            viewAllClaimsButton.Enabled = false;
            indicatorContainer.Visibility = ViewStates.Visible;
            SetFontColors();

            this.AddView(parentView);

        }

        private void SetFontColors()
        {
            var fontColor = BrandManager.GetFontColor();

            noClaims.SetTextColor(fontColor);

        }

        /// <summary>
        /// Opens the full claims summary screen; it is attached only when memberClaimsList has
        /// entries.
        /// </summary>
        void ClaimsSummaryButton_Click(System.Object sender, System.EventArgs e)
        {
            Intent intent = new Intent(context, typeof(ClaimsSummaryActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Binds up to three claims to three fixed row layouts. It first sets every row to Gone and
        /// both separators to Invisible, so a call with fewer claims than the last one leaves no
        /// stale rows. Clickability of View All comes from memberClaimsList, not from this
        /// argument. So a user with no claims of their own can still open the summary when other
        /// members have claims.
        /// </summary>
        public void SetClaimsforDashBoardView(List<Claim> claimsFromMembersList)
        {
            cardContainer = (LinearLayout)parentView.FindViewById<LinearLayout>(Resource.Id.dashboardClaimsSectionCardContainer);
            cardContainer.Visibility = ViewStates.Visible;
            viewAllClaimsButton.Enabled = true;
            viewAllClaimsButton.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Dashboard_ViewAllClaims");

            View summaryView1 = parentView.FindViewById(Resource.Id.line1);
            View summaryView2 = parentView.FindViewById(Resource.Id.line2);

            summaryView1.Visibility = ViewStates.Invisible;
            summaryView2.Visibility = ViewStates.Invisible;
            parentView.FindViewById(Resource.Id.singleClaimSection).Visibility = ViewStates.Gone;
            parentView.FindViewById(Resource.Id.singleClaimSectionTwo).Visibility = ViewStates.Gone;
            parentView.FindViewById(Resource.Id.singleClaimSectionThree).Visibility = ViewStates.Gone;

            if (memberClaimsList == null || memberClaimsList.Count == 0)
            {
                // With no claims at all, the button stays Enabled but is not clickable and shows
                // in the gray break-line color.
                viewAllClaimsButton.Clickable = false;
                viewAllClaimsButton.SetTextColor(BrandManager.GetGrayBreakLinesColor());
            }
            else
            {
                viewAllClaimsButton.Clickable = true;
                viewAllClaimsButton.SetTextColor(BrandManager.GetPrimaryColor());
                // Removing the handler before adding it keeps exactly one handler when this method
                // runs again on a refresh, so one tap opens the summary once.
                viewAllClaimsButton.Click -= ClaimsSummaryButton_Click;
                viewAllClaimsButton.Click += ClaimsSummaryButton_Click;
            }

            // A null or empty filtered list swaps the message to the no-claims text; the rows stay
            // hidden from the reset above.
            if (claimsFromMembersList == null || claimsFromMembersList.Count == 0)
            {
                dashboardMessage = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Claims_NoClaimsFoundMessage");
                ShowNoClaimsMessage();
            }
            else
            {
                HideNoClaimsMessage();

                // Always true here because the else branch already excludes an empty list. Each
                // later block also needs a larger count, so the rows fill as 1, 1–2 or 1–3.
                if (claimsFromMembersList.Count > 0)
                {
                    var singleClaimLayout = (LinearLayout)parentView.FindViewById<LinearLayout>(Resource.Id.singleClaimSection);
                    var providerName = parentView.FindViewById<TextView>(Resource.Id.itemName);
                    var dosOne = parentView.FindViewById<TextView>(Resource.Id.dosOne);
                    var amountOne = parentView.FindViewById<TextView>(Resource.Id.amountOne);
                    var claimTypeOne = parentView.FindViewById<TextView>(Resource.Id.claimTypeOne);

                    claimTypeOne.SetTextColor(BrandManager.GetPrimaryColor());

                    singleClaimLayout.Visibility = ViewStates.Visible;

                   

                    providerName.Text = claimsFromMembersList[0].Provider;
                    dosOne.Text = claimsFromMembersList[0].DateOfService.ToString("MM/dd/yy");
                    claimTypeOne.Text = claimsFromMembersList[0].GetClaimTypeForDisplay();

                    // Medical and dental claims show the billed amount, and Rx claims show the
                    // plan share plus the member share. Any other claim type leaves the amount
                    // text as it already was.
                    if (claimsFromMembersList[0].IsMedicalClaim() || claimsFromMembersList[0].IsDentalClaim()) {
                        amountOne.Text = String.Format("{0:0.00}", Format.AsCurrency(claimsFromMembersList[0].AmountBilled));
                    } else if (claimsFromMembersList[0].IsRxClaim()){
                        decimal? amountPaidByPlan = claimsFromMembersList[0].AmountPaidByPlan;
                        decimal? amountPaidByMember = claimsFromMembersList[0].AmountPaidByYou;
                        // Nullable addition: if either share is null the total is null and
                        // GetValueOrDefault turns it into 0. For example, 12.50 + 3.00 gives
                        // finalAmount 15.50, but 12.50 + null gives 0.
                        decimal? totalAmount = amountPaidByPlan + amountPaidByMember;
                        decimal finalAmount = totalAmount.GetValueOrDefault();
                        amountOne.Text = String.Format("{0:0.00}", Format.AsCurrency(finalAmount));
                    }
                }

                // The second row mirrors the first for index 1 and also reveals the summaryView1
                // separator.
                if(claimsFromMembersList.Count >= 2)
                {
                    var singleClaimLayoutTwo = (LinearLayout)parentView.FindViewById<LinearLayout>(Resource.Id.singleClaimSectionTwo);
                    var providerNameTwo = parentView.FindViewById<TextView>(Resource.Id.itemName2);
                    var dosTwo = parentView.FindViewById<TextView>(Resource.Id.dosTwo);
                    var amountTwo = parentView.FindViewById<TextView>(Resource.Id.amountTwo);
                    var claimTypeTwo = parentView.FindViewById<TextView>(Resource.Id.claimTypeTwo);

                    claimTypeTwo.SetTextColor(BrandManager.GetPrimaryColor());

                    singleClaimLayoutTwo.Visibility = ViewStates.Visible;

                    providerNameTwo.Text = claimsFromMembersList[1].Provider;
                    dosTwo.Text = claimsFromMembersList[1].DateOfService.ToString("MM/dd/yy");
                    claimTypeTwo.Text = claimsFromMembersList[1].GetClaimTypeForDisplay();

                    if (claimsFromMembersList[1].IsMedicalClaim() || claimsFromMembersList[1].IsDentalClaim()) {
                        amountTwo.Text = String.Format("{0:0.00}", Format.AsCurrency(claimsFromMembersList[1].AmountBilled));
                    } else if (claimsFromMembersList[1].IsRxClaim()) {
                        decimal? amountPaidByPlan = claimsFromMembersList[1].AmountPaidByPlan;
                        decimal? amountPaidByMember = claimsFromMembersList[1].AmountPaidByYou;
                        decimal? totalAmount = amountPaidByPlan + amountPaidByMember;
                        decimal finalAmount = totalAmount.GetValueOrDefault();
                        amountTwo.Text = String.Format("{0:0.00}", Format.AsCurrency(finalAmount));
                    }

                    summaryView1.Visibility = ViewStates.Visible;

                }

                // The third row, index 2, reveals summaryView2. Only three rows exist, which
                // matches the Take(3) in UpdateClaimsSection.
                if (claimsFromMembersList.Count >= 3)
                {
                    var singleClaimLayoutThree = (LinearLayout)parentView.FindViewById<LinearLayout>(Resource.Id.singleClaimSectionThree);
                    var providerNameThree = parentView.FindViewById<TextView>(Resource.Id.itemName3);
                    var dosThree = parentView.FindViewById<TextView>(Resource.Id.dosThree);
                    var amountThree = parentView.FindViewById<TextView>(Resource.Id.amountThree);
                    var claimTypeThree = parentView.FindViewById<TextView>(Resource.Id.claimTypeThree);

                    claimTypeThree.SetTextColor(BrandManager.GetPrimaryColor());

                    singleClaimLayoutThree.Visibility = ViewStates.Visible;

                    providerNameThree.Text = claimsFromMembersList[2].Provider;
                    dosThree.Text = claimsFromMembersList[2].DateOfService.ToString("MM/dd/yy");
                    claimTypeThree.Text = claimsFromMembersList[2].GetClaimTypeForDisplay();

                    if (claimsFromMembersList[2].IsMedicalClaim() || claimsFromMembersList[2].IsDentalClaim()) {
                        amountThree.Text = String.Format("{0:0.00}", Format.AsCurrency(claimsFromMembersList[2].AmountBilled));
                    } else if (claimsFromMembersList[2].IsRxClaim()) {
                        decimal? amountPaidByPlan = claimsFromMembersList[2].AmountPaidByPlan;
                        decimal? amountPaidByMember = claimsFromMembersList[2].AmountPaidByYou;
                        decimal? totalAmount = amountPaidByPlan + amountPaidByMember;
                        decimal finalAmount = totalAmount.GetValueOrDefault();
                        amountThree.Text = String.Format("{0:0.00}", Format.AsCurrency(finalAmount));
                    }

                    summaryView2.Visibility = ViewStates.Visible;

                }

                // The indicator is hidden here only in the non-empty branch; UpdateClaimsSection
                // has already hidden it before calling this method.
                indicatorContainer.Visibility = ViewStates.Gone;
                
            }

        }

        /// <summary>
        /// Shows whatever dashboardMessage holds at call time, so callers assign it first.
        /// </summary>
        public void ShowNoClaimsMessage()
        {
            noClaims.Text = dashboardMessage;
            noClaims.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Also re-enables the View All button, which HideCardView disables. UpdateClaimsSection
        /// calls HideCardView right after this, so the button stays disabled while loading.
        /// </summary>
        public void HideNoClaimsMessage()
        {
            noClaims.Visibility = ViewStates.Gone;
            viewAllClaimsButton.Enabled = true;
        }

        /// <summary>
        /// cardContainer is null until SetClaimsforDashBoardView first runs, which is why it is
        /// checked here.
        /// </summary>
        public void HideCardView()
        {
            if (cardContainer != null)
            {
                cardContainer.Visibility = ViewStates.Gone; // Hide card container
            }
            viewAllClaimsButton.Enabled = false;
        }

        /// <summary>
        /// async void, so callers cannot await completion; the section updates its own views when
        /// the response arrives.
        /// </summary>
        public async void UpdateClaimsSection(CancellationToken cToken)
        {

            _claimService = App.Resolve<IClaimService>();

            HideNoClaimsMessage();
            HideCardView();

            // The indicator covers the await and is hidden again whether the call succeeds or
            // fails.
            indicatorContainer.Visibility = ViewStates.Visible;
            CTS = new CancellationTokenSource();
            var allClaims = await _claimService.GetClaims(CTS.Token);
            indicatorContainer.Visibility = ViewStates.Gone;

            // A null response or any non-Ok status shows the general error text.
            if (allClaims != null && allClaims.Status == ServiceResponseStatus.Ok)
            {
                // The try covers filtering and binding. For example, a claim with a null patient
                // name makes ToLower throw, which lands in the catch and shows the general error.
                try
                {
                    HideNoClaimsMessage();

                    memberClaimsList = allClaims.Data.claims;

                    // Keeps claims whose patient first and last names match the configured user's,
                    // comparing both sides in lower case. It keeps the service's order and takes
                    // the first three, so names from the service in upper case still match
                    // mixed-case user names.
                    claimsFromMembersListFromApi = allClaims.Data.claims
                    .Where(c => c.patientFirstName.ToLower() == CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.User.FirstName.ToLower()
                           && c.patientLastName.ToLower() == CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.User.LastName.ToLower())
                    .Take(3)
                    .ToList();
                    SetClaimsforDashBoardView(claimsFromMembersListFromApi);

                } catch (Exception)
                {
                    dashboardMessage = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_GeneralError");
                    ShowNoClaimsMessage();
                }
            }else
            {
                dashboardMessage = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_GeneralError");
                ShowNoClaimsMessage();
            }
        }

        /// <summary>
        /// Localized section heading; it is the same text set on claimsTitle.
        /// </summary>
        public string GetTitle()
        {
            return CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Claims_Name");
        }
    }
}
