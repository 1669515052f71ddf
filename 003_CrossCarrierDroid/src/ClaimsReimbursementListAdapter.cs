/*
 * Adapts a list of reimbursements to a RecyclerView, one row each showing payment type, issue
 * date, reference number and amount. OnCreateViewHolder inflates a row and builds a
 * ReimbursementViewHolder. Clicking that row reports the holder's adapter position to OnClick,
 * which looks up the reimbursement and raises ItemClick. Callers may pass the list to the
 * constructor or replace ReimbursementList later; a null list counts as zero rows.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class ClaimsReimbursementListAdapter : RecyclerView.Adapter
    {
        public event EventHandler<Model.Claims.Reimbursement> ItemClick;

        public List<Model.Claims.Reimbursement> ReimbursementList { get; set; }

        private const string DATE_FORMAT = "d MMM yyyy";

        public ClaimsReimbursementListAdapter()
        {
            ReimbursementList = new List<Model.Claims.Reimbursement>();
        }

        public ClaimsReimbursementListAdapter(List<Model.Claims.Reimbursement> reimbursementList)
        {
            ReimbursementList = reimbursementList;
        }

        /// <summary>
        /// A null ReimbursementList gives 0 rows rather than an exception.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (ReimbursementList != null)
                {
                    return ReimbursementList.Count;
                }
                return 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_claims_reimbursement, parent, false);
            var paymentTypeTextView = itemView.FindViewById<TextView>(Resource.Id.paymentType);
            var dateTextView = itemView.FindViewById<TextView>(Resource.Id.date);
            var paymentRefNumTextView = itemView.FindViewById<TextView>(Resource.Id.paymentRefNum);
            var amountTextView = itemView.FindViewById<TextView>(Resource.Id.amount);
            // The lambda routes the position reported by the holder's click handler into OnClick.
            ReimbursementViewHolder viewHolder = new ReimbursementViewHolder(itemView, (int position) => OnClick(position))
            { PaymentTypeTextView = paymentTypeTextView, DateTextView = dateTextView, PaymentRefNumTextView = paymentRefNumTextView, AmountTextView = amountTextView };
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // position indexes ReimbursementList directly, so the list and the count the
            // RecyclerView last saw must agree.
            Model.Claims.Reimbursement reimbursement = ReimbursementList[position];
            ReimbursementViewHolder viewHolder = holder as ReimbursementViewHolder;
            viewHolder.PaymentTypeTextView.Text = reimbursement.PaymentType;
            // The issue date is reformatted with DATE_FORMAT. Unlike the detail fragment, the
            // currency here is shown untrimmed.
            DateTime date = Convert.ToDateTime(reimbursement.IssueDate);
            viewHolder.DateTextView.Text = date.ToString(DATE_FORMAT);
            viewHolder.PaymentRefNumTextView.Text = reimbursement.PaymentRefNum;
            viewHolder.AmountTextView.Text = reimbursement.PaidCurrency + " " + reimbursement.PaidAmount;
        }

        void OnClick(int position)
        {
            // Runs with the position read at click time; ItemClick is raised only if something has
            // subscribed.
            Model.Claims.Reimbursement reimbursement = ReimbursementList[position];
            ItemClick?.Invoke(this, reimbursement);
        }

        public class ReimbursementViewHolder : RecyclerView.ViewHolder
        {
            public TextView PaymentTypeTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView PaymentRefNumTextView { get; set; }
            public TextView AmountTextView { get; set; }

            public ReimbursementViewHolder(View v, Action<int> listener)
                : base(v)
            {
                PaymentTypeTextView = v.FindViewById<TextView>(Resource.Id.paymentType);
                DateTextView = v.FindViewById<TextView>(Resource.Id.date);
                PaymentRefNumTextView = v.FindViewById<TextView>(Resource.Id.paymentRefNum);
                AmountTextView = v.FindViewById<TextView>(Resource.Id.amount);


                // The whole row view is clickable. AdapterPosition is read when the click happens
                // rather than when the row is bound, so a recycled holder reports the row it
                // currently shows.
                v.Click += (sender, e) =>
                {
                    listener(base.AdapterPosition);
                };

            }
        }
    }
}
