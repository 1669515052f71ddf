using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Treatments and conditions of the cost estimator, in sections by first letter; filter() narrows
    /// the full list to the treatments whose text holds the search text.
    /// </summary>
    public class ECC_TreatmentsAndConditionsSectionedRecyclerViewAdapter : SectionedRecyclerViewAdapter<string, Treatments>
    {
        List<Treatments> allTreatments;

        public ECC_TreatmentsAndConditionsSectionedRecyclerViewAdapter(Dictionary<string, List<Treatments>> inTemp, List<Treatments> inAllTreatments) : base(inTemp)
        {
            allTreatments = inAllTreatments ?? new List<Treatments>();
        }

        public List<Treatments> filter(string searchText)
        {
            var result = new List<Treatments>();
            foreach (var treatment in allTreatments)
            {
                if (treatment.messageText != null && treatment.messageText.IndexOf(searchText, System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result.Add(treatment);
                }
            }
            return result;
        }

        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ecc_treatments_header_item, parent, false);
            return new TreatmentsViewHolder(itemView, Resource.Id.ecc_treatments_header_text_view);
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder parent, string item, int numItemsInSection)
        {
            var viewHolder = parent as TreatmentsViewHolder;
            viewHolder.textView.Text = item;
            viewHolder.textView.SetTextColor(BrandManager.GetPrimaryColor());
        }

        public override RecyclerView.ViewHolder OnCreateCellViewHolder(ViewGroup parent)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ecc_treatments_cell_item, parent, false);
            return new TreatmentsViewHolder(itemView, Resource.Id.ecc_treatments_cell_text_view);
        }

        public override void OnBindCellViewHolder(RecyclerView.ViewHolder parent, Treatments item)
        {
            var viewHolder = parent as TreatmentsViewHolder;
            viewHolder.textView.Text = item.messageText;
        }

        public class TreatmentsViewHolder : RecyclerView.ViewHolder
        {
            public TextView textView { get; private set; }

            public TreatmentsViewHolder(View itemView, int textViewId) : base(itemView)
            {
                textView = itemView.FindViewById<TextView>(textViewId);
            }
        }
    }
}
