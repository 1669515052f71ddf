/*
 * Displays a flat list of claim filter entries in a RecyclerView, where each entry's IsHeader flag
 * decides whether it is drawn as a heading or as a checkable row. GetItemViewType maps that flag
 * to TYPE_HEADER or TYPE_ITEM, OnCreateViewHolder inflates the matching layout and holder, and
 * OnBindViewHolder copies the entry's name and selection state into it. Only row holders get a
 * click listener, which reports the tapped position through ItemClick; the adapter never changes
 * IsSelected itself, so the subscriber has to update the list and trigger a rebind.
 */
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Droid.Claims;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{

    public class ClaimsFilterAdapter : RecyclerView.Adapter
    {
        const int TYPE_HEADER = 0;
        const int TYPE_ITEM = 1;
        public event EventHandler<int> ItemClick;
        /// <summary>
        /// Held by reference, so changes the owner makes to this list show up after a notify call.
        /// </summary>
        private List<ClaimFilterItem> list;

        public ClaimsFilterAdapter(List<ClaimFilterItem> list)
        {
            this.list = list;
        }

        public override int ItemCount => list.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = list[position];
            // The holder type, picked by GetItemViewType for this same position, decides which
            // branch runs.
            if (holder is ClaimsFilterHeaderViewHolder)
            {
                var header = holder as ClaimsFilterHeaderViewHolder;
                header.itemName.Text = item.Name;
                // Appending the localized heading word lets screen readers announce the label as a
                // heading, e.g. "Status" followed by a space and that word.
                header.itemName.ContentDescription = item.Name + " " + Localization.SharedLocalization.GetString("Common_Heading");
                header.itemName.SetTextColor(BrandManager.GetPrimaryColor());
            }
            else
            {
                var viewHolder = holder as ClaimsFilterItemViewHolder;
                viewHolder.itemName.Text = item.Name;
                viewHolder.checkbox.Checked = item.IsSelected;


                // ButtonTintList exists only from API 21, so older devices keep the default
                // checkbox color.
                if ((int)Build.VERSION.SdkInt >= 21)
                {
                    SetCheckBoxColor(viewHolder.checkbox, (int)BrandManager.GetPrimaryAccentColor(), (int)BrandManager.GetPrimaryAccentColor());
                }

            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == TYPE_HEADER)
            {
                View itemView = LayoutInflater.From(parent.Context).
            Inflate(Resource.Layout.claims_filter_header_item_view, parent, false);

                ClaimsFilterHeaderViewHolder vh = new ClaimsFilterHeaderViewHolder(itemView);

                return vh;
            }
            else
            {
                View itemView = LayoutInflater.From(parent.Context).
           Inflate(Resource.Layout.claims_filter_item_view, parent, false);
                // Headers are built without a listener, so tapping a header never raises
                // ItemClick.
                ClaimsFilterItemViewHolder vh = new ClaimsFilterItemViewHolder(itemView, OnClick);

                return vh;
            }
        }
		void OnClick(int position)
        {

            ItemClick?.Invoke(this, position);


        }
        public void SetCheckBoxColor(CheckBox checkBox, int uncheckedColor, int checkedColor)
        {
            // States are matched in order: the first entry applies when StateChecked is absent
            // (the negated attribute), the second when it is present. This adapter passes the same
            // accent color for both.
            ColorStateList stateList = new ColorStateList(new int[][]{
            new int[]{ -Android.Resource.Attribute.StateChecked},
            new int[]{ Android.Resource.Attribute.StateChecked}
            }, new int[] { uncheckedColor, checkedColor });
            checkBox.ButtonTintList = stateList;


        }
        public override int GetItemViewType(int position)
        {
            return IsHeaderView(position) ? TYPE_HEADER : TYPE_ITEM;
        }
        private bool IsHeaderView(int position)
        {
            // Position must be within the list; an out-of-range index throws.
            return list[position].IsHeader ? true : false;
        }

        public override long GetItemId(int position)
        {
            // The position doubles as the id, so ids shift whenever entries are inserted or
            // removed.
            return position;
        }



        public class ClaimsFilterItemViewHolder : RecyclerView.ViewHolder
        {
            public TextView itemName { get; private set; }
            public CheckBox checkbox { get; private set; }
            public ClaimsFilterItemViewHolder(View itemView, Action<int> listener) : base(itemView)
            {
                // Locate and cache view references:
                itemName = itemView.FindViewById<TextView>(Resource.Id.itemName);
                checkbox = itemView.FindViewById<CheckBox>(Resource.Id.itemCheckboxView);

                // LayoutPosition is read at tap time, so the reported index matches the row's
                // current place even after the list scrolls or rebinds.
                itemView.Click += (sender, e) => listener(base.LayoutPosition);

                // Gives the row's accessibility action the localized toggle label.
                ViewCompat.SetAccessibilityDelegate(base.ItemView, new CustomAccessibilityActionText(Localization.SharedLocalization.GetString("Common_Toggle")));
            }
        }

        public class ClaimsFilterHeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView itemName { get; private set; }
            public ClaimsFilterHeaderViewHolder(View itemView) : base(itemView)
            {
                // Locate and cache view references:
                itemName = itemView.FindViewById<TextView>(Resource.Id.itemName);
            }
        }
    }
}
