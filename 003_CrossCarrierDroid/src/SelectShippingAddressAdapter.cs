using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // ListView adapter of the checkout's shipping addresses: one radio row per address, the selected one checked
    public class SelectShippingAddressAdapter : BaseAdapter<Address>
    {
        private List<Address> data;
        private MedicationDrawerActivity activity;
        public int selectedPosition { get; set; }

        public SelectShippingAddressAdapter(List<Address> addressList, MedicationDrawerActivity activity)
        {
            data = addressList;
            this.activity = activity;
        }

        public override Address this[int position]
        {
            get { return data[position]; }
        }

        public override int Count
        {
            get { return data.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? activity.LayoutInflater.Inflate(Resource.Layout.ShippingAddressesRowView, parent, false);
            RadioButton radioButton = view.FindViewById<RadioButton>(Resource.Id.addressRadioButtonRowItem);
            radioButton.Text = data[position].GetCompleteAddressWithLineBreak();
            radioButton.Checked = position == selectedPosition;
            radioButton.Focusable = false;
            radioButton.Clickable = false;
            view.FindViewById<Button>(Resource.Id.edit_shippingaddress_button).Visibility = ViewStates.Gone;
            return view;
        }
    }
}
