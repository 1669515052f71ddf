/*
 * Builds the dashboard card that previews up to three of a member's claims. The constructor
 * inflates the layout, styles the title and button, and leaves a progress indicator showing.
 * UpdateClaimsSection fetches claims from the resolved IClaimService, hides the indicator, and
 * either hands the list to SetClaimsforDashBoardView or shows an error. SetClaimsforDashBoardView
 * first hides all rows and dividers and then fills one fixed row per claim, so a repeated call
 * leaves no stale rows. The error text and the empty-state text share one TextView, noClaims, and
 * the View All button stays disabled until a list has been rendered.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;

using Android.Util;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Debug = System.Diagnostics.Debug;

namespace CrossCarrier.Droid
{
    public class CnSDashBoardClaimsSection : LinearLayout
    {
        Context context;

        LinearLayout cardContainer;
        View parentView;

        Button viewAllClaimsButton;
        TextView noClaims;

        TextView claimsTitle;

        LinearLayout indicatorContainer;

        /// <summary>
        /// Last list rendered from a successful fetch; it is written only in UpdateClaimsSection.
        /// </summary>
        List<Claim> claimsFromMembersListFromApi; 
        IClaimService _claimService;

        View dividerLine1;
        View dividerLine2;
        View dividerLine3;

        /// <summary>
        /// Replaced with a fresh source on every UpdateClaimsSection call, and its token is the one
        /// GetClaims receives.
        /// </summary>
        private CancellationTokenSource CTS;

        public CnSDashBoardClaimsSection(Context context) : base(context)
        {
            this.context = context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflated with no root, so the layout's own root layout params are not applied before
            // it is added to this LinearLayout at the end of the constructor.
            parentView = inflater.Inflate(Resource.Layout.CnSDashBoardClaimsSection, null);

            claimsTitle = parentView.FindViewById<TextView>(Resource.Id.claimsTitle);
            claimsTitle.Text = Localization.SharedLocalization.GetString("Claims_Name");
            // The screen-reader description appends the localized heading word to the title text.
            claimsTitle.ContentDescription = claimsTitle.Text + " " + Localization.SharedLocalization.GetString("Common_Heading"); 

            viewAllClaimsButton = parentView.FindViewById<Button>(Resource.Id.viewAllClaims);
            viewAllClaimsButton.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            viewAllClaimsButton.SetTextColor(BrandManager.GetPrimaryColor());
            // Stays disabled until SetClaimsforDashBoardView runs, which is also where the click
            // handler is attached.
            viewAllClaimsButton.Enabled = false;
            viewAllClaimsButton.Text = Localization.SharedLocalization.GetString("Dashboard_ViewAllClaims");

            dividerLine1 = parentView.FindViewById<View>(Resource.Id.dividerLine1);
            dividerLine2 = parentView.FindViewById<View>(Resource.Id.dividerLine2);
            dividerLine3 = parentView.FindViewById<View>(Resource.Id.dividerLine3);

            
            noClaims = (TextView)parentView.FindViewById(Resource.Id.noClaims);
            indicatorContainer = (LinearLayout)parentView.FindViewById(Resource.Id.indicatorContainer);
            // The indicator shows from construction until a fetch completes or a list is rendered.
            indicatorContainer.Visibility = ViewStates.Visible;
            SetFontColors();

            this.AddView(parentView);
        }

        void SetFontColors()
        {
            Color fontColor = BrandManager.GetFontColor();
            noClaims.SetTextColor(fontColor);
        }


        /// <summary>
        /// Opens ClaimsSummaryActivity using the context passed to the constructor.
        /// </summary>
        private void ClaimsSummaryButton_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(context, typeof(ClaimsSummaryActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Renders at most three claims into fixed rows, so claims past index 2 are not shown. Each
        /// call starts by hiding the three rows and two dividers, then shows only what the list
        /// fills. Example: a list of two shows rows 1 and 2 and dividerLine1, and leaves row 3 and
        /// dividerLine2 hidden. A null or empty list shows the no-claims message and returns before
        /// any row is filled.
        /// </summary>
        public void SetClaimsforDashBoardView(List<Claim> claimsFromMembersList)
        {
            // cardContainer is only looked up here, which is why HideCardView checks it for null.
            cardContainer = (LinearLayout)parentView.FindViewById(Resource.Id.claimsCard);

            cardContainer.Visibility = ViewStates.Visible;

            parentView.FindViewById(Resource.Id.claimsItem1).Visibility = ViewStates.Gone;
            parentView.FindViewById(Resource.Id.claimsItem2).Visibility = ViewStates.Gone;
            parentView.FindViewById(Resource.Id.claimsItem3).Visibility = ViewStates.Gone;
            dividerLine1.Visibility = ViewStates.Gone;
            dividerLine2.Visibility = ViewStates.Gone;

            viewAllClaimsButton.Enabled = true;
            // Removing the handler before adding it keeps exactly one attached when this method
            // runs more than once.
            viewAllClaimsButton.Click -= ClaimsSummaryButton_Click;
            viewAllClaimsButton.Click += ClaimsSummaryButton_Click;

            if (claimsFromMembersList == null || claimsFromMembersList.Count == 0)
            {
                ShowNoClaimsMessage();
                return;
            }

            HideNoClaimsMessage();

            if (claimsFromMembersList.Count > 0)
            {
                TableLayout claimsItem1 = (TableLayout)parentView.FindViewById(Resource.Id.claimsItem1);
                TextView provider1 = (TextView)parentView.FindViewById(Resource.Id.provider1);
                TextView date1 = (TextView)parentView.FindViewById(Resource.Id.date1);
                TextView paid1 = (TextView)parentView.FindViewById(Resource.Id.paid1);
                TextView type1 = (TextView)parentView.FindViewById(Resource.Id.type1);
                TextView id1 = (TextView)parentView.FindViewById(Resource.Id.id1);

                claimsItem1.Visibility = ViewStates.Visible;

                provider1.Text = (claimsFromMembersList[0].Provider);
                var lastDateOfSerVice1 = claimsFromMembersList[0].LastDateOfService;
                // Both dates print as two-digit month/day/year values joined by a hyphen, so a
                // one-day service shows the same date twice.
                date1.Text = claimsFromMembersList[0].DateOfService.ToString("MM/dd/yy").Trim() + "-" + claimsFromMembersList[0].LastDateOfService.ToString("MM/dd/yy").Trim();
                type1.Text = claimsFromMembersList[0].GetClaimTypeForDisplay();
                paid1.Text = claimsFromMembersList[0].GetClaimStatusAsString();
                // The ID is trimmed and prefixed with '#'. A null ID throws here, and
                // UpdateClaimsSection catches that and shows the error message.
                id1.Text = "#" + claimsFromMembersList[0].ID.Trim();


                paid1.SetTextSize(Android.Util.ComplexUnitType.Sp, 18f);
                type1.SetTextColor(BrandManager.GetPrimaryColor());
            }

            if (claimsFromMembersList.Count >= 2)
            {
                TableLayout claimsItem2 = (TableLayout)parentView.FindViewById(Resource.Id.claimsItem2);
                TextView provider2 = (TextView)parentView.FindViewById(Resource.Id.provider2);
                TextView date2 = (TextView)parentView.FindViewById(Resource.Id.date2);
                TextView paid2 = (TextView)parentView.FindViewById(Resource.Id.paid2);
                TextView type2 = (TextView)parentView.FindViewById(Resource.Id.type2);
                TextView id2 = (TextView)parentView.FindViewById(Resource.Id.id2);

                claimsItem2.Visibility = ViewStates.Visible;

                provider2.Text = (claimsFromMembersList[1].Provider);
                var lastDateOfSerVice2 = claimsFromMembersList[1].LastDateOfService;
                date2.Text = claimsFromMembersList[1].DateOfService.ToString("MM/dd/yy").Trim() + "-" + claimsFromMembersList[1].LastDateOfService.ToString("MM/dd/yy").Trim();
                paid2.Text = claimsFromMembersList[1].GetClaimStatusAsString();
                type2.Text = claimsFromMembersList[1].GetClaimTypeForDisplay();
                id2.Text = "#" + claimsFromMembersList[1].ID.Trim();

                type2.SetTextColor(BrandManager.GetPrimaryColor());
                paid2.SetTextSize(Android.Util.ComplexUnitType.Sp, 18f);

                // A divider shows only between two filled rows: dividerLine1 needs a second claim
                // and dividerLine2 needs a third.
                dividerLine1.Visibility = ViewStates.Visible;
            }

            if (claimsFromMembersList.Count >= 3)
            {
                TableLayout claimsItem3 = (TableLayout)parentView.FindViewById(Resource.Id.claimsItem3);
                TextView provider3 = (TextView)parentView.FindViewById(Resource.Id.provider3);
                TextView date3 = (TextView)parentView.FindViewById(Resource.Id.date3);
                TextView paid3 = (TextView)parentView.FindViewById(Resource.Id.paid3);
                TextView type3 = (TextView)parentView.FindViewById(Resource.Id.type3);
                TextView id3 = (TextView)parentView.FindViewById(Resource.Id.id3);

                claimsItem3.Visibility = ViewStates.Visible;

                provider3.Text = (claimsFromMembersList[2].Provider);
                var lastDateOfSerVice = claimsFromMembersList[2].LastDateOfService;
                date3.Text = claimsFromMembersList[2].DateOfService.ToString("MM/dd/yy").Trim() + "-" + claimsFromMembersList[2].LastDateOfService.ToString("MM/dd/yy").Trim();
                paid3.Text = claimsFromMembersList[2].GetClaimStatusAsString();
                type3.Text = claimsFromMembersList[2].GetClaimTypeForDisplay();
                id3.Text = "#" + claimsFromMembersList[2].ID.Trim();


                paid3.SetTextSize(Android.Util.ComplexUnitType.Sp, 18f);
                type3.SetTextColor(BrandManager.GetPrimaryColor());
                dividerLine2.Visibility = ViewStates.Visible;
            }

            // Reached only for a non-empty list, because the empty path returned earlier.
            indicatorContainer.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Reuses the noClaims TextView with the general error text, so showing the error replaces
        /// any no-claims text.
        /// </summary>
        public void ShowErrorMessage()
        {
            try {
                noClaims.Text = Localization.SharedLocalization.GetString("Claims_GeneralError");
                noClaims.Visibility = ViewStates.Visible;

            } catch (Exception e)
            {

                
            }
            
        }

        /// <summary>
        /// Hides the same view as HideNoClaimsMessage, since both messages share noClaims.
        /// </summary>
        public void HideErrorMessage()
        {
            noClaims.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Besides showing the message, this disables View All and greys its text with a fixed
        /// color.
        /// </summary>
        public void ShowNoClaimsMessage()
        {
            noClaims.Text = Localization.SharedLocalization.GetString("Claims_NoClaimsLast90Days");
            noClaims.Visibility = ViewStates.Visible;
            viewAllClaimsButton.Enabled = false;
            viewAllClaimsButton.SetTextColor(Color.ParseColor("#A0A0A0"));
        }

        public void HideNoClaimsMessage()
        {
            noClaims.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Also disables View All, so it can't be tapped while claims reload.
        /// </summary>
        public void HideCardView()
        {
            if (cardContainer != null)
            {
                cardContainer.Visibility = ViewStates.Gone;
            }

            viewAllClaimsButton.Enabled = false;
        }

        /// <summary>
        /// Resets the card to its loading state, awaits GetClaims, and hides the indicator before
        /// choosing between rendering and the error text. Only a non-null response with Success
        /// status is rendered; any other result shows the error message.
        /// </summary>
        public async void UpdateClaimsSection(CancellationToken cToken)
        {
            _claimService = App.Resolve<IClaimService>();

            HideErrorMessage();
            HideCardView();
            
            indicatorContainer.Visibility = ViewStates.Visible;

            // Create a new Cancelation Token for this call
            CTS = new CancellationTokenSource();

            var response = await _claimService.GetClaims(CTS.Token);
            indicatorContainer.Visibility = ViewStates.Gone;

            if (response != null && response.Status == ServiceResponseStatus.Success)
            {
                try
                {
                    HideErrorMessage();
                    // GetProperClaims and the rendering both run inside the try, so an exception
                    // from either one shows the error message instead.
                    claimsFromMembersListFromApi = response.Data.GetProperClaims();
                    SetClaimsforDashBoardView(claimsFromMembersListFromApi);
                }
                catch (Exception e)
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
        /// Returns the same localized name used for the card's heading.
        /// </summary>
        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Claims_Name");
        }
    }
}
