using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    // ListView adapter of the checkout's shipping-method dialog: one "name $amount" row per method
    public class ShippingmethodAdapter : BaseAdapter<ShippingMethod>
    {
        private Activity context;
        private List<ShippingMethod> shippingMethods;

        public ShippingmethodAdapter(Activity context, List<ShippingMethod> shippingMethods)
        {
            this.context = context;
            this.shippingMethods = shippingMethods ?? new List<ShippingMethod>();
        }

        public override ShippingMethod this[int position]
        {
            get { return shippingMethods[position]; }
        }

        public override int Count
        {
            get { return shippingMethods.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
            TextView textView = view.FindViewById<TextView>(Android.Resource.Id.Text1);
            textView.Text = shippingMethods[position].ToString();
            return view;
        }
    }
}
