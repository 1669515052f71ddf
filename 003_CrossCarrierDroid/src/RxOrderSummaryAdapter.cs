/*
 * Shows a list of prescriptions in the order-list row layout, writing the prescription name into
 * the view that the layout uses for the order date and the drug strength into the status view.
 * Rows carry no click handling here, and the status icon is looked up but not set. The constructor
 * resets a static selectedItems list that belongs to this class and is separate from the one in
 * the prescription summary adapter. updateClaimList swaps in a new list and redraws every row.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;
using Xamarin.Controls;

namespace CrossCarrier.Droid
{
    [Activity(Label = "RxOrderSummaryAdapter")]
    public class RxOrderSummaryAdapter : RecyclerView.Adapter
    {
        private List<PrescriptionList> prescList;
        private string memberName;
        private MedicationDrawerActivity activity;
        /// <summary>
        /// Static and shared by every instance of this adapter; each construction replaces it with
        /// an empty list.
        /// </summary>
        public static List<PrescriptionList> selectedItems
        {
            get;
            set;
        }

        public RxOrderSummaryAdapter(List<PrescriptionList> prescriptions, MedicationDrawerActivity activity)
        {
            this.activity = activity;
            prescList = prescriptions;
            selectedItems = new List<PrescriptionList>();
        }

        public override int ItemCount
        {
            get
            {
                return prescList.Count;
            }
        }

        public class SelectedPrescription
        {
            private int position;
        }

        public void updateClaimList(List<PrescriptionList> claimList)
        {
            prescList = claimList;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            PrescriptionList presc = prescList[position];
            ClaimViewHolder vh = holder as ClaimViewHolder;
            // Name and strength are set only when non-null; a null leaves the view's current text
            // in place.
            if (presc.prescriptionName != null)
                vh.medicineNameValue.Text =   presc.prescriptionName.ToString();

            if (presc.drugStrength != null)
                vh.orderstatus.Text = presc.drugStrength.ToString();

            // The position is stored under the name view's own id as the tag key.
            vh.medicineNameValue.SetTag(vh.medicineNameValue.Id, position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView =
           LayoutInflater.From(parent.Context).
           Inflate(Resource.Layout.OrderListItemView, parent, false);

            ClaimViewHolder vh = new ClaimViewHolder(itemView);
            vh.prescActivity = activity;

            if (vh.prescList == null)
            {
                vh.prescList = prescList;
            }
            return vh;
        }

        public class ClaimViewHolder : RecyclerView.ViewHolder
        {
            public TextView medicineNameValue { get; private set; }
            public TextView orderstatus { get; private set; }
            public ImageView orderStatusIcon { get; private set; }
            public MedicationDrawerActivity prescActivity { get; set; }
            public List<PrescriptionList> prescList { get; set; }

            public LinearLayout lnrLayout { get; private set; }

            public ClaimViewHolder(View itemView) : base(itemView)
            {
                // OrderListItemView has no name field, so the name goes into the orderedDate text
                // view.
                medicineNameValue = itemView.FindViewById<TextView>(Resource.Id.orderedDate);
                orderstatus = itemView.FindViewById<TextView>(Resource.Id.orderStatus);
                orderStatusIcon = itemView.FindViewById<ImageView>(Resource.Id.status_img);
            }
        }
    }
}
