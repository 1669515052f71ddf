/*
 * A dashboard section that shows up to three claims and a button leading to the full claims list.
 * The constructor inflates view_dashboard_claims and leaves the loading indicator visible and the
 * button disabled. UpdateClaimsSection then fetches claims from IClaimService, hides the
 * indicator, and either shows a general error or passes the list to SetClaimsforDashBoardView.
 * That method fills fixed card slots 1 to 3 in list order, toggles the dividers between them and
 * enables the button. The no-claims and error texts share the single noClaims view, so whichever
 * was set last is shown.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using System.Collections.Generic;
using System.Threading;
using Java.Lang;

namespace CrossCarrier.Droid
{
  public class GlobalDashBoardClaimsSection : LinearLayout
  {
    View parentView;
    LinearLayout cardContainer;
    Context context;
    Button viewAllClaimsButton;
    TextView noClaims;
    TextView claimsTitle;
    LinearLayout indicatorContainer;
    /// <summary>
    /// Last list received from the service, kept after it has been displayed.
    /// </summary>
    List<Claim> claimsFromMembersListFromApi;

    private IClaimService _claimService;
    View dividerLine1;
    View dividerLine2;
    View dividerLine3;
    /// <summary>
    /// Created anew on each UpdateClaimsSection call; its token is passed to GetClaims.
    /// </summary>
    CancellationTokenSource CTS;

    public GlobalDashBoardClaimsSection(Context context) : base(context)
    {
      this.context = context;
      LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);


      // Inflated with a null parent, so the layout root's own layout parameters are not applied;
      // the result is added to this LinearLayout at the end of the constructor.
      parentView = inflater.Inflate(Resource.Layout.view_dashboard_claims, null);

      claimsTitle = parentView.FindViewById<TextView>(Resource.Id.claimsTitleTextView);
      claimsTitle.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Name");
      claimsTitle.ContentDescription = $"{claimsTitle.Text} {Localizations.Localization.SharedLocalization.GetString("Common_Heading")}";

      viewAllClaimsButton = parentView.FindViewById<Button>(Resource.Id.viewAllClaimsButton);
      viewAllClaimsButton.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
      viewAllClaimsButton.SetTextColor(BrandManager.GetPrimaryColor());
      // Stays disabled until SetClaimsforDashBoardView runs, so the button can't open the summary
      // before claims have loaded.
      viewAllClaimsButton.Enabled = false;
      viewAllClaimsButton.Text = Localizations.Localization.SharedLocalization.GetString("Dashboard_ViewAllClaims");

      dividerLine1 = parentView.FindViewById<View>(Resource.Id.divider);
      dividerLine2 = parentView.FindViewById<View>(Resource.Id.divider2);
      dividerLine3 = parentView.FindViewById<View>(Resource.Id.divider3);

      noClaims = (TextView)parentView.FindViewById(Resource.Id.noClaims);
      indicatorContainer = (LinearLayout)parentView.FindViewById(Resource.Id.loadingContainer);
      // Visible from construction until UpdateClaimsSection receives a response.
      indicatorContainer.Visibility = ViewStates.Visible;

      SetFontColors();


      this.AddView(parentView);

    }

    private void SetFontColors()
    {
      Android.Graphics.Color fontColor = BrandManager.GetFontColor();

      noClaims.SetTextColor(fontColor);
    }

    void ClaimsSummaryButton_Click(object sender, EventArgs e)
    {
      // Starts ClaimsSummaryActivity from the context passed to the constructor.
      Intent intent = new Intent(context, typeof(ClaimsSummaryActivity));
      context.StartActivity(intent);
    }

    public void SetClaimsforDashBoardView(List<Claim> claimsFromMembersList)
    {
      cardContainer = (LinearLayout)parentView.FindViewById(Resource.Id.cardContainer);
      cardContainer.Visibility = ViewStates.Visible;

      viewAllClaimsButton.Enabled = true;
      // Removing the handler before adding it keeps exactly one handler attached when this runs on
      // every refresh, so one tap opens one summary screen.
      viewAllClaimsButton.Click -= ClaimsSummaryButton_Click;
      viewAllClaimsButton.Click += ClaimsSummaryButton_Click;

      View divider = parentView.FindViewById(Resource.Id.divider);
      View divider2 = parentView.FindViewById(Resource.Id.divider2);
      // Both dividers start hidden, and each is shown only when the card after it is filled.
      divider.Visibility = ViewStates.Invisible;
      divider2.Visibility = ViewStates.Invisible;

      // A null or empty list shows the no-claims text and returns before the card slots and the
      // indicator are touched, so card 1 keeps whatever visibility it already had.
      if (claimsFromMembersList == null || claimsFromMembersList.Count == 0)
      {
        ShowNoClaimsMessage();
        return;
      }
      else
      {
        HideNoClaimsMessage();
      }

      // Past the return above, Count is at least 1, so slot 1 is filled from the first claim.
      if (claimsFromMembersList.Count > 0)
      {
        TableLayout card1 = (TableLayout)parentView.FindViewById(Resource.Id.card1);
        TextView providerText = (TextView)parentView.FindViewById(Resource.Id.providerText);
        TextView dateOfServiceText = (TextView)parentView.FindViewById(Resource.Id.dateOfServiceText);
        TextView amountBilledText = (TextView)parentView.FindViewById(Resource.Id.amountBilledText);
        TextView countryText = (TextView)parentView.FindViewById(Resource.Id.country1Text);
        TextView memberText = (TextView)parentView.FindViewById(Resource.Id.memberText1);
        card1.Visibility = ViewStates.Visible;

        providerText.Text = claimsFromMembersList[0].Provider;
        dateOfServiceText.Text = Configuration.SharedConfiguration.GetDateInConfigurationFormat(claimsFromMembersList[0].DateOfService);
        countryText.Text = claimsFromMembersList[0].ClaimCountry;
        // Built as the currency, a space, then the amount in the original currency; for example,
        // "EUR" and 120 give "EUR 120".
        amountBilledText.Text = claimsFromMembersList[0].amountBilledCurrency + " " + claimsFromMembersList[0].amountBilledInOriginalCurrency;
        memberText.Text = claimsFromMembersList[0].PatientFullName();
        countryText.SetTextColor(BrandManager.GetPrimaryColor());
      }

      // Example: two claims fill slots 1 and 2, show the first divider, keep the second divider
      // hidden and set slot 3 to Gone. Claims past the third are not shown.
      if (claimsFromMembersList.Count >= 2)
      {
        TableLayout card2 = (TableLayout)parentView.FindViewById(Resource.Id.card2);
        TextView providerText = (TextView)parentView.FindViewById(Resource.Id.providerText2);
        TextView dateOfServiceText = (TextView)parentView.FindViewById(Resource.Id.dateOfServiceText2);
        TextView amountBilledText = (TextView)parentView.FindViewById(Resource.Id.amountBilledText2);
        TextView countryText = (TextView)parentView.FindViewById(Resource.Id.country2Text);
        TextView memberText = (TextView)parentView.FindViewById(Resource.Id.memberText2);
        card2.Visibility = ViewStates.Visible;

        providerText.Text = claimsFromMembersList[1].Provider;
        dateOfServiceText.Text = Configuration.SharedConfiguration.GetDateInConfigurationFormat(claimsFromMembersList[1].DateOfService);
        countryText.Text = claimsFromMembersList[1].ClaimCountry;
        amountBilledText.Text = claimsFromMembersList[1].amountBilledCurrency + " " + claimsFromMembersList[1].amountBilledInOriginalCurrency;
        memberText.Text = claimsFromMembersList[1].PatientFullName();
        countryText.SetTextColor(BrandManager.GetPrimaryColor());
        divider.Visibility = ViewStates.Visible;

      }
      else
      {
        parentView.FindViewById(Resource.Id.card2).Visibility = ViewStates.Gone;
      }

      if (claimsFromMembersList.Count >= 3)
      {
        TableLayout card3 = (TableLayout)parentView.FindViewById(Resource.Id.card3);
        TextView providerText = (TextView)parentView.FindViewById(Resource.Id.providerText3);
        TextView dateOfServiceText = (TextView)parentView.FindViewById(Resource.Id.dateOfServiceText3);
        TextView amountBilledText = (TextView)parentView.FindViewById(Resource.Id.amountBilledText3);
        TextView countryText = (TextView)parentView.FindViewById(Resource.Id.country3Text);
        TextView memberText = (TextView)parentView.FindViewById(Resource.Id.memberText3);
        card3.Visibility = ViewStates.Visible;

        providerText.Text = claimsFromMembersList[2].Provider;
        dateOfServiceText.Text = Configuration.SharedConfiguration.GetDateInConfigurationFormat(claimsFromMembersList[2].DateOfService);
        countryText.Text = claimsFromMembersList[2].ClaimCountry;
        amountBilledText.Text = claimsFromMembersList[2].amountBilledCurrency + " " + claimsFromMembersList[2].amountBilledInOriginalCurrency;
        memberText.Text = claimsFromMembersList[2].PatientFullName();

        countryText.SetTextColor(BrandManager.GetPrimaryColor());
        divider2.Visibility = ViewStates.Visible;
      }
      else
      {
        parentView.FindViewById(Resource.Id.card3).Visibility = ViewStates.Gone;
      }

      // The indicator is hidden here only on this non-empty path.
      indicatorContainer.Visibility = ViewStates.Gone;

    }
    public void ShowErrorMessage()
    {
      noClaims.Text = Localizations.Localization.SharedLocalization.GetString("Claims_GeneralError");
      noClaims.Visibility = ViewStates.Visible;
    }

    public void HideErrorMessage()
    {
      noClaims.Visibility = ViewStates.Gone;
    }

    public void ShowNoClaimsMessage()
    {
      noClaims.Text = Localizations.Localization.SharedLocalization.GetString("Claims_NoClaimsLast90Days");
      noClaims.Visibility = ViewStates.Visible;
    }

    public void HideNoClaimsMessage()
    {
      noClaims.Visibility = ViewStates.Gone;
    }

    public void HideCardView()
    {
      // cardContainer is looked up on the first SetClaimsforDashBoardView call, so it is null
      // until claims have been shown once.
      if (cardContainer != null)
      {
        cardContainer.Visibility = ViewStates.Gone;
      }
      viewAllClaimsButton.Enabled = false;
    }

    /// <summary>
    /// Clears the old error and cards, shows the indicator and awaits GetClaims. Because this is an
    /// async void method, callers can neither await it nor observe its exceptions.
    /// </summary>
    public async void UpdateClaimsSection(CancellationToken cToken)
    {
      _claimService = App.Resolve<IClaimService>();
      HideErrorMessage();
      HideCardView();

      indicatorContainer.Visibility = ViewStates.Visible;

      CTS = new CancellationTokenSource();

      // get claims
      ServiceResponse<ClaimResponse> getClaimsFromMembersService = await _claimService.GetClaims(CTS.Token);
      // Hidden as soon as any response arrives, whether it succeeded or not.
      indicatorContainer.Visibility = ViewStates.Gone;

      // A null response or any status other than Ok shows the general error, and the cards stay
      // hidden from the earlier HideCardView call.
      if (getClaimsFromMembersService != null && getClaimsFromMembersService.Status == ServiceResponseStatus.Ok)
      {
        // Failures while reading Data, running GetProperClaims or filling the cards, such as a
        // null Data, are turned into the general error text.
        try
        {
          HideErrorMessage();
          claimsFromMembersListFromApi = getClaimsFromMembersService.Data.GetProperClaims();
          SetClaimsforDashBoardView(claimsFromMembersListFromApi);
        }
        catch (System.Exception)
        {
          ShowErrorMessage();
        }
      }
      else
      {
        ShowErrorMessage();
      }
    }

    public string GetTitle()
    {
      // The same localized string as the section heading set in the constructor.
      return Localizations.Localization.SharedLocalization.GetString("Claims_Name");
    }
  }
}
