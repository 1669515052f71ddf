/*
 * Lists the line items of a single prescription order or refill request, each with a drug name and
 * a price. The row count and the bound values come from the order list when it has entries and
 * from the request list otherwise. Prices above zero are shown as currency, and zero or negative
 * prices show a localized "not available" text. The divider view is hidden on the first row only.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Xamarin.Controls;

namespace CrossCarrier.Droid
{
    [Activity(Label = "RxOrderDetailListAdapter")]
    public class RxOrderDetailListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Either list may be null, but ItemCount needs at least one of them to be set.
        /// </summary>
        public List<OrderItems> medcinOrderDetailList;
        public List<RequestItems> medcinRequestDetailList;
        private string memberName;
        private MedicationDrawerActivity activity;

        public RxOrderDetailListAdapter(List<OrderItems> orderItems, List<RequestItems> requestItems, MedicationDrawerActivity activity)
        {
            this.activity = activity;
            medcinOrderDetailList = orderItems;
            medcinRequestDetailList = requestItems;
        }

        public override int ItemCount
        {
            get
            {
                // A non-null order list decides the count even when empty, so an empty order list
                // with a populated request list shows zero rows.
                if (medcinOrderDetailList != null)
                    return medcinOrderDetailList.Count;
                else
                    return medcinRequestDetailList.Count;
            }
        }

        public class SelectedRxOrderDetail
        {
            private int position;
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ClaimViewHolder vh = holder as ClaimViewHolder;
            // Set explicitly in both branches because holders are recycled; a holder that was
            // first would otherwise keep its divider hidden at a later position.
            if (position == 0)
            {
                vh.ItemDivider.Visibility = ViewStates.Gone;
            }
            else
            {
                vh.ItemDivider.Visibility = ViewStates.Visible;
            }
            if (medcinOrderDetailList != null && medcinOrderDetailList.Count > 0)
            {
                if (medcinOrderDetailList[position].productLabelName != null)
                {
                    vh.medicineNameValue.Text =  medcinOrderDetailList[position].productLabelName.ToString();
                }
                if (medcinOrderDetailList[position].amount > 0)
                {
                    // The amount goes through Convert.ToDecimal so Format.AsCurrency receives a
                    // decimal.
                    vh.medicineAmountValue.Text =   Format.AsCurrency(Convert.ToDecimal(medcinOrderDetailList[position].amount)).ToString();
                }
                else
                {
                    vh.medicineAmountValue.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                }
            }
            // When both lists have entries, the request values are written second and replace the
            // order values; the position must then also be valid in the request list.
            if (medcinRequestDetailList != null && medcinRequestDetailList.Count > 0)
            {

                if (medcinRequestDetailList[position].drugDescription != null)
                {
                    vh.medicineNameValue.Text =  medcinRequestDetailList[position].drugDescription.ToString();
                }
                if (medcinRequestDetailList[position].amount > 0)
                {
                    vh.medicineAmountValue.Text =   Format.AsCurrency(Convert.ToDecimal(medcinRequestDetailList[position].amount)).ToString();
                }
                else
                {
                    vh.medicineAmountValue.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                }

            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView =
           LayoutInflater.From(parent.Context).
           Inflate(Resource.Layout.OrderDetailItemView, parent, false);

            // The holder gets the activity and both list references, but binding reads the
            // adapter's own lists.
            ClaimViewHolder vh = new ClaimViewHolder(itemView);
            vh.prescActivity = activity;

            if (vh.medcinOrderDetailList == null)
            {
                vh.medcinOrderDetailList = medcinOrderDetailList;
            }
            if (vh.medcinRequestDetailList == null)
            {
                vh.medcinRequestDetailList = medcinRequestDetailList;
            }
            return vh;
        }

        public class ClaimViewHolder : RecyclerView.ViewHolder
        {
            public TextView medicineNameValue { get; private set; }
            public TextView medicineAmountValue { get; private set; }
            public MedicationDrawerActivity prescActivity { get; set; }
            public List<OrderItems> medcinOrderDetailList { get; set; }
            public List<RequestItems> medcinRequestDetailList { get; set; }
            public TextView ItemDivider { get; set; }
            public ClaimViewHolder(View itemView) : base(itemView)
            {
                medicineNameValue = itemView.FindViewById<TextView>(Resource.Id.medNameValue);
                ItemDivider = itemView.FindViewById<TextView>(Resource.Id.itemDivider);
                medicineAmountValue = itemView.FindViewById<TextView>(Resource.Id.medAmountValue);
            }
        }
    }
}
