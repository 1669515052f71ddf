/*
 * Lists shipping addresses as radio-button rows that share one selection, tracked as the index
 * selectedPosition. The adapter implements both click interfaces itself and hands itself to each
 * holder. A row tap reports its position back, so the adapter moves the selection and redraws
 * every row. The edit button stores the tapped address on the activity and switches to the
 * add/edit address fragment. Because the check state is derived only from selectedPosition during
 * binding, a new selection unchecks the old row on the next redraw.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class ShippingAddressesAdapter : RecyclerView.Adapter, OnAddressEditClick, OnAddressClick
    {
        private List<Address> data;
        private MedicationDrawerActivity activity;
        /// <summary>
        /// An index into data; a value outside the list range leaves every row unchecked.
        /// </summary>
        public int selectedPosition { get; set; }

        public ShippingAddressesAdapter(List<Address> addressList, MedicationDrawerActivity activity, int selectedPosition)
        {
            data = addressList;
            this.activity = activity;
            this.selectedPosition = selectedPosition;
        }

        public override int ItemCount
        {
            get
            {
                return data.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Address address = data[position];
            ShippingAddressViewHolder shippingAddressHolder = holder as ShippingAddressViewHolder;
            // The text starts with a line of spaces and a newline, so the address itself begins on
            // the second line of the button.
            shippingAddressHolder.shippingAddressRadioButton.Text = "              \n" + data[position].GetCompleteAddressWithLineBreak();
            // Both states are set explicitly because a recycled holder keeps the check state of
            // the row it last showed.
            if (position == selectedPosition)
            {
                shippingAddressHolder.shippingAddressRadioButton.Checked = true;
            }else{
                shippingAddressHolder.shippingAddressRadioButton.Checked = false;
            }
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                       Inflate(Resource.Layout.ShippingAddressesRowView, parent, false);

            ShippingAddressViewHolder vh = new ShippingAddressViewHolder(itemView);
            // The same adapter instance serves as both the row-click and edit-click listener.
            vh.setClickListener(this,this);
            return vh;
        }

        public class ShippingAddressViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public RadioButton shippingAddressRadioButton { get; private set; }
            public Button editAddressButton { get; private set; }
            private OnAddressClick addressRowClickListener;
            private OnAddressEditClick addressEditClickListener;

            public ShippingAddressViewHolder(View itemView) : base(itemView)
            {
                // The whole row is the click target, so a tap anywhere on it selects that address.
                itemView.SetOnClickListener(this);
                shippingAddressRadioButton = itemView.FindViewById<RadioButton>(Resource.Id.addressRadioButtonRowItem);
                editAddressButton = itemView.FindViewById<Button>(Resource.Id.edit_shippingaddress_button);
                editAddressButton.Click += EditAddressButton_Click;
            }

            public void setClickListener(OnAddressClick itemClickListener, OnAddressEditClick addressEditClickListener){
                this.addressRowClickListener = itemClickListener;
                this.addressEditClickListener = addressEditClickListener;
            }

            public void OnClick(View v)
            {
                // LayoutPosition is read at click time, so it reflects where the row currently
                // sits rather than where it was first bound.
                addressRowClickListener.onItemClick(this.LayoutPosition);
            }

            private void EditAddressButton_Click(object sender, System.EventArgs e)
            {
                addressEditClickListener.onItemEditClick(this.LayoutPosition);
            }
        }

        public void onItemEditClick(int position){
            // The address is placed on the activity before the fragment switch, which is how the
            // chosen row is passed on for editing.
            activity.editShippingAddress = data[position];
            activity.ReplaceFragment(new AddEditShippingAddressFragment());
        }

        public void onItemClick(int position)
        {
            // Redrawing every row is what unchecks the previously selected address, since only the
            // row at selectedPosition is bound as checked.
            selectedPosition = position;
            NotifyDataSetChanged();
        }
    }
}
