/*
 * Builds the dashboard's accounts card as a RelativeLayout that inflates one layout, finds its
 * labels once in the constructor, and fills them later from financial account data.
 * UpdateAccountsSection runs a refresh. It hides the error and the cards, shows a loading
 * indicator and awaits the accounts from a resolved IFinancialService. It then either passes the
 * list to SetUserAccountsDetails or shows an error text. SetUserAccountsDetails resets some
 * groups, then walks at most the first three accounts. For each one it shows a fixed group or adds
 * an inflated row according to the account type, and it wires the view-details button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    public class EnIDashBoardAccountSection : RelativeLayout
    {
        /// <summary>
        /// Root of the inflated layout; every later FindViewById, including the ones done during a
        /// refresh, searches under it.
        /// </summary>
        View parentView;
        /// <summary>
        /// Stays null until SetUserAccountsDetails processes at least one account, which is why
        /// HideCardView checks it before use.
        /// </summary>
        LinearLayout cardContainer;
        Context context;
        /// <summary>
        /// Loading area, visible from construction until a fetch finishes or SetUserAccountsDetails
        /// ends.
        /// </summary>
        LinearLayout indicatorContainer;
        TextView errorIndicator;
        TextView accountsTitle;

        /// <summary>
        /// Assigned again on every UpdateAccountsSection call rather than in the constructor.
        /// </summary>
        IFinancialService _financialService;
        /// <summary>
        /// Holds the list from the latest successful response; SetUserAccountsDetails has a
        /// parameter of the same name that shadows this field inside that method.
        /// </summary>
        List<FinancialAccount> userAccountsData;

		// user account
		Button viewAllAccountsButton;

        TextView acntSynevanBankValue;
        TextView synevanBackBalanceLabel;
        TextView synevanBackBalanceValue;
        TextView accountFSAValue;
        TextView fsaBlanceLabel;
        TextView fsaBlanceValue;
        TextView accountHRAWW_Value;
        TextView HRAWW_BlanceLabel;
        TextView HRAWW_BlanceValue;
        TextView accountHIA_Value;
        TextView HIA_BlanceLabel;
        TextView HIA_BlanceValue;
        TextView wageworkValue;
        TextView wageworksLabel;
        TextView wageWorks_Title;



        /// <summary>
        /// Outer and inner containers of the fixed groups; the shown code only ever sets them
        /// Visible, so once a group's containers are shown they stay shown across later refreshes.
        /// </summary>
        LinearLayout acntSynevanNTR;
        LinearLayout acntSynevanLVRT;
        LinearLayout accountFSANTR;
        LinearLayout accountFSALVRT;
        LinearLayout accountHSANTR;
        LinearLayout accountHRAWWNTR;
        LinearLayout accountHRAWWLVRT;
        LinearLayout accountHIANTR;
        LinearLayout accountHIALVRT;

        LinearLayout wageWorksNRT;
        LinearLayout wageWorksLVRT;



        /// <summary>
        /// Only the platform context is needed; the layout, brand colours and localized strings are
        /// all fetched from it or from static helpers.
        /// </summary>
        public EnIDashBoardAccountSection(Context context) : base(context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            // Inflating with a null root means the layout's own root layout parameters are not
            // applied; the view is then attached to this RelativeLayout by AddView at the end of
            // the constructor.
            parentView = inflater.Inflate(Resource.Layout.en_i_dashboard_accounts_view, null);
            accountsTitle = parentView.FindViewById<TextView>(Resource.Id.accountsTitle);
            accountsTitle.Text = Localization.SharedLocalization.GetString("Accounts_Title");
            // The spoken description appends a localized heading word to the visible title, so
            // screen readers announce it as a heading.
            accountsTitle.ContentDescription = accountsTitle.Text + " " + Localization.SharedLocalization.GetString("Common_Heading");

            // Account error message container
            indicatorContainer = parentView.FindViewById<LinearLayout>(Resource.Id.indicatorContainer);
            // The loading area starts visible, so the card shows a loading state before any data
            // is requested.
            indicatorContainer.Visibility = ViewStates.Visible;
            errorIndicator = parentView.FindViewById<TextView>(Resource.Id.errorIndicator);
            errorIndicator.Text = Localization.SharedLocalization.GetString("Common_GeneralError");
            // ViewAllAccount
            viewAllAccountsButton = parentView.FindViewById<Button>(Resource.Id.viewAllAccountsButton);
            viewAllAccountsButton.Text = Localization.SharedLocalization.GetString("Dashboard_ViewDetails");
            viewAllAccountsButton.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            viewAllAccountsButton.SetTextColor(BrandManager.GetPrimaryColor());
			// Stays disabled and has no click handler until SetUserAccountsDetails enables it and
			// subscribes the handler, so tapping before data arrives does nothing.
			viewAllAccountsButton.Enabled = false;

			// Synevan Bank container
			acntSynevanNTR = parentView.FindViewById<LinearLayout>(Resource.Id.acntSynevanNTR);
            acntSynevanLVRT = parentView.FindViewById<LinearLayout>(Resource.Id.acntSynevanLVRT);
            acntSynevanBankValue = parentView.FindViewById<TextView>(Resource.Id.acntSynevanBankValue);
            synevanBackBalanceLabel = parentView.FindViewById<TextView>(Resource.Id.synevanBackBalanceLabel);
            synevanBackBalanceValue = parentView.FindViewById<TextView>(Resource.Id.synevanBackBalanceValue);


            // FSA Container
            accountFSANTR = parentView.FindViewById<LinearLayout>(Resource.Id.accountFSANTR);
            accountFSALVRT = parentView.FindViewById<LinearLayout>(Resource.Id.accountFSALVRT);
            accountFSAValue = parentView.FindViewById<TextView>(Resource.Id.acntFSAValue);
            fsaBlanceLabel = parentView.FindViewById<TextView>(Resource.Id.fsaBlanceLabel);
            fsaBlanceValue = parentView.FindViewById<TextView>(Resource.Id.fsaBlanceValue);

            // HSA container
            accountHSANTR = parentView.FindViewById<LinearLayout>(Resource.Id.accountHSANTR);

            accountHRAWWNTR = parentView.FindViewById<LinearLayout>(Resource.Id.hSAWWNTR);
            accountHRAWWLVRT = parentView.FindViewById<LinearLayout>(Resource.Id.hSAWWLVRT);
            accountHRAWW_Value = parentView.FindViewById<TextView>(Resource.Id.accountHRAWW_Value);
            HRAWW_BlanceLabel = parentView.FindViewById<TextView>(Resource.Id.hSAWWBlanceLabel);
            HRAWW_BlanceValue = parentView.FindViewById<TextView>(Resource.Id.hSAWWBlanceValue);

            // HIA container
            accountHIANTR = parentView.FindViewById<LinearLayout>(Resource.Id.accountHIANTR);
            accountHIALVRT = parentView.FindViewById<LinearLayout>(Resource.Id.accountHIALVRT);
            accountHIA_Value = parentView.FindViewById<TextView>(Resource.Id.accountHIA_Value);
            HIA_BlanceLabel = parentView.FindViewById<TextView>(Resource.Id.hiaBlanceLabel);
            HIA_BlanceValue = parentView.FindViewById<TextView>(Resource.Id.hiaBlanceValue);


            // wagework
            wageWorksNRT = parentView.FindViewById<LinearLayout>(Resource.Id.wageWorksNRT);
            wageWorksLVRT = parentView.FindViewById<LinearLayout>(Resource.Id.wageWorksLVRT);

            wageWorks_Title = parentView.FindViewById<TextView>(Resource.Id.wageWorks_Title);
            wageworksLabel = parentView.FindViewById<TextView>(Resource.Id.wageworksLabel);
            wageworkValue = parentView.FindViewById<TextView>(Resource.Id.wageworkValue);


            // Must come after every lookup above, since it dereferences those fields.
            SetFontColors();

            AddView(parentView);
        }

        /// <summary>
        /// Applies the brand font colour only to the fixed labels; rows inflated later colour their
        /// own value and type texts in SetUserAccountsDetails.
        /// </summary>
        void SetFontColors()
        {
            var fontColor = BrandManager.GetFontColor();

            errorIndicator.SetTextColor(fontColor);

            acntSynevanBankValue.SetTextColor(fontColor);
            synevanBackBalanceLabel.SetTextColor(fontColor);
            synevanBackBalanceValue.SetTextColor(fontColor);

            accountFSAValue.SetTextColor(fontColor);
            fsaBlanceLabel.SetTextColor(fontColor);
            fsaBlanceValue.SetTextColor(fontColor);

            accountHRAWW_Value.SetTextColor(fontColor);
            HRAWW_BlanceLabel.SetTextColor(fontColor);
            HRAWW_BlanceValue.SetTextColor(fontColor);

            accountHIA_Value.SetTextColor(fontColor);
            HIA_BlanceLabel.SetTextColor(fontColor);
            HIA_BlanceValue.SetTextColor(fontColor);

            wageWorks_Title.SetTextColor(fontColor);
            wageworksLabel.SetTextColor(fontColor);
            wageworkValue.SetTextColor(fontColor);


        }

        /// <summary>
        /// Opens the balances screen using the context given to the constructor.
        /// </summary>
        void ViewAllAccountsButton_Click(object sender, System.EventArgs e)
        {
            var intent = new Intent(context, typeof(FinancialBalancesActivity));
            context.StartActivity(intent);
        }

        // set data
        public void SetUserAccountsDetails(List<FinancialAccount> userAccountsData)
        {
            // Rows inflated by earlier calls are removed first so refreshed data does not stack on
            // old rows. Only the Synevan, FSA and HRAWW labels are then hidden; the HIA labels are
            // handled inside the loop, and the wage works labels are only ever made visible.
            accountHSANTR.RemoveAllViews();

            acntSynevanBankValue.Visibility = ViewStates.Gone;
            synevanBackBalanceValue.Visibility = ViewStates.Gone;
            synevanBackBalanceLabel.Visibility = ViewStates.Gone;

            accountFSAValue.Visibility = ViewStates.Gone;
            fsaBlanceValue.Visibility = ViewStates.Gone;
            fsaBlanceLabel.Visibility = ViewStates.Gone;


            accountHRAWW_Value.Visibility = ViewStates.Gone;
            HRAWW_BlanceLabel.Visibility = ViewStates.Gone;
            HRAWW_BlanceValue.Visibility = ViewStates.Gone;

            // Records that an HIA account was displayed earlier in this call, so a later non-HIA
            // account does not hide it again.
            bool hiaShown = false;
            for (var i = 0; i < userAccountsData.Count; i++)
            {
                double result = 0F;
                // Only indices 0 to 2 are processed; with five accounts, the last two are skipped
                // entirely and are reachable only through the details screen.
                if (i >= 3) // user can see only 3 data
                    break;

                // Looked up and shown on every iteration, which also sets the field that
                // HideCardView relies on.
                cardContainer = parentView.FindViewById<LinearLayout>(Resource.Id.cardContainer);
                cardContainer.Visibility = ViewStates.Visible;
                // View All
                var viewAllAccountsButton = parentView.FindViewById<Button>(Resource.Id.viewAllAccountsButton);
                // Replaces the brand background set in the constructor with a white/light-gray
                // selector once data is present.
                viewAllAccountsButton.Background = DrawableUtils.GenerateSelectorDrawableFromColors(Android.Graphics.Color.White, Android.Graphics.Color.LightGray, Android.Graphics.Color.White, Android.Graphics.Color.LightGray);
                // Removing before adding keeps exactly one subscription even though this runs once
                // per account and once per refresh.
                viewAllAccountsButton.Click -= ViewAllAccountsButton_Click;
                viewAllAccountsButton.Click += ViewAllAccountsButton_Click;
                viewAllAccountsButton.Enabled = true;

                // Synevan Bank
                if (userAccountsData[i].AccountType == Enums.AccountType.HRA)
                {

                    decimal decoptumbank = default;
                    // The balance comes from the first account period. If there is no period, or
                    // the value is null or does not parse as a double, the amount stays 0. For
                    // example "125.50" gives 125.50, while "abc" gives 0. Both parse calls use the
                    // current culture.
                    string optumbank = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.availableBalanceAmount?.value : null;
                    if (double.TryParse(optumbank, out result))
                    {
                        decoptumbank = Convert.ToDecimal(optumbank);
                    }
                    synevanBackBalanceValue.Text = Format.AsCurrency(decoptumbank);

                    acntSynevanNTR.Visibility = ViewStates.Visible;
                    acntSynevanLVRT.Visibility = ViewStates.Visible;

                    acntSynevanBankValue.Visibility = ViewStates.Visible;
                    synevanBackBalanceValue.Visibility = ViewStates.Visible; ;
                    synevanBackBalanceLabel.Visibility = ViewStates.Visible;
                }

                // Applies to an FSA account whose source system description does not contain
                // "wageworks" in any case. It adds a row with hard-coded "HRA" and "Available
                // Balance" texts.
                if (userAccountsData[i].AccountType == Enums.AccountType.FSA
                  && !(userAccountsData[i].sourceSystemTypeCode.desc.ToLower().Contains("wageworks")))
                {
                    decimal decFSA = default;
                    string fsa = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.availableBalanceAmount?.value : null;
                    if (double.TryParse(fsa, out result))
                    {
                        decFSA = Convert.ToDecimal(fsa);
                    }

                    // Each matching account gets a freshly inflated row appended to accountHSANTR,
                    // so with three such accounts the container holds three rows in list order.
                    LinearLayout accountResultHSA = (LinearLayout)((LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(Resource.Layout.en_i_dashboard_accounts_section_fields, null);
                    TextView balanceValue = accountResultHSA.FindViewById<TextView>(Resource.Id.balanceValue);
                    TextView accountType = accountResultHSA.FindViewById<TextView>(Resource.Id.accountType);
                    TextView balanceLabel = accountResultHSA.FindViewById<TextView>(Resource.Id.balanceLabel);
                    balanceValue.Text = Format.AsCurrency(decFSA);
                    accountType.Text = "HRA";
                    balanceLabel.Text = "Available Balance";
                    balanceValue.SetTextColor(BrandManager.GetFontColor());
                    accountType.SetTextColor(BrandManager.GetFontColor());

                    if (accountHSANTR.IndexOfChild(accountResultHSA) == -1)
                    {
                        accountHSANTR.AddView(accountResultHSA);
                    }

                    accountHSANTR.Visibility = ViewStates.Visible;

                }


                // The HSA row uses the account's own name as its type text. The balance label is
                // not set here, so it keeps whatever text the row layout defines.
                if (userAccountsData[i].AccountType == Enums.AccountType.HSA)
                {

                    decimal decHSA = default;
                    string hsa = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.availableBalanceAmount?.value : null;
                    if (double.TryParse(hsa, out result))
                    {
                        decHSA = Convert.ToDecimal(hsa);
                    }

                    LinearLayout accountResultHSA = (LinearLayout)((LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(Resource.Layout.en_i_dashboard_accounts_section_fields, null);
                    TextView balanceValue = accountResultHSA.FindViewById<TextView>(Resource.Id.balanceValue);
                    TextView accountType = accountResultHSA.FindViewById<TextView>(Resource.Id.accountType);
                    balanceValue.Text = Format.AsCurrency(decHSA);
                    accountType.Text = userAccountsData[i].AccountName;
                    balanceValue.SetTextColor(BrandManager.GetFontColor());
                    accountType.SetTextColor(BrandManager.GetFontColor());

                    if (accountHSANTR.IndexOfChild(accountResultHSA) == -1)
                    {
                        accountHSANTR.AddView(accountResultHSA);
                    }

                    accountHSANTR.Visibility = ViewStates.Visible;
                }

                // Shares the same row container as the FSA and HSA rows. Here the balance label
                // reads "Remaining Amount".
                if (userAccountsData[i].AccountType == Enums.AccountType.HealthAccount_1_30)
                {
                    decimal decNAR = default;
                    string nar = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.availableBalanceAmount?.value : null;
                    if (double.TryParse(nar, out result))
                    {
                        decNAR = Convert.ToDecimal(nar);
                    }

                    LinearLayout accountResultHSA = (LinearLayout)((LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(Resource.Layout.en_i_dashboard_accounts_section_fields, null);
                    TextView accountType = accountResultHSA.FindViewById<TextView>(Resource.Id.accountType);
                    TextView balanceLabel = accountResultHSA.FindViewById<TextView>(Resource.Id.balanceLabel);
                    TextView balanceValue = accountResultHSA.FindViewById<TextView>(Resource.Id.balanceValue);
                    balanceValue.Text = Format.AsCurrency(decNAR);

                    // Shows the enum member's name as text, so this row reads
                    // "HealthAccount_1_30".
                    accountType.Text = userAccountsData[i].AccountType.ToString();
                    balanceLabel.Text = "Remaining Amount";
                    balanceValue.SetTextColor(BrandManager.GetFontColor());
                    accountType.SetTextColor(BrandManager.GetFontColor());

                    if (accountHSANTR.IndexOfChild(accountResultHSA) == -1)
                    {
                        accountHSANTR.AddView(accountResultHSA);
                    }

                    accountHSANTR.Visibility = ViewStates.Visible;
                }

                // This test looks at the account name, while the other wage works tests look at
                // the source system description. A single FSA account can therefore match this
                // branch together with either the row branch above or the wage works group below.
                if(userAccountsData[i].AccountType == Enums.AccountType.FSA && (userAccountsData[i].AccountName.ToLower().Contains("wageworks")))
                {

                    // A zero balance is written as the literal "$0.00" instead of going through
                    // Format.AsCurrency.
                    if (userAccountsData[i].YourBalance == 0)
                    {
                        HRAWW_BlanceValue.Text = "$0.00";
                    }
                    else
					{
                        HRAWW_BlanceValue.Text = Format.AsCurrency(userAccountsData[i].YourBalance);

					}



                    accountHRAWWNTR.Visibility = ViewStates.Visible;
                    accountHRAWWLVRT.Visibility = ViewStates.Visible;
                    accountHRAWW_Value.Visibility = ViewStates.Visible;
                    HRAWW_BlanceLabel.Visibility = ViewStates.Visible;
                    HRAWW_BlanceValue.Visibility = ViewStates.Visible;

                }

                // HIA
                if (userAccountsData[i].AccountType == Enums.AccountType.HIA)
                {
                    accountHIA_Value.Text = "HIA";
                    // With accounts [HIA, HSA], index 0 shows the HIA group and sets this flag, so
                    // index 1 skips the hide branch. With [HSA, HIA], index 0 hides the group and
                    // index 1 shows it again.
                    hiaShown = true;

                    decimal decHIA = default;
                    // Unlike the other types, HIA displays the period's total balance rather than
                    // its available balance.
                    string hia = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.totalBalanceAmount?.value : null;
                    if (double.TryParse(hia, out result))
                    {
                        decHIA = Convert.ToDecimal(hia);
                    }

                    HIA_BlanceValue.Text = Format.AsCurrency(decHIA);
                    HIA_BlanceLabel.Text = "Current Balance";
                    accountHIANTR.Visibility = ViewStates.Visible;
                    accountHIALVRT.Visibility = ViewStates.Visible;
                    accountHIA_Value.Visibility = ViewStates.Visible;
                    HIA_BlanceValue.Visibility = ViewStates.Visible; ;
                    HIA_BlanceLabel.Visibility = ViewStates.Visible;
                }
                else if (!hiaShown)
                {
                    // Runs for each non-HIA account until an HIA is seen; if none of the first
                    // three accounts is an HIA, the group ends hidden.
                    accountHIA_Value.Visibility = ViewStates.Gone;
                    HIA_BlanceValue.Visibility = ViewStates.Gone;
                    HIA_BlanceLabel.Visibility = ViewStates.Gone;
                }

                // The raw string value of the first period is shown as-is, with no parsing or
                // currency formatting, and null when the account has no periods.
                if (userAccountsData[i].AccountType == Enums.AccountType.FSA
                    && (userAccountsData[i].sourceSystemTypeCode.desc.ToLower().Contains("wageworks")))
                {
                    wageworkValue.Text = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.availableBalanceAmount?.value : null;
                    wageWorksNRT.Visibility = ViewStates.Visible;
                    wageWorksLVRT.Visibility = ViewStates.Visible;

                    wageWorks_Title.Visibility = ViewStates.Visible;
                    wageworkValue.Visibility = ViewStates.Visible;
                    wageworksLabel.Visibility = ViewStates.Visible;
                }


                // 6 = RRA
                if (userAccountsData[i].AccountType == Enums.AccountType.RRA)
                {
                    // RRA writes into the same HRAWW labels as the wage works branch above. If
                    // both types occur, the account later in the list decides the final text. The
                    // 20-pixel bottom padding also stays in place for later refreshes.
                    accountHRAWW_Value.Text = "RRA";
                    this.accountHRAWW_Value.SetPadding(0, 0, 0, 20);

                    decimal decRRA = default;
                    string rra = userAccountsData[i]?.accountPeriods.Count > 0 ? userAccountsData[i]?.accountPeriods[0]?.availableBalanceAmount?.value : null;
                    if (double.TryParse(rra, out result))
                    {
                        decRRA = Convert.ToDecimal(rra);
                    }

                    // A non-null value that fails to parse shows as currency zero, while a missing
                    // value shows the plain text "0.00" with no currency symbol.
                    HRAWW_BlanceValue.Text = rra != null ? Format.AsCurrency(Convert.ToDecimal(decRRA)) : "0.00";
                    accountHRAWWNTR.Visibility = ViewStates.Visible;
                    accountHRAWWLVRT.Visibility = ViewStates.Visible;
                    accountHRAWW_Value.Visibility = ViewStates.Visible;
                    HRAWW_BlanceLabel.Visibility = ViewStates.Visible;
                    HRAWW_BlanceLabel.Text = "Available Amount";

                    HRAWW_BlanceValue.Visibility = ViewStates.Visible;
                }

            }

            // Hidden once the loop is done, even when no account matched any type.
            indicatorContainer.Visibility = ViewStates.Gone;

        }

        public void ShowErrorMessage()
        {
            // Only toggles visibility; the text shown is whatever errorIndicator currently holds.
            errorIndicator.Visibility = ViewStates.Visible;

        }

        public void HideErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Gone;
        }

        public void HideCardView()
        {
            // cardContainer is still null if no refresh has filled the card yet.
            if(cardContainer != null)
            {
				cardContainer.Visibility = ViewStates.Gone;
			}   
            // Disabled again for each refresh, and re-enabled only when at least one account is
            // processed.
            viewAllAccountsButton.Enabled = false;
        }

		/// <summary>
		/// Being async void, callers cannot await it or observe its exceptions; it runs until its
		/// first await and returns.
		/// </summary>
		public async void UpdateAccountsSection(System.Threading.CancellationToken cToken)
        {
            
            // The service is looked up at call time through App.Resolve, so a registration made
            // after construction is still picked up.
            _financialService = App.Resolve<IFinancialService>();

            // Clearing the error and cards before fetching means a failed refresh never leaves the
            // previous accounts showing with the new error.
            HideErrorMessage();
            HideCardView();
            // Loading spinner for accounts part
            indicatorContainer.Visibility = ViewStates.Visible;
            // The loading area is shown just before this await and hidden right after it, whatever
            // the outcome.
            var response = await _financialService.GetAccounts();
            indicatorContainer.Visibility = ViewStates.Gone;

            // A null response and any status other than Success both end in the else branch below.
            if (response != null && response.Status == Services.ServiceResponseStatus.Success)
            {
                FinancialAccountsResponse responseData = response.Data;
                userAccountsData = responseData.financialAccounts;
                if (userAccountsData != null && userAccountsData.Count > 0)
                {
                    SetUserAccountsDetails(userAccountsData);
                    HideErrorMessage();
                }
                else
                { 
                    // A successful response with a null or empty list gets its error text from
                    // FinancialManager, which builds it from the response data.
                    errorIndicator.Text = FinancialManager.GetDashboardAccountsErrorMessageFromResponse(responseData);
                    ShowErrorMessage();                    

                }


            }
            else
            {
                // The text is not reset here, so it is the constructor's general error or any
                // message a previous empty-list response set.
                ShowErrorMessage();
            }          
        }       


		public string GetTitle()
		{
			// Reads the same localized key as the section's heading.
			return Localization.SharedLocalization.GetString("Accounts_Title");
		}
    }
}
