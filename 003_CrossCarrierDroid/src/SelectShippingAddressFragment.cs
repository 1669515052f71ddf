/*
 * Lets the user choose a shipping address during medicine cabinet checkout. The fragment reads and
 * writes the address list and the current selection held on the hosting MedicationDrawerActivity.
 * Each time it starts, it moves the current address to the front of that list, builds a recycler
 * adapter and a list adapter over the same list, and marks position 0 as selected. A list tap
 * updates the selected position in both adapters; Save copies the chosen address back to the
 * activity and pops the back stack, Cancel pops without saving, and the new-address button clears
 * the edit target and swaps in the add/edit fragment. Views are found in OnCreateView, while
 * handlers and adapters are set up again on every OnStart.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
	public class SelectShippingAddressFragment : Fragment, AdapterView.IOnItemClickListener {
		LayoutInflater inflater;
		ListView shippingAddressListView;
		RecyclerView shippingAddressRecyclerView;
		RecyclerView.LayoutManager layoutManager;
		MedicationDrawerActivity activity;
		SelectShippingAddressAdapter shippingAddressAdapter;
		ShippingAddressesAdapter adapter;
		Button cancelButton, saveButton, newAddressButton;
		IMedicineCabinetService medicationCabinetSvc;

		/// <summary>
		/// Resolves the medicine cabinet service once per fragment instance from the app's
		/// resolver.
		/// </summary>
		public async override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
			SetHasOptionsMenu(true);
			medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();
		}

		public override void OnStart() {
			base.OnStart();

			// Sets the toolbar title only when the host derives from the action bar base activity;
			// other hosts are left as they are.
			if (Activity is BaseActivityActionBarActivity actionBarActivity) {
				actionBarActivity.SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Common_Checkout"));
			}

			// Runs on every start, so both adapters are rebuilt from the activity's current list,
			// for example after returning from the add/edit fragment.
			initializeView();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			var view = inflater.Inflate(Resource.Layout.SelectShippingAddressFragmentLayout, container, false);
			this.inflater = inflater;

			// A direct cast, so the fragment requires a MedicationDrawerActivity host and throws
			// InvalidCastException under any other.
			activity = (MedicationDrawerActivity)Activity;

			setupUIReferences(view);

			return view;
		}

		public override void OnResume() {
			base.OnResume();
			Com.Adobe.Mobile.Analytics.TrackState("health4me:prescriptions:medicine cabinet:checkout:change shipping method", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:checkout:change shipping method"));
		}

		private void setupUIReferences(View view) {
			cancelButton = view.FindViewById<Button>(Resource.Id.cancelButton);
			saveButton = view.FindViewById<Button>(Resource.Id.saveButton);
			shippingAddressListView = view.FindViewById<ListView>(Resource.Id.shippingAddressListView);
			shippingAddressRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.shippingAddressRecyclerView);
			newAddressButton = view.FindViewById<Button>(Resource.Id.addNewAddressButton);
		}

		private void initializeView() {
			// Removing each handler before adding it keeps one handler per button, even though
			// OnStart can run many times.
			cancelButton.Click -= CancelButton_Click;
			cancelButton.Click += CancelButton_Click;
			saveButton.Click -= SaveButton_Click;
			saveButton.Click += SaveButton_Click;
			newAddressButton.Click -= NewAddressButton_Click;
			newAddressButton.Click += NewAddressButton_Click;

			setupShippingAddressRecyclerView();
			setupShippingAddressListView();
		}

		private void setupShippingAddressRecyclerView() {
			// Moves the selected address to index 0: Remove drops its first occurrence and Insert
			// puts it at the front, e.g. [A, B, C] with C selected becomes [C, A, B]. If the
			// address was not in the list, Remove does nothing and Insert adds it, so the list
			// grows by one.
			activity.shippingAddressList.Remove(activity.selectedShippingAddress);
			activity.shippingAddressList.Insert(0, activity.selectedShippingAddress);

			layoutManager = new LinearLayoutManager(activity);
			shippingAddressRecyclerView.SetLayoutManager(layoutManager);
			adapter = new ShippingAddressesAdapter(activity.shippingAddressList, activity, 0);
			shippingAddressRecyclerView.SetAdapter(adapter);
		}

		private void setupShippingAddressListView() {
			// Repeating the move leaves the order unchanged, because the address already at index
			// 0 is removed and put back at 0.
			activity.shippingAddressList.Remove(activity.selectedShippingAddress);
			activity.shippingAddressList.Insert(0, activity.selectedShippingAddress);

			shippingAddressAdapter = new SelectShippingAddressAdapter(activity.shippingAddressList, activity);
			// Position 0 now holds the current address, so it starts out checked.
			shippingAddressAdapter.selectedPosition = 0;

			shippingAddressListView.ChoiceMode = ChoiceMode.Single;
			shippingAddressListView.Adapter = shippingAddressAdapter;
			shippingAddressListView.OnItemClickListener = this;
		}

		/// <summary>
		/// position indexes the shared list. Both adapters get the same value so Save reads the
		/// same choice from either, and the list adapter is redrawn to move the check.
		/// </summary>
		public void OnItemClick(AdapterView parent, View view, int position, long id) {
			shippingAddressAdapter.selectedPosition = position;
			adapter.selectedPosition = position;

			shippingAddressAdapter.NotifyDataSetChanged();
		}

		void NewAddressButton_Click(object sender, EventArgs e) {
			// Clearing editShippingAddress before opening the add/edit fragment means no existing
			// address is handed to it.
			activity.editShippingAddress = null;
			activity.ReplaceFragment(new AddEditShippingAddressFragment());
		}

		void CancelButton_Click(object sender, EventArgs e) {
			activity.FragmentManager.PopBackStack();
		}

		void SaveButton_Click(object sender, EventArgs e) {
			// Both lines write the same field, so the recycler adapter's position on the second
			// line decides the result. OnItemClick sets both positions to the same value.
			activity.selectedShippingAddress = activity.shippingAddressList[shippingAddressAdapter.selectedPosition];
			activity.selectedShippingAddress = activity.shippingAddressList[adapter.selectedPosition];
			activity.FragmentManager.PopBackStack();
		}
	}
}
