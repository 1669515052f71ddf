using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    // One order or request of the medicine cabinet's order history: its number, date and status, its medications with
    // their amounts (RxOrderDetailListAdapter) and its total.
    public class RxOrderDetailFragment : Android.App.Fragment
    {
        readonly ReCreateRxOrderList order;

        public RxOrderDetailFragment()
        {
        }

        public RxOrderDetailFragment(ReCreateRxOrderList order)
        {
            this.order = order;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.RxOrderDetailFragmentLayout, container, false);
            var activity = (MedicationDrawerActivity)Activity;
            activity.SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_Detail"));
            if (order == null)
                return view;
            view.FindViewById<TextView>(Resource.Id.orderDetailNumber).Text = order.rxOrderItem != null
                ? Localization.SharedLocalization.GetString("MedicineCabinet_OrderNumber") + order.rxOrderItem.orderNumber
                : Localization.SharedLocalization.GetString("MedicineCabinet_RequestNumber") + order.rxRequestItem.requestNumber;
            view.FindViewById<TextView>(Resource.Id.orderDetailDate).Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderDate") + (order.rxOrderItem != null ? order.rxOrderItem.orderDate : order.rxRequestItem.requestDate);
            view.FindViewById<TextView>(Resource.Id.orderDetailStatus).Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderStatus")
                + (order.rxOrderItem != null ? order.rxOrderItem.orderStatusDescription : Localization.SharedLocalization.GetString("MedicineCabinet_RequestIsInProcess"));
            view.FindViewById<TextView>(Resource.Id.orderDetailTotal).Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderAmount") + (order.rxOrderItem != null ? order.rxOrderItem.totalAmount : order.rxRequestItem.totalAmount);
            var list = view.FindViewById<RecyclerView>(Resource.Id.orderDetailList);
            list.SetLayoutManager(new LinearLayoutManager(Activity));
            list.SetAdapter(new RxOrderDetailListAdapter(order.rxOrderItem != null ? order.rxOrderItem.orderItems ?? new System.Collections.Generic.List<Model.OrderItems>() : null,
                order.rxRequestItem?.requestItems ?? new System.Collections.Generic.List<Model.RequestItems>(), activity));
            return view;
        }
    }
}
