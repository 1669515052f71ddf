/*
 * Adapts the claims paid by one reimbursement to a RecyclerView and adds one footer row showing
 * the reimbursement's total. ItemCount is the claim count plus one. GetItemViewType and
 * OnBindViewHolder both treat the last position as the footer, and every earlier position indexes
 * ReimbursedClaims directly. Each claim row shows a localized header, a "go to claim detail" link
 * in the brand link color, the paid amount, the formatted date of service and the claim id. Only
 * that link raises ItemClick with the claim at its position. ReimbursedClaims and Reimbursement
 * both need to be set before binding, since the footer takes its total from Reimbursement.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class ClaimsReimbursementSummaryAdapter : RecyclerView.Adapter
    {
        public event EventHandler<Model.Claims.ReimbursedClaim> ItemClick;

        /// <summary>
        /// Null makes ItemCount 0, so not even the footer row appears.
        /// </summary>
        public List<Model.Claims.ReimbursedClaim> ReimbursedClaims { get; set; }

        /// <summary>
        /// Read only by the footer row, which shows its PaidCurrency and PaidAmount as the total.
        /// </summary>
        public Model.Claims.Reimbursement Reimbursement { get; set; }

        private const string DATE_FORMAT = "d MMM yyyy";

        public ClaimsReimbursementSummaryAdapter()
        {
            ReimbursedClaims = new List<Model.Claims.ReimbursedClaim>();
        }
        /// <summary>
        /// With 3 claims ItemCount is 4, so positions 0 to 2 are Normal and position 3 is Footer.
        /// With an empty list, ItemCount is 1 and position 0 is the footer.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position == ItemCount - 1)
            {
                return VIEW_TYPES.Footer;
            }
            else
            {
                return VIEW_TYPES.Normal;
            }
        }

        public ClaimsReimbursementSummaryAdapter(List<Model.Claims.ReimbursedClaim> reimbursementList)
        {
            ReimbursedClaims = reimbursementList;
        }

        public override int ItemCount
        {
            get
            {
                if (ReimbursedClaims != null)
                {
                    // The extra row is the footer, so the claim rows occupy positions 0 to
                    // Count-1.
                    return ReimbursedClaims.Count + 1;
                }
                return 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder viewHolder;
            // The view type chosen in GetItemViewType decides which layout and holder type are
            // built here.
            if (viewType == VIEW_TYPES.Footer)
            {
                View footerItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_claims_reimbursement_atop_detail, parent, false);
                var totalLabelTextView = footerItemView.FindViewById<TextView>(Resource.Id.totalLabel);
                var totaltValueTextView = footerItemView.FindViewById<TextView>(Resource.Id.totalValue);

                // FooterViewHolder does not attach the listener it receives, so the footer row
                // never raises ItemClick.
                viewHolder = new FooterViewHolder(footerItemView, (int position) => OnClick(position))
                { TotalLabelTextView = totalLabelTextView, TotalValueTextView = totaltValueTextView };
            }
            else
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_claims_reimbursement_detail, parent, false);
                var headerTextView = itemView.FindViewById<TextView>(Resource.Id.headerText);
                var goToDetailTextView = itemView.FindViewById<TextView>(Resource.Id.goToDetail);
                var paidAmountValueTextView = itemView.FindViewById<TextView>(Resource.Id.paidAmountValue);
                var dateOfServiceValueTextView = itemView.FindViewById<TextView>(Resource.Id.dateOfServiceValue);
                var claimIdValueTextView = itemView.FindViewById<TextView>(Resource.Id.claimIdValue);
                var paidAmountLabelTextView = itemView.FindViewById<TextView>(Resource.Id.paidAmountLabel);
                var dateOfServiceLabelTextView = itemView.FindViewById<TextView>(Resource.Id.dateOfServiceLabel);
                var claimIdLabelTextView = itemView.FindViewById<TextView>(Resource.Id.claimIdLabel);

                viewHolder = new ReimbursedClaimsViewHolder(itemView, (int position) => OnClick(position))
                { HeaderTextView = headerTextView, GoToDetailTextView = goToDetailTextView, PaidAmountValueTextView = paidAmountValueTextView, DateOfServiceValueTextView = dateOfServiceValueTextView, ClaimIdValueTextView = claimIdValueTextView, PaidAmountLabelTextView = paidAmountLabelTextView, DateOfServiceLabelTextView = dateOfServiceLabelTextView, ClaimIdLabelTextView = claimIdLabelTextView };
            }

            return viewHolder;
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            // Uses the same last-position test as GetItemViewType, so the holder is a
            // FooterViewHolder here and a ReimbursedClaimsViewHolder in the other branch.
            if (position == ItemCount - 1)
            {
                FooterViewHolder viewHolder = holder as FooterViewHolder;
                viewHolder.TotalLabelTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_Reimbursement_DetailTotal");
                viewHolder.TotalValueTextView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                // The total comes from the reimbursement itself, not from adding up the claim
                // amounts.
                viewHolder.TotalValueTextView.Text = Reimbursement.PaidCurrency + " " + Reimbursement.PaidAmount;
            }
            else
            {
                // Reached only when position is below ItemCount-1, that is below
                // ReimbursedClaims.Count, so the index is in range.
                Model.Claims.ReimbursedClaim claim = ReimbursedClaims[position];
                ReimbursedClaimsViewHolder viewHolder = holder as ReimbursedClaimsViewHolder;
                viewHolder.HeaderTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailClaimSummary");
                viewHolder.HeaderTextView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                viewHolder.GoToDetailTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailGoToClaimDetail");
                viewHolder.GoToDetailTextView.SetTextColor(BrandManager.GetLinkColor());
                viewHolder.PaidAmountValueTextView.Text = claim.PaidCurrency + " " + claim.PaidAmount;

                // FromDateOfService goes through Convert.ToDateTime and is shown with DATE_FORMAT,
                // as the issue dates are elsewhere.
                DateTime fromDate = Convert.ToDateTime(claim.FromDateOfService);
                viewHolder.DateOfServiceValueTextView.Text = fromDate.ToString(DATE_FORMAT);
                viewHolder.ClaimIdValueTextView.Text = claim.ZalrozoClaimId;
                viewHolder.PaidAmountLabelTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementPaidAmount");
                viewHolder.DateOfServiceLabelTextView.Text= Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailDateOfService");
                viewHolder.ClaimIdLabelTextView.Text= Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailUHCGClaimID");
            }

        }

        /// <summary>
        /// Called only from the claim rows' link, so position points at a claim and never at the
        /// footer.
        /// </summary>
        void OnClick(int position)
        {
            Model.Claims.ReimbursedClaim claim = ReimbursedClaims[position];
            ItemClick?.Invoke(this, claim);
        }

        /// <summary>
        /// View-type ids returned by GetItemViewType and tested in OnCreateViewHolder; the two
        /// values only need to differ.
        /// </summary>
        class VIEW_TYPES
        {
            public static int Normal = 1;
            public static int Footer = 2;
        }

        public class ReimbursedClaimsViewHolder : RecyclerView.ViewHolder
        {
            public TextView HeaderTextView { get; set; }
            public TextView GoToDetailTextView { get; set; }
            public TextView PaidAmountValueTextView { get; set; }
            public TextView DateOfServiceValueTextView { get; set; }
            public TextView ClaimIdValueTextView { get; set; }
            public TextView PaidAmountLabelTextView { get; set; }
            public TextView DateOfServiceLabelTextView { get; set; }
            public TextView ClaimIdLabelTextView { get; set; }

            public ReimbursedClaimsViewHolder(View v, Action<int> listener)
                : base(v)
            {
                HeaderTextView = v.FindViewById<TextView>(Resource.Id.headerText);
                GoToDetailTextView = v.FindViewById<TextView>(Resource.Id.goToDetail);
                PaidAmountValueTextView = v.FindViewById<TextView>(Resource.Id.paidAmountValue);
                DateOfServiceValueTextView = v.FindViewById<TextView>(Resource.Id.dateOfServiceValue);
                ClaimIdValueTextView = v.FindViewById<TextView>(Resource.Id.claimIdValue);
                PaidAmountLabelTextView = v.FindViewById<TextView>(Resource.Id.paidAmountLabel);
                DateOfServiceLabelTextView = v.FindViewById<TextView>(Resource.Id.dateOfServiceLabel);
                ClaimIdLabelTextView = v.FindViewById<TextView>(Resource.Id.claimIdLabel);

                // Only the go-to-detail text is clickable, not the whole row. AdapterPosition is
                // read at click time.
                GoToDetailTextView.Click += (sender, e) =>
                {
                    listener(base.AdapterPosition);
                };
            }
        }

        /// <summary>
        /// Holds the footer's total label and value views.
        /// </summary>
        public class FooterViewHolder : RecyclerView.ViewHolder
        {
            public TextView TotalLabelTextView { get; set; }
            public TextView TotalValueTextView { get; set; }
            public FooterViewHolder(View v, Action<int> listener)
                : base(v)
            {
                TotalLabelTextView = v.FindViewById<TextView>(Resource.Id.totalLabel);
                TotalValueTextView = v.FindViewById<TextView>(Resource.Id.totalValue);
            }
        }

    }
}
