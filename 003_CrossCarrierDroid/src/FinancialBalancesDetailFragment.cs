/*
 * Shows the balance details of one financial account in an Android fragment. OnCreateView inflates
 * the layout and finds each label and amount view inside the background frame. It then reads the
 * account from the hosting activity's intent extras "type", "year" and "dataObj" (JSON). For type
 * "fsa" it relabels the rows, picks a current or previous account period from the year extra and
 * fills the amounts from that period. For an HRA account it shows a tappable "How to Use My HRA"
 * link that opens a web view activity. formHSALinks fills a TextView with a resource string
 * followed by a clickable link.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using Newtonsoft.Json;
using CrossCarrier.Utilities;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Fragment whose views are all set up once per OnCreateView call. Which rows are shown and how
    /// they are labelled depends on the account passed in through the activity's intent.
    /// </summary>
    public class FinancialBalancesDetailFragment : Fragment
    {
        /// <summary>
        /// Background frame of the inflated layout; every other view is looked up inside it rather
        /// than in the root view.
        /// </summary>
        FrameLayout frame;

        private ImageView FinancialBalancesDetailFragment_Logo_ImageView;
        private TextView FinancialBalancesDetailFragment_Title_TextView;
        private TextView FinancialBalancesDetailFragment_CurrentBalanceLabel_TextView;
        private TextView FinancialBalancesDetailFragment_CurrentBalanceAmount_TextView;
        private TextView FinancialBalancesDetailFragment_AvailableBalanceLabel_TextView;
        private TextView FinancialBalancesDetailFragment_AvailableBalanceAmount_TextView;
        private TextView FinancialBalancesDetailFragment_InvestmentBalanceLabel_TextView;
        private TextView FinancialBalancesDetailFragment_InvestmentBalanceAmount_TextView;
        private TextView FinancialBalancesDetailFragment_TotalBalanceLabel_TextView;
        private TextView FinancialBalancesDetailFragment_TotalBalanceAmount_TextView;
        /// <summary>
        /// Link view, readable from outside the fragment; it is assigned only in OnCreateView, so
        /// it is null until the view has been created.
        /// </summary>
        public TextView FinancialBalancesDetailFragment_LINK_TextView { get; private set; }

        /// <summary>
        /// Despite its name, it holds the layout's "how to use my account" text view, which only
        /// the HRA branch makes visible.
        /// </summary>
        private TextView FinancialBalancesDetailFragment_HRA;
        private TextView how_to_use_my_hsa;
        private TextView FinancialBalancesDetailFragment_Pending_Claims_Label;
        private TextView FinancialBalancesDetailFragment_Pending_Claims_Amount;
        private TextView FinancialBalancesDetailFragment_Line;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passing false for attachToRoot returns the view unattached, leaving the fragment
            // manager to add it to the container.
            var view = inflater.Inflate(Resource.Layout.FinancialAccountBalancesDetailFragment, container, false);

            frame = view.FindViewById<FrameLayout>(Resource.Id.FinancialBalancesDetailFragment_Background_Frame);

            FinancialBalancesDetailFragment_Logo_ImageView = frame.FindViewById<ImageView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_logo_imageView);
            FinancialBalancesDetailFragment_Title_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_titleTextView);
            FinancialBalancesDetailFragment_CurrentBalanceLabel_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_currentBalancelabel_TextView);
            FinancialBalancesDetailFragment_CurrentBalanceAmount_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_currentBalanceAmount_TextView);
            FinancialBalancesDetailFragment_AvailableBalanceLabel_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_availableBalanceLabel_TextView);
            FinancialBalancesDetailFragment_AvailableBalanceAmount_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_availableBalanceAmount_TextView);
            FinancialBalancesDetailFragment_InvestmentBalanceLabel_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_investmentBalanceLabel_TextView);
            FinancialBalancesDetailFragment_InvestmentBalanceAmount_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_investmentBalanceAmount_TextView);
            FinancialBalancesDetailFragment_TotalBalanceLabel_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_totalAvailableBalanceLabel);
            FinancialBalancesDetailFragment_TotalBalanceAmount_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_totalAvailableBalanceAmount_TextView);
            FinancialBalancesDetailFragment_LINK_TextView = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_hsa_linkSynevanBankTextView);
            FinancialBalancesDetailFragment_HRA = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_howToUseMyAccount_TextView);
            FinancialBalancesDetailFragment_Pending_Claims_Label = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_pendingClaimslabel_TextView);
            FinancialBalancesDetailFragment_Pending_Claims_Amount = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_pendingClaimsAmount_TextView);
            FinancialBalancesDetailFragment_Line = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_Line_TextView);
            how_to_use_my_hsa = frame.FindViewById<TextView>(Resource.Id.fragment_financialAccountBalancesDetailFragment_howToUseMyhsa_TextView);

            // The toolbar title is set only when the host activity supports it; any other activity
            // keeps its own title.
            if (Activity is BaseActivityActionBarActivity) {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Accounts");
            }

            String accountType = Activity.Intent.GetStringExtra("type");
            String year = Activity.Intent.GetStringExtra("year");
            // The same "dataObj" JSON is deserialized again in the fsa branch. This instance only
            // drives the HRA check.
            var AccountObject = JsonConvert.DeserializeObject<FinancialAccount>(Activity.Intent.GetStringExtra("dataObj"));

            // String.Equals is ordinal and case-sensitive here, so only the exact value "fsa"
            // takes this branch.
            if (accountType.Equals("fsa"))
            {
                var fsa = JsonConvert.DeserializeObject<FinancialAccount>(Activity.Intent.GetStringExtra("dataObj"));
                // The year extra is "label;qualifier". For example, "2023;Previous" splits into
                // ["2023","Previous"], while a null year becomes "" and splits into a single empty
                // part.
                string[] yearParts = Regex.Split(year != null ? year : "", ";");
                int periodIndex = 0;
                if (yearParts != null && yearParts.Length != 0)
                {
                    // A second part containing "previous" in any case selects account period 1.
                    // Anything else keeps period 0, the current one.
                    if (yearParts.Length >= 2 && yearParts[1].ToLower().Contains("previous"))
                    {
                        periodIndex = 1;
                    }

                    FinancialBalancesDetailFragment_AvailableBalanceLabel_TextView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                    // For example, "2023;Previous" gives "2023 Eligible Amount". A null year gives
                    // " Eligible Amount" with a leading space.
                    FinancialBalancesDetailFragment_AvailableBalanceLabel_TextView.Text = yearParts[0] + " Eligible Amount";
                }

                FinancialBalancesDetailFragment_CurrentBalanceLabel_TextView.Text = Localization.SharedLocalization.GetString("Accounts_ElectionAmount");
                FinancialBalancesDetailFragment_InvestmentBalanceLabel_TextView.Text = Localization.SharedLocalization.GetString("Accounts_EmployeeContribution");
                FinancialBalancesDetailFragment_TotalBalanceLabel_TextView.Text = Localization.SharedLocalization.GetString("Accounts_AvailableBalance");
                // The pending-claims row is reused to show paid claims for this account type.
                FinancialBalancesDetailFragment_Pending_Claims_Label.Visibility = ViewStates.Visible;
                FinancialBalancesDetailFragment_Pending_Claims_Label.Text = Localization.SharedLocalization.GetString("Accounts_PaidClaimsAmount");
                FinancialBalancesDetailFragment_Line.Visibility = ViewStates.Visible;

                FinancialBalancesDetailFragment_Title_TextView.Text = fsa.AccountType.ToString() ?? "";
                // The logo starts hidden and is shown again only for a source system whose
                // description contains the checked text. In that case the link is hidden instead.
                FinancialBalancesDetailFragment_Logo_ImageView.Visibility = ViewStates.Gone;
                how_to_use_my_hsa.Visibility = ViewStates.Gone;

                if (fsa.sourceSystemTypeCode.desc != null && fsa.sourceSystemTypeCode.desc.Contains("Synevan"))
                {
                    FinancialBalancesDetailFragment_LINK_TextView.Visibility = ViewStates.Gone;
                    FinancialBalancesDetailFragment_Logo_ImageView.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Every other source system gets the text and link built by formHSALinks.
                    formHSALinks(FinancialBalancesDetailFragment_LINK_TextView);
                }

                // This is a bounds check: a null account, null period list or too-short list (for
                // example, periodIndex 1 with one period) gives false. The amount views then keep
                // their layout defaults.
                bool hasPeriod = periodIndex >= 0 && periodIndex < (fsa?.accountPeriods?.Count ?? 0);

                if (hasPeriod && fsa.accountPeriods[periodIndex] != null)
                {
                    var period = fsa.accountPeriods[periodIndex];

                    // Amounts arrive as strings and are parsed with the invariant culture.
                    // "1234.50" therefore means 1234.5 whatever the device locale is. A missing
                    // amount object counts as 0.
                    double electionAmount = period.electionAmount != null ? double.Parse(period.electionAmount.value, CultureInfo.InvariantCulture) : 0d;
                    FinancialBalancesDetailFragment_CurrentBalanceAmount_TextView.Text = Format.AsCurrency(electionAmount);

                    FinancialBalancesDetailFragment_AvailableBalanceAmount_TextView.Text = "";

                    if (period.employeeContributionAmount != null)
                    {
                        // This amount is parsed as decimal, while the other amounts are parsed as
                        // double.
                        FinancialBalancesDetailFragment_InvestmentBalanceAmount_TextView.Text = Format.AsCurrency(decimal.Parse(period.employeeContributionAmount.value, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // A missing contribution shows a fixed "$0.00" literal instead of going
                        // through Format.AsCurrency.
                        FinancialBalancesDetailFragment_InvestmentBalanceAmount_TextView.Text = "$0.00";
                    }

                    double availableBalance = period.availableBalanceAmount != null ? double.Parse(period.availableBalanceAmount.value, CultureInfo.InvariantCulture) : 0d;
                    FinancialBalancesDetailFragment_TotalBalanceAmount_TextView.Text = Format.AsCurrency(availableBalance);

                    FinancialBalancesDetailFragment_Pending_Claims_Amount.Visibility = ViewStates.Visible;
                    // The paid-claims amount is made visible only when a period exists; otherwise
                    // it keeps the layout's visibility.
                    FinancialBalancesDetailFragment_Pending_Claims_Amount.Text = Format.AsCurrency(period.paidClaimsAmount != null ? double.Parse(period.paidClaimsAmount.value, CultureInfo.InvariantCulture) : 0d);
                    // This runs after formHSALinks, so the link it built stays visible only when
                    // no matching period was found.
                    FinancialBalancesDetailFragment_LINK_TextView.Visibility = ViewStates.Gone;
                }
            }
            else if(AccountObject.AccountType == AccountType.HRA){
                // The HRA check uses the deserialized AccountType enum, not the "type" string
                // extra.
                FinancialBalancesDetailFragment_HRA.Visibility = ViewStates.Visible;
                FinancialBalancesDetailFragment_HRA.TextFormatted = Html.FromHtml("<u>How to Use My HRA</u>");
               
                FinancialBalancesDetailFragment_HRA.Clickable = true;
                // A new handler is attached to each newly inflated view. Tapping opens the web
                // view activity for the HRA guide.
                FinancialBalancesDetailFragment_HRA.Click += (a, b) =>
                {
                    Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(FinancialAccountTypeWebViewActivity));
                    // The target activity reads "type" to decide which account guide to show.
                    intent.PutExtra("type", "HRA");
                    Activity.StartActivity(intent);
                };
            }

            return view;

        }

        /// <summary>
        /// Replaces the view's text with the short associate-company resource string, then a line
        /// break and an anchor link. The caller needs an attached fragment because Resources is
        /// used.
        /// </summary>
        public void formHSALinks(TextView txtView){
            txtView.Text = "";
            // The string comes from Android resources, not from Localization.SharedLocalization
            // like the row labels.
            string hsaAssociates = Resources.GetString(Resource.String.HsaAssociateCompanyShort);
            txtView.TextFormatted = Html.FromHtml(hsaAssociates
                + "<br/><a href=\"https://www.optumbank.com\">SynevanBank.com</a> ");
            // Without LinkMovementMethod the anchor would render as styled text, and tapping it
            // would not open the link.
            txtView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

    }
}
