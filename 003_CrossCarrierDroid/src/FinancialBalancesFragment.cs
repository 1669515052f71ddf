/*
 * Shows a member's financial account balances as cards, one section per kind of account, on a
 * single screen. OnCreateView inflates the layout and caches the views the cards need. OnStart
 * then loads the account list, either from the shared DataHolder cache or from the financial
 * service, and splits it by AccountType into per-kind lists or single accounts. DisplayActiveCards
 * reads those results to hide empty sections and to bind recycler adapters or fill card text for
 * the rest. So the view lookups must run before OnStart, and the split fields are rebuilt on each
 * start only when a list was obtained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Droid.Accounts;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Android.Support.V7.Widget;
using Android.Text;
using CrossCarrier.Droid.IHR;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using Client = Microsoft.AppCenter.Crashes.Crashes;
using CrossCarrier.Enums;
using CrossCarrier.Utilities;
using Android.Graphics.Drawables;
using XamSvg;
using SvgFillMode = XamSvg.Shared.Cross.SvgFillMode;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// The hosting Activity must be a FinancialBalancesActivity, because DisplayActiveCards casts
	/// this.Activity to that type for every adapter it creates; any other host throws
	/// InvalidCastException once a list section has data.
	/// </summary>
	public class FinancialBalancesFragment : Fragment
	{
		private CardView hraCard;
		CardView rraCard;
		private CardView hsaCard;
		private LinearLayout fsaPreviousRow;
		private LinearLayout fsaCurrentRow;
		private LinearLayout hraPreviousRow;
		private LinearLayout hraCurrentRow;
        private LinearLayout hraWageWorksCard;
        private LinearLayout hiaCard;


        private TextView FinancialBalancesFragment_FsaHeader_TextView;

		private TextView FinancialBalancesFragment_FsaPreviousPlanYear_TextView;
		private TextView FinancialBalancesFragment_FsaPreviousPlanAmount_TextView;
		private Button FinancialBalancesFragment_FsaPreviousPlanDetail_ImageView;

		private TextView FinancialBalancesFragment_FsaCurrentPlanYear_TextView;
		private TextView FinancialBalancesFragment_FsaCurrentPlanAmount_TextView;
		private Button FinancialBalancesFragment_FsaCurrentPlanDetail_ImageView;

		private TextView FinancialBalancesFragment_HraHeader_TextView;

		private TextView FinancialBalancesFragment_HraPreviousPlanYear_TextView;
		private TextView FinancialBalancesFragment_HraPreviousPlanAmount_TextView;
		private Button FinancialBalancesFragment_HraPreviousPlanDetail_ImageView;
		private RecyclerView hsaRecyclerView;
		private RecyclerView.Adapter adapter;

		private TextView FinancialBalancesFragment_HraCurrentPlanYear_TextView;
		private TextView FinancialBalancesFragment_HraCurrentPlanAmount_TextView;
        
		private Button FinancialBalancesFragment_HraCurrentPlanDetail_ImageView;

        private RecyclerView fsaRecyclerView;
        private RecyclerView hraRecyclerView;

		private RecyclerView.Adapter fsaAdapter;
		private RecyclerView.Adapter hraAdapter;
		private RecyclerView.LayoutManager layoutManager;


	    private TextView FinancialBalancesFragment_WageWorksEffectiveDate_TextView;
        private TextView FinancialBalancesFragment_WageWorksEndDate_TextView;
	    private TextView FinancialBalancesFragment_WageWorksRemainingBalance_TextView;
        private TextView FinancialBalancesFragment_WageWorksGooglePlayStore_TextView;

	    private TextView FinancialBalancesFragment_HIACurrentbalanceAmount_TextView;
	    private TextView FinancialBalancesFragment_HIAContributionsAmount_TextView;
	    private TextView FinancialBalancesFragment_HIASubmittedClaimsAmount_TextView;
	    private TextView FinancialBalancesFragment_HIADeniedClaimsAmount_TextView;
	    private TextView FinancialBalancesFragment_HIAPendingClaimsAmount_TextView;
	    private TextView FinancialBalancesFragment_HIAPaidClaimsAmount_TextView;
	    private TextView FinancialBalancesFragment_HIATotalAmount_TextView;

	    private Button FinancialBalancesFragment_WageWorks_Icon;

		/// <summary>
		/// FSA and LPFSA accounts in source order; null rather than empty when none match, which
		/// DisplayActiveCards treats the same as an empty list.
		/// </summary>
		private List<FinancialAccount> fsaObjectList;
		/// <summary>
		/// HRA accounts whose AccountName lacks the filter text; null when none match.
		/// </summary>
		private List<FinancialAccount> hraObject;
		/// <summary>
		/// HSA accounts in source order; null when none match.
		/// </summary>
		private List<FinancialAccount> hsaObjectList;
		/// <summary>
		/// First HRA account whose sourceSystemTypeCode description holds the filter text; when
		/// set, it replaces the HRA list section entirely.
		/// </summary>
		private FinancialAccount hraWageWorksObject;
        /// <summary>
        /// First HIA account only; any further HIA accounts in the list are not shown.
        /// </summary>
        private FinancialAccount hiaObject;
        /// <summary>
        /// First RRA account only; only its name is displayed.
        /// </summary>
        private FinancialAccount rraObject;



        private TextView FinancialBalancesFragment_HraBeginingAmount_TextView;
		private TextView FinancialBalancesFragment_HraPaidToDate_TextView;
		private TextView FinancialBalancesFragment_HraRemaingAmount_TextView;
		private TextView FinancialBalancesFragment_Hra_webview;

        private TextView fsaSeperator;
        private TextView hraSeperator;
        private TextView rraSeperator;
        private TextView hiaSeperator;

        private TextView FinancialBalancesFragment_RRAccountName_TextView;

        /// <summary>
        /// Resolved in OnCreate, which Android calls before OnStart, so GetFinancialData can use it
        /// without a null check.
        /// </summary>
        private IFinancialService financialService;
		/// <summary>
		/// Raw account list from the cache or the service; stays null when neither yields one, and
		/// OnStart then skips the split.
		/// </summary>
		List<CrossCarrier.Model.FinancialAccount> accounts;
	    public override void OnCreate(Bundle savedInstanceState)
	    {
	        // Resolving the service here, rather than in OnStart, makes it available before any
	        // data load is attempted.
	        base.OnCreate(savedInstanceState);
            financialService = App.Resolve<IFinancialService>();
	    }
	    /// <summary>
	    /// Declared async void so the lifecycle callback can await the load; Android does not wait
	    /// for it, so the cards may first appear with the layout's default contents until
	    /// DisplayActiveCards runs.
	    /// </summary>
	    public override async void OnStart()
	    {
	        base.OnStart();

	        // The split below depends on accounts being set, so it must follow the awaited load.
	        await GetFinancialData();
            // When no list was loaded, the split fields keep whatever they held from an earlier
            // start, or stay null on the first one, and DisplayActiveCards hides the sections that
            // are null.
            if (this.accounts != null)
            {
                this.fsaObjectList = this.getFSAData(this.accounts);
                this.hraObject = this.getHRAData(this.accounts);
                this.hsaObjectList = this.getHSAData(this.accounts);
                this.hraWageWorksObject = this.getHRAWageWorksData(this.accounts);
                this.hiaObject = this.getHIAData(this.accounts);
                this.rraObject = this.getRRAData(this.accounts);
            }
		
			// Called even without data, so every section's visibility is still decided.
			DisplayActiveCards ();
		
	    }
	   
		public override View OnCreateView (LayoutInflater inflater, 
		                                   ViewGroup container, 
		                                   Bundle savedInstanceState)
		{
			
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			var view = inflater.Inflate(Resource.Layout.FinancialAccountBalancesFragment, 
				                        container, 
				                        false);

            // References must be cached before setupUILayout, which colours two of the separators,
            // and before OnStart, which fills the cards.
            this.setupUIReferences(view);
            this.setupUILayout();

			return view;
		}

		public override void OnResume () {
			base.OnResume ();
			// Sends the page-state name to Adobe Mobile analytics each time the fragment resumes,
			// including on return from the detail screens.
			Analytics.TrackState("dordedex:health4me:accounts:view all accounts", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:accounts:view all accounts"));
		}
        
        
        
		/// <summary>
		/// Collects FSA and LPFSA accounts into one list in their original order. For example,
		/// [HSA, FSA, LPFSA] gives [FSA, LPFSA]. An empty result is turned into null so callers
		/// test a single condition. The accountsList argument must be non-null; OnStart checks this
		/// first.
		/// </summary>
		public List<FinancialAccount> getFSAData(List<FinancialAccount> accountsList) {
			List<FinancialAccount>fSALst = new List<FinancialAccount>();
			foreach(var account in accountsList){

				if (account.AccountType == AccountType.FSA)
				{
					fSALst.Add(account);
				}
                
                // A separate check rather than else-if is harmless, since an account has one
                // AccountType and so cannot be added twice.
                if (account.AccountType == AccountType.LPFSA)
                {
                    fSALst.Add(account);
                }
			
			}
			if (fSALst.Count > 0){
				
				return fSALst;
				
			}
			return null;


		}
		/// <summary>
		/// Keeps HRA accounts whose lower-cased AccountName does not contain the filter text. Every
		/// HRA account must have a non-null AccountName, or ToLower throws. The test is on
		/// AccountName, whereas getHRAWageWorksData tests sourceSystemTypeCode.desc, so the two
		/// selections are made from different fields.
		/// </summary>
		public List<FinancialAccount> getHRAData(List<FinancialAccount> accountsList) {
			List<FinancialAccount>hraLst = new List<FinancialAccount>();
            foreach (var account in accountsList)
            {

                if (account.AccountType == AccountType.HRA && !account.AccountName.ToLower().Contains("wageworks"))
                {
                    hraLst.Add(account);
                }
            }
			if (hraLst.Count > 0){
				
				return hraLst;
				
			}
			return null;
		}
		/// <summary>
		/// Collects every HSA account in order, returning null instead of an empty list.
		/// </summary>
		public List<FinancialAccount> getHSAData(List<FinancialAccount> accountsList) {
			List<FinancialAccount> HSALst = new List<FinancialAccount>();
			foreach(var account in accountsList){

				if (account.AccountType == AccountType.HSA)
				{
					HSALst.Add(account);
				}
			}
			if (HSALst.Count > 0){
				
				return HSALst;
				
			}
			return null;
		}

        /// <summary>
        /// Returns the first HRA whose lower-cased sourceSystemTypeCode.desc contains the filter
        /// text, or null. Because &amp;&amp; short-circuits, sourceSystemTypeCode and its desc are
        /// read only for HRA accounts, and those must then be non-null.
        /// </summary>
        public FinancialAccount getHRAWageWorksData(List<FinancialAccount> accountsList)
        {
            foreach (var account in accountsList)
            {

                if (account.AccountType == AccountType.HRA && account.sourceSystemTypeCode.desc.ToLower().Contains("wageworks"))
                {
                    return account;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first HIA account or null; later HIA accounts are ignored.
        /// </summary>
        public FinancialAccount getHIAData(List<FinancialAccount> accountsList)
        {
            foreach (var account in accountsList)
            {

                if (account.AccountType == AccountType.HIA)
                {
                    return account;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first RRA account or null; later RRA accounts are ignored.
        /// </summary>
        public FinancialAccount getRRAData(List<FinancialAccount> accountsList)
        {
            foreach (var account in accountsList)
            {

                if (account.AccountType == AccountType.RRA)
                {
                    return account;
                }
            }
            return null;
        }

        private void setupUILayout() {
			// The title is set only when the host derives from BaseActivityActionBarActivity;
			// other hosts keep their own toolbar title.
			if (this.Activity is BaseActivityActionBarActivity)
			{
				(this.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription("Accounts");
			}


            // Needs rraSeperator and hiaSeperator from setupUIReferences, so it must run after
            // that method.
            rraSeperator.SetBackgroundColor(BrandManager.GetColoredBreakLinesColor());
            hiaSeperator.SetBackgroundColor(BrandManager.GetColoredBreakLinesColor());
        }

		/// <summary>
		/// Prefers the account list already held in DataHolder and calls the service only when that
		/// cache has no response or its list is null. The fetched list is stored only in this
		/// fragment's accounts field.
		/// </summary>
		private async Task GetFinancialData() {

			if (DataHolder.DataHolder.Instance.FinancialAccountsResponse != null)
			{
				accounts = DataHolder.DataHolder.Instance.FinancialAccountsResponse.financialAccounts;

				if (accounts == null)
				{
					// The cached response object exists but carries no list, so a fresh fetch is
					// made.
					ServiceResponse<FinancialAccountsResponse> response = await financialService.GetAccounts();
					if (response != null && response.Status == ServiceResponseStatus.Ok && response != null)
					{
						var financialAccountResponse = response.Data;
						accounts = financialAccountResponse.financialAccounts;
					}
				}
			}
			else 
			{
				ServiceResponse<FinancialAccountsResponse> response = await financialService.GetAccounts();
				// Only a non-null response with status Ok reaches the assignment; on any other
				// outcome accounts keeps its previous value.
				if (response == null || response.Status == ServiceResponseStatus.Ok)
				{
					if (response != null)
					{
						var financialAccountResponse = response.Data;
						accounts = financialAccountResponse.financialAccounts;
					}
				}
			}
		}

	    

	    /// <summary>
	    /// Decides visibility for the FSA, HRA, external HRA, HIA, HSA and RRA sections in turn.
	    /// List sections get a new LinearLayoutManager and adapter, and single-account cards are
	    /// filled by their SetUp methods before being made visible.
	    /// </summary>
	    private void DisplayActiveCards()
	    {
	        if (this.fsaObjectList == null || this.fsaObjectList.Count == 0)
	        {
	            this.fsaRecyclerView.Visibility = ViewStates.Gone;
	        }
	        else
	        {
	            // A LayoutManager can belong to only one RecyclerView, so a fresh instance is
	            // created for each list even though they share one field.
	            this.layoutManager = new LinearLayoutManager(this.Activity);
	            this.fsaRecyclerView.SetLayoutManager(this.layoutManager);
	            this.fsaAdapter = new FSABalanceAdapter(this.fsaObjectList, (CrossCarrier.Droid.FinancialBalancesActivity)this.Activity);
	            this.fsaRecyclerView.SetAdapter(this.fsaAdapter);
	        }

	        // The HRA list is hidden both when there are no HRA accounts and when an external HRA
	        // was found. For example, two plain HRAs plus one external HRA show only the external
	        // card.
	        if (this.hraObject == null || this.hraWageWorksObject != null)
	        {
	            this.hraRecyclerView.Visibility = ViewStates.Gone;
	        }
	        else
	        {
	            this.layoutManager = new LinearLayoutManager(this.Activity);
	            this.hraRecyclerView.SetLayoutManager(this.layoutManager);
	            this.hraAdapter = new CrossCarrier.Droid.Accounts.HRABalanceAdapter(this.hraObject, (CrossCarrier.Droid.FinancialBalancesActivity)this.Activity);
	            this.hraRecyclerView.SetAdapter(this.hraAdapter);
	        }

            if (this.hraWageWorksObject == null)
            {
                this.hraWageWorksCard.Visibility = ViewStates.Gone;
            }
            else
            {
                // Filled before being made visible, so the card never appears with blank fields.
                this.SetUpWageWorksHRACard();
                this.hraWageWorksCard.Visibility = ViewStates.Visible;
            }

            if (this.hiaObject == null)
            {
                this.hiaCard.Visibility = ViewStates.Gone;
            }
            else
            {
                this.SetUpHIACard();
                this.hiaCard.Visibility = ViewStates.Visible;
            }

            // Unlike the FSA and HRA lists, the HSA section is hidden through its enclosing card.
            if (this.hsaObjectList == null || this.hsaObjectList.Count == 0)
	        {
	            this.hsaCard.Visibility = ViewStates.Gone;
	        }
	        else
	        {
	            this.hsaCard.Visibility = ViewStates.Visible;
	            this.layoutManager = new LinearLayoutManager(this.Activity);
	            this.hsaRecyclerView.SetLayoutManager(this.layoutManager);
	            this.adapter = new FinancialBalanceAdapter(this.hsaObjectList, (CrossCarrier.Droid.FinancialBalancesActivity)this.Activity);
	            this.hsaRecyclerView.SetAdapter(this.adapter);
	        }

            if (this.rraObject == null)
            {
                this.rraCard.Visibility = ViewStates.Gone;
            }
            else
            {
                this.SetUpRRACard();
                this.rraCard.Visibility = ViewStates.Visible;
            }


        }

		private void SetUpHRACard()
		{
			for (int i = 0; i < hraObject.Count; i++)
			{
				if (hraObject != null && hraObject[i].accountPeriods.Count > 0)
				{
					FinancialAccount.FinancialAccountPeriodType currentAccountPeriod = hraObject[i].GetAccountPeriod(FSAData.Current);

					double CurrentBalanceAmount = currentAccountPeriod.yearToDateContributionAmount != null ? Format.FormatStringToDouble(currentAccountPeriod.yearToDateContributionAmount.value) : 0.00;
					FinancialBalancesFragment_HraBeginingAmount_TextView.Text = Format.AsCurrency(CurrentBalanceAmount);

					double HraPaidToDate = currentAccountPeriod.paidClaimsAmount != null ? Format.FormatStringToDouble(currentAccountPeriod.paidClaimsAmount.value) : 0.00;
					FinancialBalancesFragment_HraPaidToDate_TextView.Text = Format.AsCurrency(HraPaidToDate);

					double HraAvaliableBalance = currentAccountPeriod.availableBalanceAmount != null ? Format.FormatStringToDouble(currentAccountPeriod.availableBalanceAmount.value) : 0.00;
					FinancialBalancesFragment_HraRemaingAmount_TextView.Text = Format.AsCurrency(HraAvaliableBalance);

				}
				FinancialBalancesFragment_Hra_webview.TextFormatted = Html.FromHtml ("<u>How to Use My HRA</u>");
				FinancialBalancesFragment_Hra_webview.Clickable = true;
				FinancialBalancesFragment_Hra_webview.Click += (o,s) => {
					var intent = new Intent(this.Activity, typeof(FinancialAccountTypeWebViewActivity));
					intent.PutExtra("type","HRA");
					this.Activity.StartActivity(intent);
				};

			}
		}

		private void ShowDetailsScreen (Intent intent)
		{
			StartActivity (intent);
		}

        /// <summary>
        /// Reads only the first account period. Each date falls back to "Date Not Available" when
        /// its range or value is missing. A zero YourBalance is shown as the literal "$0.00"
        /// instead of going through Format.AsCurrency. The whole block is skipped when there are no
        /// periods or the first one is null, leaving the layout's default text.
        /// </summary>
        private void SetUpWageWorksHRACard()
        {
            if (this.hraWageWorksObject.accountPeriods.Count > 0 && this.hraWageWorksObject.accountPeriods[0] != null)
            {
                if (this.hraWageWorksObject.accountPeriods[0].periodEffectiveDateRange != null && this.hraWageWorksObject.accountPeriods[0].periodEffectiveDateRange.startDate != null)
                {
                    this.FinancialBalancesFragment_WageWorksEffectiveDate_TextView.Text = DateConversion(this.hraWageWorksObject.accountPeriods[0].periodEffectiveDateRange.startDate);
                }
                else
                {
                    this.FinancialBalancesFragment_WageWorksEffectiveDate_TextView.Text = "Date Not Available";
                }

                if (this.hraWageWorksObject.accountPeriods[0].periodEffectiveDateRange != null && this.hraWageWorksObject.accountPeriods[0].periodEffectiveDateRange.stopDate != null)
                {
                    this.FinancialBalancesFragment_WageWorksEndDate_TextView.Text = DateConversion(this.hraWageWorksObject.accountPeriods[0].periodEffectiveDateRange.stopDate);
                }
                else
                {
                    this.FinancialBalancesFragment_WageWorksEndDate_TextView.Text = "Date Not Available";
                }

                if (this.hraWageWorksObject.YourBalance != decimal.Zero)
                {
                    this.FinancialBalancesFragment_WageWorksRemainingBalance_TextView.Text = "" + Format.AsCurrency(Convert.ToDecimal(this.hraWageWorksObject.YourBalance));
                }
                else
                {
                    this.FinancialBalancesFragment_WageWorksRemainingBalance_TextView.Text = "$0.00";
                }

                // The logo is drawn from a raw SVG resource and set as the button background.
                FinancialBalancesFragment_WageWorks_Icon.Background = SvgFactory.GetDrawable(this.Activity.Resources, Resource.Raw.Wageworks_secondary_logo, 0, 0, null, true, SvgFillMode.Destop);

            }
        }
        /// <summary>
        /// Fills the HIA card from the first account period only. The pending, paid and available
        /// amounts fall back to "Data Not Available" when absent. The contribution amount has no
        /// fallback, so its view keeps the layout's text when the value is missing.
        /// </summary>
        private void SetUpHIACard()
        {
            if (this.hiaObject.accountPeriods.Count > 0 && this.hiaObject.accountPeriods[0] != null)
            {
                if (this.hiaObject.accountPeriods[0].pendingClaimsAmount != null && this.hiaObject.accountPeriods[0].pendingClaimsAmount.value != null)
                {
                    // Convert.ToDecimal parses the value using the current culture, and a value it
                    // cannot parse throws FormatException.
                    this.FinancialBalancesFragment_HIAPendingClaimsAmount_TextView.Text = Format.AsCurrency(Convert.ToDecimal(this.hiaObject.accountPeriods[0].pendingClaimsAmount.value));
                }
                else
                {
                    this.FinancialBalancesFragment_HIAPendingClaimsAmount_TextView.Text = "Data Not Available";
                }

                if (this.hiaObject.accountPeriods[0].paidClaimsAmount != null && this.hiaObject.accountPeriods[0].paidClaimsAmount.value != null)
                {
                    this.FinancialBalancesFragment_HIAPaidClaimsAmount_TextView.Text = Format.AsCurrency(Convert.ToDecimal(this.hiaObject.accountPeriods[0].paidClaimsAmount.value));
                }
                else
                {
                    this.FinancialBalancesFragment_HIAPaidClaimsAmount_TextView.Text = "Data Not Available";
                }


                if (this.hiaObject.accountPeriods[0].availableBalanceAmount != null && this.hiaObject.accountPeriods[0].availableBalanceAmount.value != null)
                {
                    this.FinancialBalancesFragment_HIACurrentbalanceAmount_TextView.Text = Format.AsCurrency(Convert.ToDecimal(this.hiaObject.accountPeriods[0].availableBalanceAmount.value));
                }
                else
                {
                    this.FinancialBalancesFragment_HIACurrentbalanceAmount_TextView.Text = "Data Not Available";
                }

                if (this.hiaObject.accountPeriods[0].employerContributionAmount != null && this.hiaObject.accountPeriods[0].employerContributionAmount.value != null)
                {
                    this.FinancialBalancesFragment_HIAContributionsAmount_TextView.Text = Format.AsCurrency(Convert.ToDecimal(this.hiaObject.accountPeriods[0].employerContributionAmount.value));
                }

            }
        }

        private void SetUpRRACard()
        {
            // Falls back to the label "RRA" when the account has no name.
            this.FinancialBalancesFragment_RRAccountName_TextView.Text = rraObject?.accountName != null ? rraObject.accountName : "RRA";
        }

        #region Setup Views

        /// <summary>
        /// Initializes the views in the user interface.
        /// </summary>
        private void setupUIReferences(View view){

            // FindViewById returns null for an id the inflated layout does not contain, so every
            // id here must exist in the FinancialAccountBalancesFragment layout.
            this.FinancialBalancesFragment_FsaHeader_TextView                   = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FSAHeader_TextView);
            this.FinancialBalancesFragment_HraHeader_TextView                                = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_HraHeader_TextView);
            this.fsaPreviousRow                         = view.FindViewById<LinearLayout>(Resource.Id.FinancialBalancesFragment_FsaPreviousRow_LinearLayout);
            this.fsaCurrentRow                          = view.FindViewById<LinearLayout>(Resource.Id.FinancialBalancesFragment_FsaCurrentRow_LinearLayout);
            this.FinancialBalancesFragment_FsaPreviousPlanYear_TextView            = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaPreviousPlanYear_TextView);
            this.FinancialBalancesFragment_FsaPreviousPlanAmount_TextView          = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaPreviousPlanAmount_TextView);
            this.FinancialBalancesFragment_FsaPreviousPlanDetail_ImageView          = view.FindViewById<Button>(Resource.Id.FinancialBalancesFragment_FsaPreviousPlanDetail_ImageView);
            this.FinancialBalancesFragment_FsaCurrentPlanYear_TextView             = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaCurrentPlanYear_TextView);
            this.FinancialBalancesFragment_FsaCurrentPlanAmount_TextView           = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaCurrentPlanAmount_TextView);
            this.FinancialBalancesFragment_FsaCurrentPlanDetail_ImageView           = view.FindViewById<Button>(Resource.Id.FinancialBalancesFragment_FsaCurrentPlanDetail_ImageView);




            
            this.hsaRecyclerView                        = view.FindViewById<RecyclerView>(Resource.Id.FinancialBalancesFragment_HSA_RecyclerView);
            this.hsaCard                                = view.FindViewById<CardView>(Resource.Id.FinancialBalancesFragment_HSACard_CardView);

            this.hraWageWorksCard                       = view.FindViewById<LinearLayout>(Resource.Id.FinancialBalancesFragment_WageWorksCard_LinearLayout);
            this.hiaCard                                = view.FindViewById<LinearLayout>(Resource.Id.FinancialBalancesFragment_HIACard_LinearLayout);

            this.FinancialBalancesFragment_WageWorksEffectiveDate_TextView       = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_WageWorksEffectiveDate_TextView);
            this.FinancialBalancesFragment_WageWorksEndDate_TextView             = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_WageWorksEndDate_TextView);
	        this.FinancialBalancesFragment_WageWorksRemainingBalance_TextView    = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_WageWorksRemainingBalance_TextView);
            this.FinancialBalancesFragment_WageWorksGooglePlayStore_TextView     = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_WageWorksGooglePlayStore_TextView);

	        this.FinancialBalancesFragment_HIACurrentbalanceAmount_TextView       = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_HIACurrentbalanceAmount_TextView);
	        this.FinancialBalancesFragment_HIAPendingClaimsAmount_TextView        = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_HIAPendingClaimsAmount_TextView);
	        this.FinancialBalancesFragment_HIAPaidClaimsAmount_TextView           = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_HIAPaidClaimsAmount_TextView);
	        this.FinancialBalancesFragment_HIAContributionsAmount_TextView        = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_HIAContributionsAmount_TextView);

            this.rraSeperator                                               = view.FindViewById<TextView>(Resource.Id.RRAHorizontalLine);
            this.hiaSeperator                                               = view.FindViewById<TextView>(Resource.Id.HIAHorizontalLine);

            this.fsaRecyclerView                        = view.FindViewById<RecyclerView>(Resource.Id.FinancialBalancesFragment_FSA_RecyclerView);
            this.hraRecyclerView                        = view.FindViewById<RecyclerView>(Resource.Id.FinancialBalancesFragment_HRA_RecyclerView);

            // The HTML underline tag makes the link text look like a hyperlink; the click handler
            // below does the navigation.
            var SvgAnchor = "<u>Wage Works app</u>";
            FinancialBalancesFragment_WageWorksGooglePlayStore_TextView.TextFormatted = Html.FromHtml(SvgAnchor);
            FinancialBalancesFragment_WageWorksGooglePlayStore_TextView.Click += (s, e) =>
            {
                // The target is read from a string resource at click time; ActionView lets Android
                // choose the app that handles that URI.
                var webUri = this.getWebUri();
                var clickLink = new Intent(Intent.ActionView, Android.Net.Uri.Parse(webUri));

                StartActivity(clickLink);
            };

            this.FinancialBalancesFragment_WageWorks_Icon = view.FindViewById<Button>(Resource.Id.FinancialBalancesFragment_WageWorks_Icon);

            this.rraCard = view.FindViewById<CardView>(Resource.Id.FinancialBalancesFragment_RRACard_CardView);
            this.FinancialBalancesFragment_RRAccountName_TextView = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_RRAccountName_TextView);
		}

        /// <summary>
        /// Parses the text with DateTime.Parse under the current culture and reformats it as
        /// two-digit month, day and year. Text that cannot be parsed throws FormatException, and
        /// the "/" in the pattern becomes the culture's date separator.
        /// </summary>
        public String DateConversion(String inputDate)
        {
            var date = DateTime.Parse(inputDate);
            var dateString = date.ToString("MM/dd/yy");
            return dateString;
        }
        #endregion
        /// <summary>
        /// GetString needs the fragment to be attached; here it is called only from the link click,
        /// which happens while the view is on screen.
        /// </summary>
        public string getWebUri()
        {
            string webURI = this.GetString(Resource.String.WageWorksGooglePlayStore);
            return webURI;
        }

    }
}
