using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    // First screen of MedicationDrawerActivity: the member's prescriptions (MedicationListAdapter), each with its
    // refill / renew / enroll button, and the checkout button for the ones put in the cart. A balance due from earlier
    // orders is asked for first (PreviousBalanceDialogFragment). Below them the member's orders and requests
    // (RxMedicineOrdersListAdapter), each opening its detail; the pill identifier where the PillId feature is on.
    public class MedicineCabinetFragment : Android.App.Fragment
    {
        public static Button checkoutButton;

        MedicationDrawerActivity activity;
        RecyclerView medicationRecyclerView;
        TextView noMedicationData;
        ProgressBar loadingBar;
        ListView ordersListView;
        IMedicineCabinetService medicineCabinetSvc;
        CancellationTokenSource CTS;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            medicineCabinetSvc = App.Resolve<IMedicineCabinetService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.MedicineCabinetFragmentLayout, container, false);
            activity = (MedicationDrawerActivity)Activity;

            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);
            noMedicationData = view.FindViewById<TextView>(Resource.Id.noMedicationData);
            noMedicationData.Text = Localization.SharedLocalization.GetString("Common_NoDataAvailable");
            medicationRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.drawer_list);
            medicationRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            checkoutButton = view.FindViewById<Button>(Resource.Id.checkoutButton);
            checkoutButton.Click += CheckoutButton_Click;
            UpdateCheckoutButton();
            var pillIdentifierButton = view.FindViewById<Button>(Resource.Id.pillIdentifierButton);
            pillIdentifierButton.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PillIdentifier");
            pillIdentifierButton.Visibility = Configuration.SharedConfiguration.IsPillIdOn() ? ViewStates.Visible : ViewStates.Gone;
            pillIdentifierButton.Click += (sender, e) => StartActivity(new Intent(Activity, typeof(PillIdentifierActivity)));
            ordersListView = view.FindViewById<ListView>(Resource.Id.rxOrdersListView);
            ordersListView.ItemClick += OrdersListView_ItemClick;
            return view;
        }

        public override async void OnStart()
        {
            base.OnStart();
            activity.SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_Title"));
            CTS = new CancellationTokenSource();
            loadingBar.Visibility = ViewStates.Visible;

            var balanceResponse = await medicineCabinetSvc.GetBalanceDue(CTS.Token);
            if (balanceResponse != null && balanceResponse.Status == ServiceResponseStatus.Success && balanceResponse.Data != null)
            {
                DataHolder.DataHolder.Instance.dueBalanceMedCab = balanceResponse.Data;
                DataHolder.DataHolder.Instance.dueBalance = balanceResponse.Data.balanceDue ?? "0";
                DataHolder.DataHolder.Instance.paymentId = balanceResponse.Data.paymentId;
            }
            else if (DataHolder.DataHolder.Instance.dueBalance == null)
            {
                DataHolder.DataHolder.Instance.dueBalance = "0";
            }

            var response = await medicineCabinetSvc.GetPrescriptions(CTS.Token);
            if (CTS.IsCancellationRequested)
                return;
            loadingBar.Visibility = ViewStates.Gone;

            List<PrescriptionList> medicationList = new List<PrescriptionList>();
            if (response != null && response.Status == ServiceResponseStatus.Success && response.Data?.prescriptions != null)
            {
                response.Data.SortPrescriptionsByNameAndSortCode();
                medicationList = response.Data.prescriptions;
                var cart = MedicationDrawerActivity.selectedItems;   // the adapter finds cart items by identity: the reloaded ones
                for (int i = 0; cart != null && i < cart.Count; i++)
                    cart[i] = medicationList.FirstOrDefault(p => p.prescriptionNumber == cart[i].prescriptionNumber) ?? cart[i];
            }

            medicationRecyclerView.SetAdapter(new MedicationListAdapter(Activity, Activity, medicationList, this));
            medicationRecyclerView.Visibility = medicationList.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            noMedicationData.Visibility = medicationList.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
            UpdateCheckoutButton();

            var orders = await medicineCabinetSvc.GetOrderHistory(CTS.Token);
            if (CTS.IsCancellationRequested || orders?.Status != ServiceResponseStatus.Success || orders.Data == null)
                return;
            var ordersAdapter = new RxMedicineOrdersListAdapter(Activity, Activity);
            AddOrdersSection(ordersAdapter, "MedicineCabinet_Orders", orders.Data.orders?.Select(o => new ReCreateRxOrderList { DisplayValue = o.orderNumber, UniqueIndexValue = o.orderDate, rxOrderItem = o }));
            AddOrdersSection(ordersAdapter, "MedicineCabinet_Requests", orders.Data.requests?.Select(r => new ReCreateRxOrderList { DisplayValue = r.requestNumber, UniqueIndexValue = r.requestDate, rxRequestItem = r }));
            ordersListView.Adapter = ordersAdapter;
        }

        void AddOrdersSection(RxMedicineOrdersListAdapter ordersAdapter, string titleKey, IEnumerable<ReCreateRxOrderList> items)
        {
            var values = items?.Select(i => new RxOrderListIteamValue(i)).ToList();
            if (values != null && values.Count > 0)
                ordersAdapter.AddSection(Localization.SharedLocalization.GetString(titleKey), new ArrayAdapter<RxOrderListIteamValue>(Activity, Resource.Layout.OrderListItemView, values));
        }

        void OrdersListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var item = ordersListView.Adapter.GetItem(e.Position) as RxOrderListIteamValue;
            if (item != null)
                activity.ReplaceFragment(new RxOrderDetailFragment(item.OrderItem));
        }

        public override void OnStop()
        {
            CTS?.Cancel();
            base.OnStop();
        }

        void UpdateCheckoutButton()
        {
            int count = MedicationDrawerActivity.selectedItems?.Count ?? 0;
            checkoutButton.Visibility = count > 0 ? ViewStates.Visible : ViewStates.Gone;
            checkoutButton.Text = Localization.SharedLocalization.GetString("Common_Checkout") + " (" + count + ")";
        }

        public void showPreviousBalanceDialog()
        {
            var dialog = MedicineCabinet.PreviousBalanceDialogFragment.NewInstance(DataHolder.DataHolder.Instance.dueBalance, this);
            dialog.Show(activity.SupportFragmentManager, "PreviousBalanceDialogFragment");
        }

        public void CheckoutButton_Click(object sender, EventArgs e)
        {
            activity.selectedPrescriptionList = MedicationDrawerActivity.selectedItems ?? new List<PrescriptionList>();
            activity.ReplaceFragment(new MedicationCheckoutFragment());
        }
    }
}
