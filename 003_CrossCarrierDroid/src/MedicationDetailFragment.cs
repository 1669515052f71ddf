/*
 * Shows one prescription's details, and lists a member's prescriptions with a toggle between
 * medications and orders. MedicationDetailFragment needs selPrescription set before its view is
 * created. OnCreateView then looks up every view, fills the fixed labels from the shared
 * localization and copies the prescription's fields into the value views, showing "no data" or
 * "not available" panels for a missing pharmacy or prescriber. Tapping an address or a phone
 * number starts a map or dialer intent. MedicationDrawerFragment builds its list in OnCreateView
 * from any list it already holds, then OnStart fetches prescriptions from the resolved medicine
 * cabinet service and rebinds the list when any arrive. Both fragments cast their host to
 * MedicationDrawerActivity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model; 

namespace CrossCarrier.Droid
{
    //class containing the medication detail view
    public class MedicationDetailFragment : Android.App.Fragment
    {

		/// <summary>
		/// Must be assigned before the fragment's view is created: OnCreateView fills the views
		/// only when it is non-null, and the dial handler reads its detail phones at tap time.
		/// </summary>
		public Model.PrescriptionList selPrescription { get; set; }

		TextView medicName;
		TextView medicDosage;
		TextView medicRxLabel;
		TextView medicRxValue;
		TextView filledDateLabel;
		TextView filledDateValue;
		TextView expiredDateLabel;

		TextView refillsLeftLabel;

		TextView phrmcyNameValue;
		TextView phrmcyAddressValue;
		TextView phrmcyPhoneValue;

		TextView prodNameValue;
		TextView prodAddressValue;
		TextView prodPhoneValue;

		/// <summary>
		/// These hold the values whose captions are expiredDateLabel and refillsLeftLabel.
		/// </summary>
		TextView medicExpiredDate;
		TextView medicRefillNo;


		/// <summary>
		/// These use the same resource ids as pharmacyErrorView and providerErrorMessageView, so
		/// each pair refers to one view; populateDataToViews turns visibility on through these two
		/// fields.
		/// </summary>
		TextView erorTextView;
		TextView errorTextProvider;
		CardView pharmacyCard, rxDetailCard, precriberCard;
        Context context;

        /// <summary>
        /// The host is cast once in OnCreate, and LaunchMapApp_Click starts its map intent through
        /// it.
        /// </summary>
        MedicationDrawerActivity activity;
		/// <summary>
		/// Holds the dialog from ShowAlert so that DismissAlert and OnDestroy can close it.
		/// </summary>
		AlertDialog dialog;

		TextView pharmacyTitleView, noPharmacyDataView, pharmacyErrorView,
		prescriberTitle, noProviderDataView, providerErrorMessageView, 
		providerDetailsView, pharmacyDetailsView;
		LinearLayout pharmacydetailsLnrLayout, providerdetailsLnrLayout, noProviderDataLnrLayout, noPharmacyDataLnrLayout;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The cast throws if another activity type hosts the fragment; the up arrow enabled
			// here is handled in OnOptionsItemSelected.
			activity = (MedicationDrawerActivity)this.Activity;
			activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{

			// Use this to return your custom view for this Fragment
			var view = inflater.Inflate(Resource.Layout.medication_detail_screen_fragment_layout, container, false);

			// Views must be looked up before populateDataToViews, which writes to the fields set
			// there.
			initilizeViews(view);

			// Without a selection, the layout keeps its localized captions and its default values.
			if (selPrescription != null)
			{
				populateDataToViews();
			}


			return view;

		}


		public  void initilizeViews(View view)
		{


			medicName = (TextView)view.FindViewById(Resource.Id.med_name);

			medicRxLabel = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_Rx);
			// Captions are set once here from the shared localization; the value views next to
			// them are filled later from the prescription.
			medicRxLabel.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Rx");
			medicRxValue = (TextView)view.FindViewById(Resource.Id.Rx_value);

			filledDateLabel = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_FilledDate);
			filledDateLabel.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_FilledDate");
			filledDateValue = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_FilledDate_Value);

			expiredDateLabel = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_ExpireDate);
			expiredDateLabel.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_ExpireDate");
			refillsLeftLabel = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_RefillsLeft);
			refillsLeftLabel.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_RefillsLeft");

			phrmcyNameValue = (TextView)view.FindViewById(Resource.Id.phrmcy_name);
			phrmcyAddressValue = (TextView)view.FindViewById(Resource.Id.phrmcy_address);
			phrmcyPhoneValue = (TextView)view.FindViewById(Resource.Id.phrmcy_phone);

			prodNameValue = (TextView)view.FindViewById(Resource.Id.prov_name);
			prodAddressValue = (TextView)view.FindViewById(Resource.Id.prov_address);
			prodPhoneValue = (TextView)view.FindViewById(Resource.Id.prov_phone);

			medicExpiredDate = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_ExpireDate_Value);
			medicRefillNo = (TextView)view.FindViewById(Resource.Id.MedicineCabinet_RefillsLeft_Value);

			noProviderDataLnrLayout = (LinearLayout)view.FindViewById(Resource.Id.noDataProviderView);
			noPharmacyDataLnrLayout = (LinearLayout)view.FindViewById(Resource.Id.nodataPharmacyView);
			pharmacydetailsLnrLayout = (LinearLayout)view.FindViewById(Resource.Id.pharmacyView);
			providerdetailsLnrLayout = (LinearLayout)view.FindViewById(Resource.Id.prescriberView);

			pharmacyTitleView = (TextView)view.FindViewById(Resource.Id.medicationdetailPharmacyHeading);
			pharmacyTitleView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Pharmacy");

			noPharmacyDataView = (TextView)view.FindViewById(Resource.Id.pharmacyDatanotAvailable);
			noPharmacyDataView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NoDataAvailable");

			// The error views get their "not available" text here but keep the layout's visibility
			// until populateDataToViews or getValidatePharmacyandPrescriberAdress shows them.
			pharmacyErrorView = (TextView)view.FindViewById(Resource.Id.phmaErrorTextView);
			pharmacyErrorView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NotAvailable");

			prescriberTitle = (TextView)view.FindViewById(Resource.Id.prescriberTitle);
			prescriberTitle.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Prescriber");
			noProviderDataView = (TextView)view.FindViewById(Resource.Id.prescriberDatanotAvailable);
			noProviderDataView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NoDataAvailable");

			providerErrorMessageView = (TextView)view.FindViewById(Resource.Id.prvdErrorTextProvider);
			providerErrorMessageView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NotAvailable");

			providerDetailsView = (TextView)view.FindViewById(Resource.Id.prescriberDetailsView);
			providerDetailsView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Prescriber");
			pharmacyDetailsView = (TextView)view.FindViewById(Resource.Id.pharmacyDetailsView);
			pharmacyDetailsView.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Pharmacy");

			pharmacyCard = (CardView)view.FindViewById(Resource.Id.my_card_view);
			rxDetailCard = (CardView)view.FindViewById(Resource.Id.my_card_rxview);
			precriberCard = (CardView)view.FindViewById(Resource.Id.my_card_provider);

			// Both address views share one handler and both phone views share another; the
			// underline marks them as tappable.
			prodAddressValue.Click += LaunchMapApp_Click;
			prodAddressValue.PaintFlags = PaintFlags.UnderlineText;
			phrmcyAddressValue.Click += LaunchMapApp_Click;
			phrmcyAddressValue.PaintFlags = PaintFlags.UnderlineText;

			erorTextView = (TextView)view.FindViewById(Resource.Id.phmaErrorTextView);
			errorTextProvider = (TextView)view.FindViewById(Resource.Id.prvdErrorTextProvider);

			prodPhoneValue.Click += LaunchDialApp_Click;
			prodPhoneValue.PaintFlags = PaintFlags.UnderlineText;
			phrmcyPhoneValue.Click += LaunchDialApp_Click;
			phrmcyPhoneValue.PaintFlags = PaintFlags.UnderlineText;

			// The " heading" suffix goes into ContentDescription, which screen readers announce in
			// place of the visible text.
			pharmacyTitleView.ContentDescription = CrossCarrier.Localizations.Localization.SharedLocalization.GetString ("MedicineCabinet_Pharmacy") + " heading";
			prescriberTitle.ContentDescription = CrossCarrier.Localizations.Localization.SharedLocalization.GetString ("MedicineCabinet_Prescriber") + " heading";

		}

        private void LaunchMapApp_Click(object sender, EventArgs e)
        {
			// The query is the tapped view's displayed text, which is the formatted address
			// including its newline, appended to a Google Maps search URL and opened with
			// ActionView.
			var uri = Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + ((TextView)sender).Text);
            var intent = new Intent(Intent.ActionView, uri);

            activity.StartActivity(intent);
        }

        private void LaunchDialApp_Click(object sender, EventArgs e)
        {
            
            // Any exception, such as a null detail or a null phone when the view is tapped, is
            // swallowed by the empty catch, so the tap then does nothing.
            try
            {
				// The two phone views are told apart by id; any sender other than the pharmacy
				// phone is treated as the prescriber phone.
				if (((TextView)sender).Id == phrmcyPhoneValue.Id)
				{
                // Dials the phone stored in the model rather than the view's text; a tel: URI with
                // ActionView opens the dialer without placing the call.
                var uri = Android.Net.Uri.Parse("tel:" + selPrescription.pharmacyDetail.phone.ToString());
                var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                }
                else{
                    var uri = Android.Net.Uri.Parse("tel:" + selPrescription.prescriberDetail.phone.ToString());
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                }
            }
            catch (Exception)
            {
            }
        }

        public void launchDeviceMapApp(string value)
        {
			// GetFromLocationName is a blocking lookup; asking for at most one match means only
			// the best match is used, and nothing happens when none is found.
			var geocoder = new Geocoder((MedicationDrawerActivity)this.Activity);
			IList<Android.Locations.Address> geoAddresses = geocoder.GetFromLocationName(value, 1);

			if (geoAddresses != null && geoAddresses.Count > 0)
			{
				// Invariant culture keeps '.' as the decimal separator: a latitude of 12.5 becomes
				// "12.5", where a comma-decimal culture would give "12,5" and split the "lat,lng"
				// pair of the geo: URI wrongly.
				var uri = Android.Net.Uri.Parse("geo:" + geoAddresses[0].Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + geoAddresses[0].Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }
        }

		public void ShowAlert()
		{
			// Builds an alert with an empty title, the localized invalid-location message and a
			// localized OK text passed with DismissAlert; an empty string and null fill the
			// remaining text and action arguments.
			var builder = AlertUtils.BuildAlert((MedicationDrawerActivity)this.Activity, "", CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_LocationInvalid"),
				CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, "", null);

			// The dialog is stored in the field so that DismissAlert and OnDestroy can close it
			// later.
			dialog = builder.Create();
			dialog.Show();
		}

	    void DismissAlert()
		{
			// These checks let the method run harmlessly when no alert was ever shown, or when it
			// is already closed.
			if (dialog != null && dialog.IsShowing)
		{
				dialog.Dismiss();
		}
	}

		public override void OnDestroy()
		{
			// Closes a still-open alert before the fragment goes away, then drops the reference.
			DismissAlert();
			dialog = null;
			base.OnDestroy();
		}

		public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
		{
			switch (item.ItemId)
			{
				// The up arrow enabled in OnCreate acts as Back; the base result is still returned
				// afterwards.
				case Android.Resource.Id.Home:
					{
						Activity.OnBackPressed();
						break;
					}
			}

			return base.OnOptionsItemSelected(item);
		}

		public void populateDataToViews()
		{


			// Each field is copied only when present, so a missing value leaves the layout's
			// default text; the dates and refills instead fall back to the localized "not
			// available".
			if (selPrescription.prescriptionName != null)
			{
				medicName.Text = selPrescription.prescriptionName;
				medicName.ContentDescription = medicName.Text + " heading";
			}
			// The error text shows here for a missing detail object, and
			// getValidatePharmacyandPrescriberAdress also shows it for a detail whose fields are
			// all empty; its visibility is only ever set to Visible.
			if (selPrescription.pharmacyDetail == null)
			{
				erorTextView.Visibility = ViewStates.Visible;
			}
			if (selPrescription.prescriberDetail == null)
			{
				errorTextProvider.Visibility = ViewStates.Visible;
			}

			if (selPrescription.pharmacyDetail != null && selPrescription.pharmacyDetail.name != null)
			{
				phrmcyNameValue.Text = selPrescription.pharmacyDetail.name;
			}
			if (selPrescription.pharmacyDetail != null && selPrescription.pharmacyDetail.address1 != null)
			{
				// The pharmacy address goes through AddressFormatter, while the prescriber address
				// below is built by hand.
				AddressFormatter formatter = new AddressFormatter(selPrescription.pharmacyDetail.address1, selPrescription.pharmacyDetail.address2, selPrescription.pharmacyDetail.city, selPrescription.pharmacyDetail.state, selPrescription.pharmacyDetail.zip);
				phrmcyAddressValue.Text = formatter.FormattedWithNewLine(false);
			}
			if (selPrescription.pharmacyDetail != null && selPrescription.pharmacyDetail.phone != null)
			{
				phrmcyPhoneValue.Text = selPrescription.pharmacyDetail.phone;
			}

			if (selPrescription.prescriberDetail != null && selPrescription.prescriberDetail.name != null)
			{
				prodNameValue.Text = selPrescription.prescriberDetail.name;
			}
			if (selPrescription.prescriberDetail != null && selPrescription.prescriberDetail.address1 != null)
			{
				string prodAddress = "";
				// With address1 "A1", city "C", state "S" and zip "Z", an empty address2 gives
				// "A1\nC, S Z", and address2 "A2" gives "A1, A2\nC, S Z".
				if (string.IsNullOrEmpty(selPrescription.prescriberDetail.address2))
				{
					prodAddress = selPrescription.prescriberDetail.address1 + "\n" + selPrescription.prescriberDetail.city + ", " + selPrescription.prescriberDetail.state + " " + selPrescription.prescriberDetail.zip;
				}
				else
				{
					prodAddress = selPrescription.prescriberDetail.address1 + ", " + selPrescription.prescriberDetail.address2 + "\n" + selPrescription.prescriberDetail.city + ", " + selPrescription.prescriberDetail.state + " " + selPrescription.prescriberDetail.zip;
				}
				prodAddressValue.Text = prodAddress;
			}
			if (selPrescription.prescriberDetail != null && selPrescription.prescriberDetail.phone != null)
			{
				prodPhoneValue.Text = selPrescription.prescriberDetail.phone;
			}

			if (selPrescription.lastFilled != null && selPrescription.lastFilled.Length > 0)
			{
				// DateTime.Parse reads the text with the current culture and throws on text it
				// cannot read; the output pattern is taken from the localization key rather than
				// fixed here.
				DateTime dateTime = DateTime.Parse(selPrescription.lastFilled);
				filledDateValue.Text = dateTime.ToString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_MMddyyyy"));
			}
			else
			{
				filledDateValue.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NotAvailable");
			}

			if (selPrescription.prescriptionNumber != null)
			{
				medicRxValue.Text = selPrescription.prescriptionNumber;
			}

			if (selPrescription.rxExpiration != null && selPrescription.rxExpiration.Length > 0)
			{
				DateTime dateTime = DateTime.Parse(selPrescription.rxExpiration);
				medicExpiredDate.Text = dateTime.ToString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_MMddyyyy"));
			}
			else
			{
				medicExpiredDate.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NotAvailable");
			}

			// refillsRemaining is a string shown as it is; null or empty shows "not available"
			// rather than zero.
			if (selPrescription.refillsRemaining != null && selPrescription.refillsRemaining.Length > 0)
			{
				medicRefillNo.Text = selPrescription.refillsRemaining;
			}
			else
			{
				medicRefillNo.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_NotAvailable");
			}

			// A missing detail object swaps the whole details block for the no-data block, in
			// addition to the error text shown earlier.
			if (selPrescription.prescriberDetail == null)
			{
				providerdetailsLnrLayout.Visibility = ViewStates.Gone;
				noProviderDataLnrLayout.Visibility = ViewStates.Visible;
			}
			if (selPrescription.pharmacyDetail == null)
			{
				pharmacydetailsLnrLayout.Visibility = ViewStates.Gone;
				noPharmacyDataLnrLayout.Visibility = ViewStates.Visible;

			}
			var drawerActivity = (MedicationDrawerActivity)this.Activity;
			// Only hosts derived from BaseActivityActionBarActivity get the localized detail
			// title.
			if (this.Activity is BaseActivityActionBarActivity)
			{
					((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_Detail"));
			}
			// Runs after the fields are filled; it can only turn error texts on, so it adds to the
			// null checks above rather than overriding them.
			getValidatePharmacyandPrescriberAdress();

			// These repeat the descriptions set in initilizeViews for the two titles, and add the
			// same descriptions for the two details views.
			pharmacyTitleView.ContentDescription = CrossCarrier.Localizations.Localization.SharedLocalization.GetString ("MedicineCabinet_Pharmacy") + " heading";
			prescriberTitle.ContentDescription = CrossCarrier.Localizations.Localization.SharedLocalization.GetString ("MedicineCabinet_Prescriber") + " heading";
			providerDetailsView.ContentDescription = CrossCarrier.Localizations.Localization.SharedLocalization.GetString ("MedicineCabinet_Prescriber") + " heading";
			pharmacyDetailsView.ContentDescription = CrossCarrier.Localizations.Localization.SharedLocalization.GetString ("MedicineCabinet_Pharmacy") + " heading"; 
		}

		public void getValidatePharmacyandPrescriberAdress()
		{
			// A detail counts as empty only when every listed field is null or empty; a single
			// filled field, such as just a phone number, leaves the error text as it was.
			if (selPrescription.pharmacyDetail == null ||
				(string.IsNullOrEmpty(selPrescription.pharmacyDetail.address1) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.address2) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.firstName) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.lastName) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.name) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.phone) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.state) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.city) &&
				 string.IsNullOrEmpty(selPrescription.pharmacyDetail.state) &&
				string.IsNullOrEmpty(selPrescription.pharmacyDetail.zip)))
				{
					erorTextView.Visibility = ViewStates.Visible;
				}

			if (selPrescription.prescriberDetail == null ||
				(string.IsNullOrEmpty(selPrescription.prescriberDetail.address1) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.address2) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.firstName) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.lastName) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.name) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.phone) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.state) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.city) &&
				 string.IsNullOrEmpty(selPrescription.prescriberDetail.state) &&
				string.IsNullOrEmpty(selPrescription.prescriberDetail.zip)))
			{
				errorTextProvider.Visibility = ViewStates.Visible;
			}
		}
	}

    //class containing the medication drawer fragment
    public class MedicationDrawerFragment : Android.App.Fragment
	{

		/// <summary>
		/// These fields are public and static, so they refer to the buttons of the view created
		/// most recently by any instance.
		/// </summary>
		public static Button checkoutButton, noMedicationButtton, leftArrowBtn, rightArrowBtn;
		MedicationDrawerActivity activity;
		Button medicationButton, ordersButton, scanToRefillButton;

		/// <summary>
		/// Read from shared data in OnCreateView; prescriptionResponse is also created there.
		/// </summary>
		List<Member> memberList;

		PrescriptionResponse prescriptionResponse;
		/// <summary>
		/// OnStart sets this from the service, or to an empty list when the fetch fails;
		/// OnCreateView replaces a null with an empty list so that its count check finds a list.
		/// </summary>
		List<PrescriptionList> medicationList;


		TextView screenTitleLabel, userNameLabel, noMedicationData, noOrdersFound;

		PrescriptionSummaryAdapter prescAdapter;
		RecyclerView prescRecyclerView;
		RecyclerView orderRecycleView;


		RecyclerView.LayoutManager layoutManager;
		RecyclerView.LayoutManager orderLayoutManger;

		RxOrderSummaryAdapter rxAdapter;


		/// <summary>
		/// Created in OnCreate; its token is passed to GetPrescriptions.
		/// </summary>
		System.Threading.CancellationTokenSource CTS;

		CrossCarrier.Services.IMedicineCabinetService medicineCabinetSvc;

        public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// The service is resolved through the app each time the fragment is created.
			medicineCabinetSvc = CrossCarrier.App.Resolve<CrossCarrier.Services.IMedicineCabinetService>();
			CTS = new System.Threading.CancellationTokenSource();
		}

		/// <summary>
		/// async void lets the lifecycle continue while the fetch runs; OnCreateView precedes
		/// OnStart, so the views exist when the result rebinds the list.
		/// </summary>
		public async override void OnStart()
		{
			base.OnStart();

			// The fetch is awaited each time the fragment starts, so returning to it fetches the
			// prescriptions again.
			var response = await medicineCabinetSvc.GetPrescriptions(CTS.Token);
			// A null response or any non-success status gives an empty list; the success branch
			// casts the prescriptions collection to List, which throws if it is another type.
			if (response != null && response.Status == CrossCarrier.Services.ServiceResponseStatus.Success)
			{
				medicationList = (List<PrescriptionList>)(response.Data.prescriptions);
			}
			else
			{
				medicationList = new List<Model.PrescriptionList>();
			}

			// An empty result leaves the views as OnCreateView set them, so the no-medication text
			// stays visible.
			if (medicationList.Count != 0)
			{
				prescAdapter = new PrescriptionSummaryAdapter(medicationList, (MedicationDrawerActivity)this.Activity);
				prescRecyclerView.SetAdapter(prescAdapter);

				layoutManager = new LinearLayoutManager(this.Activity);
				prescRecyclerView.SetLayoutManager(layoutManager);
				prescRecyclerView.Visibility = ViewStates.Visible;
				noMedicationData.Visibility = ViewStates.Gone;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{

			// Use this to return your custom view for this Fragment
			var view = inflater.Inflate(Resource.Layout.medication_drawer_list_fragment_layout, container, false);
			// The cast is stored for CheckoutButton_Click, which hands the selection to the
			// activity.
			activity = (MedicationDrawerActivity)this.Activity;
			if (this.Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Common_Checkout"));
			}

			initAlltheViews(view);

			memberList = CrossCarrierData.SharedData.GetMembers();

			prescriptionResponse = new PrescriptionResponse();
			// On the first creation the list is still null because OnStart has not run, so the
			// empty branch shows the no-medication text; a later re-creation rebinds the list
			// fetched earlier.
			medicationList = medicationList ?? new List<PrescriptionList>();
			if (medicationList.Count != 0)
			{
				prescAdapter = new PrescriptionSummaryAdapter(medicationList, (MedicationDrawerActivity)this.Activity);
				prescRecyclerView.SetAdapter(prescAdapter);


				layoutManager = new LinearLayoutManager(this.Activity);
				prescRecyclerView.SetLayoutManager(layoutManager);
				prescRecyclerView.Visibility = ViewStates.Visible;

			}
			else
			{
				prescRecyclerView.Visibility = ViewStates.Gone;
				noMedicationData.Visibility = ViewStates.Visible;

			}

			return view;
		}

		private void MedicationButton_Click(object sender, EventArgs e)
		{
			medicationButton.SetBackgroundColor(Color.DarkGray);

			orderRecycleView.Visibility = ViewStates.Gone;

			// noMedicationData's visibility serves as the record of whether the medication list
			// has items, and the list is shown only in that case.
			if (noMedicationData.Visibility == ViewStates.Gone)
			{
				prescRecyclerView.Visibility = ViewStates.Visible;
			}
			else
			{
				prescRecyclerView.Visibility = ViewStates.Gone;
			}

			// Clearing the background after setting it transparent removes the highlight from the
			// orders button.
			ordersButton.SetBackgroundColor(Android.Graphics.Color.Transparent);
			ordersButton.Background = null;


		}

		private void OrdersButton_Click(object sender, EventArgs e)
		{
			// A new adapter and layout manager are built from medicationList on every tap, so the
			// orders view reflects the latest fetch.
			if (medicationList.Count != 0)
			{
				rxAdapter = new RxOrderSummaryAdapter(medicationList, (MedicationDrawerActivity)this.Activity);
				orderRecycleView.SetAdapter(rxAdapter);

				orderLayoutManger = new LinearLayoutManager(this.Activity);
				orderRecycleView.SetLayoutManager(orderLayoutManger);

				orderRecycleView.Visibility = ViewStates.Visible;

				prescRecyclerView.Visibility = ViewStates.Gone;
				noMedicationData.Visibility = ViewStates.Gone;
				noOrdersFound.Visibility = ViewStates.Gone;
			}
			else
			{
				orderRecycleView.Visibility = ViewStates.Gone;
				noOrdersFound.Visibility = ViewStates.Visible;
			}

			ordersButton.SetBackgroundColor(Color.DarkGray);
			medicationButton.SetBackgroundColor(Android.Graphics.Color.Transparent);
			medicationButton.Background = null;
		}

		private void CheckoutButton_Click(object sender, EventArgs e)
		{
			var checkoutFragment = new MedicationCheckoutFragment();
			// The adapter's static selectedItems is handed to the activity before the fragment
			// swap, so the selection is in place when the checkout fragment replaces this one.
			activity.selectedPrescriptionList = PrescriptionSummaryAdapter.selectedItems;
			activity.ReplaceFragment(checkoutFragment);

		}

		private void ClearList_Click(object sender, EventArgs e)
		{
			// The two checks run in order. If the medication list is showing, the first block also
			// hides the orders list, so the second check is skipped. The second block runs only
			// when the orders list alone is showing, and nothing changes when neither list is
			// visible.
			if (prescRecyclerView.Visibility == ViewStates.Visible)
			{
				prescRecyclerView.Visibility = ViewStates.Gone;
				orderRecycleView.Visibility = ViewStates.Gone;
				noMedicationData.Visibility = ViewStates.Visible;
				noOrdersFound.Visibility = ViewStates.Gone;
	}

			if (orderRecycleView.Visibility == ViewStates.Visible)
			{
				orderRecycleView.Visibility = ViewStates.Gone;
				noOrdersFound.Visibility = ViewStates.Visible;
				prescRecyclerView.Visibility = ViewStates.Gone;
				noMedicationData.Visibility = ViewStates.Gone;
			}
		}

		//initalizing all the views 
		private void initAlltheViews(View view)
		{
			// Every id here must exist in the inflated layout, because the click handlers and the
			// static buttons use these fields without null checks.
			scanToRefillButton = view.FindViewById<Button>(Resource.Id.scanToRefillButton);
			screenTitleLabel = view.FindViewById<TextView>(Resource.Id.screenTitle);
			userNameLabel = view.FindViewById<TextView>(Resource.Id.userName);
			prescRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.drawer_list);
			orderRecycleView = view.FindViewById<RecyclerView>(Resource.Id.ordersListView);
			medicationButton = view.FindViewById<Button>(Resource.Id.medicationButton);
			ordersButton = view.FindViewById<Button>(Resource.Id.ordersButton);
			noOrdersFound = view.FindViewById<TextView>(Resource.Id.noOrdersFound);
			checkoutButton = view.FindViewById<Button>(Resource.Id.checkoutButton);
			noMedicationData = view.FindViewById<TextView>(Resource.Id.noMedicationData);
			noMedicationButtton = view.FindViewById<Button>(Resource.Id.noMedicationButton);

			// The medications tab starts highlighted, matching the medication list that
			// OnCreateView shows.
			medicationButton.SetBackgroundColor(Color.DarkGray);

			leftArrowBtn = view.FindViewById<Button>(Resource.Id.leftArrowBtn);
			rightArrowBtn = view.FindViewById<Button>(Resource.Id.rightArrowButton);

			checkoutButton.Click += CheckoutButton_Click;
			// The no-medication button routes to ClearList_Click, which empties whichever list is
			// currently showing.
			noMedicationButtton.Click += ClearList_Click;
			medicationButton.Click += MedicationButton_Click;
			ordersButton.Click += OrdersButton_Click;

		}
	}

       
}
