using System;
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Model;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    // The flexible spending accounts of the balances screen (FinancialBalancesFragment), one card each headed with the
    // account's name, with the current and the previous plan year; a year's detail button opens the account's details for that year
    // (FinancialBalancesActivity.SetFSAData, year given as "<plan year>;previous|current"), as HRABalanceAdapter does for HRAs.
    public class FSABalanceAdapter : RecyclerView.Adapter
    {
        public Activity _activity;
        List<FinancialAccount> fsaList = new List<FinancialAccount>();

        public FSABalanceAdapter(List<FinancialAccount> fsaList, Activity activity)
        {
            this.fsaList = fsaList;
            _activity = activity;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var vh = new FSABalanceViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FinancialBalancesFragmentFsaDetail, parent, false));
            vh.PreviousDetail.Click += (sender, e) => ShowDetails(vh.Account, vh.PreviousYearText);
            vh.CurrentDetail.Click += (sender, e) => ShowDetails(vh.Account, vh.CurrentYearText);
            return vh;
        }

        public override int ItemCount
        {
            get { return fsaList.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            FSABalanceViewHolder vh = holder as FSABalanceViewHolder;
            FinancialAccount fsa = fsaList[position];
            vh.Account = fsa;
            vh.Header.Text = fsa.GetAccountTypeDisplayName();
            vh.PreviousYearText = SetUpYearRow(fsa, FSAData.Previous, "previous", vh.PreviousRow, vh.PreviousYear, vh.PreviousAmount);
            vh.CurrentYearText = SetUpYearRow(fsa, FSAData.Current, "current", vh.CurrentRow, vh.CurrentYear, vh.CurrentAmount);
        }

        // Fills one plan year's row; gives the year as the details screen takes it, or null when the account has no such year.
        string SetUpYearRow(FinancialAccount fsa, FSAData data, string yearName, LinearLayout row, TextView yearView, TextView amountView)
        {
            var period = fsa.accountPeriods != null && fsa.accountPeriods.Count > 0 ? fsa.GetAccountPeriod(data) : null;
            if (period?.periodEffectiveDateRange?.startDate == null)
            {
                row.Visibility = ViewStates.Gone;
                return null;
            }
            row.Visibility = ViewStates.Visible;
            string planYear = Convert.ToDateTime(period.periodEffectiveDateRange.startDate).Year + " Plan Year";
            yearView.Text = planYear;
            double available = period.availableBalanceAmount != null ? Format.FormatStringToDouble(period.availableBalanceAmount.value) : 0;
            amountView.Text = Format.AsCurrency(available);
            return planYear + ";" + yearName;
        }

        void ShowDetails(FinancialAccount fsa, string year)
        {
            if (fsa != null && year != null)
            {
                var intent = ((FinancialBalancesActivity)_activity).SetFSAData(fsa, year);
                _activity.StartActivity(intent);
            }
        }

        public class FSABalanceViewHolder : RecyclerView.ViewHolder
        {
            public FinancialAccount Account { get; set; }
            public string PreviousYearText { get; set; }
            public string CurrentYearText { get; set; }
            public TextView Header { get; private set; }
            public LinearLayout PreviousRow { get; private set; }
            public TextView PreviousYear { get; private set; }
            public TextView PreviousAmount { get; private set; }
            public Button PreviousDetail { get; private set; }
            public LinearLayout CurrentRow { get; private set; }
            public TextView CurrentYear { get; private set; }
            public TextView CurrentAmount { get; private set; }
            public Button CurrentDetail { get; private set; }

            public FSABalanceViewHolder(View view) : base(view)
            {
                Header = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FSAHeader_TextView);
                PreviousRow = view.FindViewById<LinearLayout>(Resource.Id.FinancialBalancesFragment_FsaPreviousRow_LinearLayout);
                PreviousYear = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaPreviousPlanYear_TextView);
                PreviousAmount = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaPreviousPlanAmount_TextView);
                PreviousDetail = view.FindViewById<Button>(Resource.Id.FinancialBalancesFragment_FsaPreviousPlanDetail_ImageView);
                CurrentRow = view.FindViewById<LinearLayout>(Resource.Id.FinancialBalancesFragment_FsaCurrentRow_LinearLayout);
                CurrentYear = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaCurrentPlanYear_TextView);
                CurrentAmount = view.FindViewById<TextView>(Resource.Id.FinancialBalancesFragment_FsaCurrentPlanAmount_TextView);
                CurrentDetail = view.FindViewById<Button>(Resource.Id.FinancialBalancesFragment_FsaCurrentPlanDetail_ImageView);
            }
        }
    }
}
