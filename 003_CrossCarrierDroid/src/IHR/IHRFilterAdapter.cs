using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid.IHR
{
    /// <summary>
    /// The health-record filter list: one checkbox row per filter key; a tap flips its value.
    /// IHRFilterFragment reads the flipped values back from items when the filter is applied.
    /// </summary>
    public class IHRFilterAdapter : RecyclerView.Adapter
    {
        public List<KeyValuePair<string, bool>> items;

        public IHRFilterAdapter(List<KeyValuePair<string, bool>> items)
        {
            this.items = items;
        }

        public override int ItemCount => items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as IHRFilterItemViewHolder;
            viewHolder.itemName.Text = items[position].Key;
            viewHolder.checkbox.Checked = items[position].Value;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.claims_filter_item_view, parent, false);
            return new IHRFilterItemViewHolder(itemView, OnClick);
        }

        void OnClick(int position)
        {
            items[position] = new KeyValuePair<string, bool>(items[position].Key, !items[position].Value);
            NotifyItemChanged(position);
        }

        public class IHRFilterItemViewHolder : RecyclerView.ViewHolder
        {
            public TextView itemName { get; private set; }
            public CheckBox checkbox { get; private set; }
            public IHRFilterItemViewHolder(View itemView, System.Action<int> listener) : base(itemView)
            {
                itemName = itemView.FindViewById<TextView>(Resource.Id.itemName);
                checkbox = itemView.FindViewById<CheckBox>(Resource.Id.itemCheckboxView);
                itemView.Click += (sender, e) => listener(base.LayoutPosition);
            }
        }
    }
}
