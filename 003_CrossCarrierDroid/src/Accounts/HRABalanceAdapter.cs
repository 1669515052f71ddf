/*
 * Binds a list of FinancialAccount entries to RecyclerView cards, one card per entry, each showing
 * three currency amounts from the period returned by GetAccountPeriod, plus an underlined link.
 * OnCreateViewHolder inflates the card layout and caches its TextViews in HRABalanceViewHolder.
 * OnBindViewHolder looks up the entry by position and passes both to SetUpHRACard. Tapping the
 * link starts FinancialAccountTypeWebViewActivity from the hosting activity, with the extra "type"
 * set to "HRA". SetHRADetail and ShowDetailsScreen instead require the host to be a
 * FinancialBalancesActivity and start whatever intent its SetHRAData returns.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Com.Adobe.Mobile;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Utilities ;
using Android.Support.V7.App;

namespace CrossCarrier.Droid.Accounts
{
    public class HRABalanceAdapter : RecyclerView.Adapter
    {

        /// <summary>
        /// Hosting activity; every follow-up screen is started from it.
        /// </summary>
        public Activity _activity;
        /// <summary>
        /// The constructor replaces this initial empty list with the caller's list instance rather
        /// than a copy, and ItemCount reads that instance's Count.
        /// </summary>
        List<FinancialAccount> hraList = new List<FinancialAccount>();
        public HRABalanceAdapter(List<FinancialAccount> hraList, Activity activity)
        {
            this.hraList = hraList;
            _activity = activity;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView attaches each row itself; parent is
            // passed only so the XML root's layout params are resolved against it.
            return new HRABalanceViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FinancialBalancesFragmentHraDetail, parent, false));
        }

        public override int ItemCount
        {
            get { return hraList.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The as-cast gives null for any other holder type; OnCreateViewHolder only ever
            // creates HRABalanceViewHolder instances.
            HRABalanceViewHolder vh = holder as HRABalanceViewHolder;
            FinancialAccount hra = hraList[position];
            SetUpHRACard(vh, hra);
        }
 
        void SetHRADetail(String year, FinancialAccount hraObject)
        {
            // This cast throws InvalidCastException unless the adapter was built with a
            // FinancialBalancesActivity.
            var intent = ((FinancialBalancesActivity)_activity).SetHRAData(hraObject, year);
            ShowDetailsScreen(intent);
        }
        void SetWebViewActivity()
        {
            Intent intent = new Intent(_activity, typeof(FinancialAccountTypeWebViewActivity));
            intent.PutExtra("type", "HRA");
            _activity.StartActivity(intent);
        }
        void ShowDetailsScreen(Intent intent)
        {
            _activity.StartActivity(intent);
        }

        void SetUpHRACard(HRABalanceViewHolder vh,FinancialAccount hraObject)
        {
            // When the account is null or has no periods, the three amount views keep whatever
            // text they already hold, but the link below is still set up.
            if (hraObject != null && hraObject.accountPeriods.Count > 0)
            {
                FinancialAccount.FinancialAccountPeriodType accntPeriod = hraObject.GetAccountPeriod(FSAData.YearToDateContributionAmount);
                // Each missing amount object is shown as zero: a null yearToDateContributionAmount
                // gives Format.AsCurrency(0). Otherwise its string value is parsed to a double
                // first.
                double beginningAmount = accntPeriod.yearToDateContributionAmount != null ? Format.FormatStringToDouble(accntPeriod.yearToDateContributionAmount.value) : 0;
                vh.FinancialBalancesFragment_HraBeginingAmount_TextView.Text = Format.AsCurrency(beginningAmount);
                double paidClaimsAmount = accntPeriod.paidClaimsAmount != null ? Format.FormatStringToDouble(accntPeriod.paidClaimsAmount.value) : 0;
                vh.FinancialBalancesFragment_HraPaidToDate_TextView.Text = Format.AsCurrency(paidClaimsAmount);
                double amountRemaining = accntPeriod.availableBalanceAmount != null ? Format.FormatStringToDouble(accntPeriod.availableBalanceAmount.value) : 0;
                vh.FinancialBalancesFragment_HraRemaingAmount_TextView.Text = Format.AsCurrency(amountRemaining);

            }

            vh.FinancialBalancesFragment_Hra_webview.TextFormatted = Html.FromHtml("<u>How to Use My HRA</u>");
            vh.FinancialBalancesFragment_Hra_webview.Clickable = true;
            // Removing before adding leaves exactly one subscription when a recycled holder is
            // rebound. Without it, each bind would add another handler, and one tap would start
            // the web view activity several times.
            vh.FinancialBalancesFragment_Hra_webview.Click -= OnHraWebViewClick;
            vh.FinancialBalancesFragment_Hra_webview.Click += OnHraWebViewClick;

        }
        void OnHraWebViewClick(object sender, EventArgs e)
        {
            SetWebViewActivity();
        }
        /// <summary>
        /// Looks up the four TextViews once per inflated card, so later binds skip FindViewById. A
        /// cast throws if an id resolves to a view that is not a TextView.
        /// </summary>
        public class HRABalanceViewHolder : RecyclerView.ViewHolder
        {
            public TextView FinancialBalancesFragment_HraBeginingAmount_TextView { get; private set; }
            public TextView FinancialBalancesFragment_HraPaidToDate_TextView { get; private set; }
            public TextView FinancialBalancesFragment_HraRemaingAmount_TextView { get; private set; }
            public TextView FinancialBalancesFragment_Hra_webview { get; private set; }

            public HRABalanceViewHolder(View view) : base(view)
            {
                FinancialBalancesFragment_HraBeginingAmount_TextView = (TextView)view.FindViewById(Resource.Id.FinancialBalancesFragment_HraBeginingAmount_TextView);
                FinancialBalancesFragment_HraPaidToDate_TextView = (TextView)view.FindViewById(Resource.Id.FinancialBalancesFragment_HraPaidToDate_TextView);
                FinancialBalancesFragment_HraRemaingAmount_TextView = (TextView)view.FindViewById(Resource.Id.FinancialBalancesFragment_HraRemaingAmount_TextView);
                FinancialBalancesFragment_Hra_webview = (TextView)view.FindViewById(Resource.Id.FinancialBalancesFragment_Hra_webview);
            }
        }


    }
}
