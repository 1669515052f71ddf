/*
 * Presents the Moms on the Move information screen and provides a clickable-span helper.
 * MomsOnTheMoveInfoFragment inflates its layout, looks up its button and text views, fills them
 * with localized strings, colors the text and records an analytics state each time it resumes. The
 * Continue button opens the create screen. StringClickableSpan turns a span click into a call on
 * an assignable delegate.
 */
namespace CrossCarrier.Droid
{
  using System;
  using System.Text;
  using Android.App;
  using Android.Content;
  using Android.Graphics;
  using Android.OS;
  using Android.Text;
  using Android.Text.Style;
  using Android.Views;
  using Android.Widget;
  using CrossCarrier.Localizations;
  using CrossCarrier.Model.Configuration;

  public class MomsOnTheMoveInfoFragment : Android.App.Fragment
  {
    private View view;
    private Button continueMomsButton;
    private TextView InformationMomsHeader;
    private TextView InformationMomsFirst;
    private TextView InformationMomsHowitworks;
    private TextView InformationHowDescription;
    private TextView InformationMilkTitle;
    private TextView InformationMilkDescription;
    private TextView InformationMomsRequirement;
    private TextView InformationMomsRequirements;
    private TextView InformationTollFreeNumberTextView;

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      // Inflating with a null root means no parent applies the layout parameters of the layout's
      // root element. The returned view is kept in this.view for the lookups below.
      this.view = inflater.Inflate(Resource.Layout.MomsOnTheMoveInfoFragmentLayout, null);
      // Each lookup is cast directly. A view of another type throws InvalidCastException here,
      // while a missing ID gives null and fails later when SetupUI sets the text.
      this.continueMomsButton = (Button)this.view.FindViewById(Resource.Id.create_MomsButton);
      this.continueMomsButton.Click += this.ContinueMomsButton_Click;

      this.InformationMomsHeader = (TextView)this.view.FindViewById(Resource.Id.information_HeaderTextView);
      this.InformationMomsFirst = (TextView)this.view.FindViewById(Resource.Id.information_MomsFirstTextView);
      this.InformationMomsHowitworks = (TextView)this.view.FindViewById(Resource.Id.information_HowitWorksTextView);
      this.InformationHowDescription = (TextView)this.view.FindViewById(Resource.Id.information_HowDescriptionTextView);
      this.InformationMilkTitle = (TextView)this.view.FindViewById(Resource.Id.information_MilkKitContainsTextView);
      this.InformationMilkDescription = (TextView)this.view.FindViewById(Resource.Id.information_MilkDescriptionTextView);
      this.InformationMomsRequirement = (TextView)this.view.FindViewById(Resource.Id.information_MomsRequirementTextView);
      this.InformationMomsRequirements = (TextView)this.view.FindViewById(Resource.Id.information_MomsRequirementsTextView);
      this.InformationTollFreeNumberTextView = (TextView)this.view.FindViewById(Resource.Id.information_TollFreeNumberTextView);

      // SetupUI runs before SetTextColors, and both need every field assigned above.
      this.SetupUI();
      this.SetTextColors();

      return this.view;
    }

    public override void OnResume()
    {
      base.OnResume();
      // Runs on every resume, not only the first display, so returning from the create screen
      // records the state again.
      Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:information screen", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:moms on the move:information screen"));
    }

    private void SetupUI()
    {
      BrandManager.SetStandardPositiveButtonDrawable(this.continueMomsButton, this.Activity);
      this.continueMomsButton.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Continue");
      this.InformationMomsHeader.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Information");
      // The localized template is filled through string.Format with the per-unit price for
      // DateTime.Now, so the price shown follows the current date each time the view is created.
      this.InformationMomsFirst.Text = string.Format(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_InformationDescription"), Configuration.SharedConfiguration.getMomsOnTheMovePricePerUnit(DateTime.Now));
      this.InformationMomsHowitworks.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_HowitWorks");
      this.InformationHowDescription.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_HowitWorksDescription");
      this.InformationMilkTitle.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_MilkKitContains");
      this.InformationMilkDescription.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_MilkKitContiansDescription");
      this.InformationMomsRequirement.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_MOMRequirements");
      this.InformationMomsRequirements.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_MOMRequirementsDescription");
      // The toll-free text view shows the Friday shipping string.
      this.InformationTollFreeNumberTextView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_FridayShipping");
    }

    private void SetTextColors()
    {
      // The first color is applied to headings and the second to body text.
      // InformationMomsHowitworks receives both, and the later call wins, so it ends in the second
      // color. The toll-free and how-it-works description views keep their layout colors.
      Color color1 = Color.ParseColor("#333333");
      Color color2 = Color.ParseColor("#4d4d4d");
      this.InformationMomsHeader.SetTextColor(color1);
      this.InformationMomsHowitworks.SetTextColor(color1);
      this.InformationMilkTitle.SetTextColor(color1);
      this.InformationMomsFirst.SetTextColor(color2);
      this.InformationMomsHowitworks.SetTextColor(color2);
      this.InformationMilkDescription.SetTextColor(color2);
      this.InformationMomsRequirement.SetTextColor(color2);
      this.InformationMomsRequirements.SetTextColor(color2);
    }

    private void ContinueMomsButton_Click(object sender, EventArgs e)
    {
      // Starts the create screen from this fragment, leaving this screen in the back stack beneath
      // it.
      Intent intent = new Intent(this.Activity, typeof(MomsOnTheMoveCreateActivity));
      this.StartActivity(intent);
    }
  }

  /// <summary>
  /// Needs no subclass: assign Click and the span forwards the clicked view to it. With Click
  /// unset, a tap does nothing.
  /// </summary>
  public class StringClickableSpan : ClickableSpan
  {
    public override void OnClick(View widget)
    {
      if (this.Click != null)
      {
        this.Click(widget);
      }
    }

    public Action<View> Click;
  }
}
