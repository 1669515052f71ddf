/*
 * Shows the details of one Moms on the Move order. The order number arrives through fragment
 * arguments. Each time the fragment starts, it asks the service for the order and shows a progress
 * bar meanwhile, then either fills the fields or shows a localized error message. Filling the
 * fields turns tracking numbers into tappable search links, prices the kits by order date, formats
 * the expected delivery date and lays out the mother's and baby's shipping addresses. A back
 * button returns to the orders list.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Com.Synevan.Telehealth.Tabconstants;
using CrossCarrier.Model;
using CrossCarrier.Services;
using System;
using System.Threading;
using Android.Text;
using CrossCarrier.Localizations;
using Android.Content;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
	public class MomsOnTheMoveOrdersDetailFragment : Fragment
	{
		#region View elements

		View view;

		/// <summary>
		/// Token passed to every detail request this fragment makes.
		/// </summary>
		CancellationTokenSource CTS = new CancellationTokenSource();
		IMomsOnTheMoveService momsOnTheMoveService;
		string orderNumber;

		LinearLayout orderDetailLinearLayout;
		TextView orderDetailLoadingErrorTextView;
		TextView order_date;
		TextView order_title;
		TextView order_status;
		TextView mom_header_label;
		TextView baby_header_label;

		TextView mom_address;
		TextView baby_address;
		TextView mom_address2;
		TextView baby_address2;

		TextView mom_address_comb;
		TextView baby_address_comb;
		TextView tracking_number;
		TextView returning_tracking_number;
		TextView tracking_number_title;
		TextView returning_tracking_number_title;
		TextView order_amount;
		TextView order_kit_quantity;
		TextView orderDetailDisclaimerTextView;
		ProgressBar orderDetailProgressIndicator;
		Button backToOrderHistoryButton;

		#endregion

		public MomsOnTheMoveOrdersDetailFragment()
		{
		}

		/// <summary>
		/// The number is also put in Arguments because Android recreates fragments through the
		/// empty constructor, and OnCreate restores the number from there.
		/// </summary>
		public MomsOnTheMoveOrdersDetailFragment(string orderNumber)
		{
			this.orderNumber = orderNumber;
			Bundle args = new Bundle();
			args.PutString("orderNumber", orderNumber);
			Arguments = args;
		}

		#region Lifecycle events

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The service is resolved here, before OnStart, where GetOrderDetails first uses it.
			momsOnTheMoveService = App.Resolve<IMomsOnTheMoveService>();
			if (Arguments != null)
			{
				// Without arguments, orderNumber keeps whatever the constructor stored, or null
				// after creation through the empty constructor.
				orderNumber = Arguments.GetString("orderNumber");
			}
		}

		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Inflated without a parent, so layout parameters from the container are not applied
			// to the root.
			view = inflater.Inflate(Resource.Layout.MomsOnTheMoveOrderDetailsPage, null);

			orderDetailLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.momsOnTheMoveOrderDetailsLinearLayout);
			orderDetailLoadingErrorTextView = view.FindViewById<TextView>(Resource.Id.orderLoadingErrorTextView);
			orderDetailLoadingErrorTextView.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_MomsApiError");
			
			orderDetailDisclaimerTextView = view.FindViewById<TextView>(Resource.Id.breastMilKitOverageDisclaimerTextView);
			orderDetailDisclaimerTextView.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_IncorrectDisclaimer");

			order_title = view.FindViewById<TextView>(Resource.Id.order_title);
			order_date = view.FindViewById<TextView>(Resource.Id.order_date);
			order_status = view.FindViewById<TextView>(Resource.Id.order_status);
			mom_header_label = view.FindViewById<TextView>(Resource.Id.mom_header_label);

			baby_header_label = view.FindViewById<TextView>(Resource.Id.baby_header_label);
			mom_address = view.FindViewById<TextView>(Resource.Id.mom_address);
			mom_address2 = view.FindViewById<TextView>(Resource.Id.mom_address2);

			baby_address = view.FindViewById<TextView>(Resource.Id.baby_address);
			baby_address2 = view.FindViewById<TextView>(Resource.Id.baby_address2);
			mom_address_comb = view.FindViewById<TextView>(Resource.Id.mom_address_comb);

			baby_address_comb = view.FindViewById<TextView>(Resource.Id.baby_address_comb);
			tracking_number = view.FindViewById<TextView>(Resource.Id.tracking_number);
			returning_tracking_number = view.FindViewById<TextView>(Resource.Id.returning_tracking_number);

			tracking_number_title = view.FindViewById<TextView>(Resource.Id.Tracking_number_title);
			returning_tracking_number_title = view.FindViewById<TextView>(Resource.Id.Returning_Tracking_number_title);
			order_amount = view.FindViewById<TextView>(Resource.Id.order_amount);

			order_kit_quantity = view.FindViewById<TextView>(Resource.Id.tracking_number);
			orderDetailProgressIndicator = view.FindViewById<ProgressBar>(Resource.Id.orderDetailPageProgressIndicator);

			backToOrderHistoryButton = view.FindViewById<Button>(Resource.Id.backToOrderHistoryButton);
			BrandManager.SetStandardNegativeButtonDrawable(backToOrderHistoryButton, Activity);
			backToOrderHistoryButton.Click += BackButtonClick;

			return view;
		}

		#region Analytics and logging

		public override void OnStart()
		{
			base.OnStart();
			// Because this runs in OnStart, the order is fetched again every time the fragment
			// becomes visible, such as when returning from another screen.
			GetOrderDetails();
		}

		public override void OnResume()
		{
			base.OnResume();
			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:order detail", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:moms on the move:order detail"));
			
		}
		public override void OnStop()
		{
			base.OnStop();
		}

		#endregion

		#endregion

		#region UI event handlers

		private void SetTextColors()
		{
			// Darker grey goes to titles and labels, lighter grey to address lines and the
			// disclaimer.
			Color grey = Color.ParseColor("#333333");
			Color grey2 = Color.ParseColor("#4d4d4d");


			order_title.SetTextColor(grey);
			order_status.SetTextColor(grey);
			order_date.SetTextColor(grey);
			mom_header_label.SetTextColor(grey);
			baby_header_label.SetTextColor(grey);

			tracking_number_title.SetTextColor(grey);
			returning_tracking_number_title.SetTextColor(grey);
			order_amount.SetTextColor(grey);
			order_kit_quantity.SetTextColor(grey);


			mom_address.SetTextColor(grey2);
			mom_address2.SetTextColor(grey2);
			baby_address.SetTextColor(grey2);
			baby_address2.SetTextColor(grey2);
			mom_address_comb.SetTextColor(grey2);
			baby_address_comb.SetTextColor(grey2);
			orderDetailDisclaimerTextView.SetTextColor(grey2);

		}

		/// <summary>
		/// This is async void: the caller does not wait, and an exception thrown by the service
		/// call is not caught here.
		/// </summary>
		private async void GetOrderDetails()
		{
			orderDetailProgressIndicator.Visibility = ViewStates.Visible;
			orderDetailLinearLayout.Visibility = ViewStates.Gone;

			var response = await momsOnTheMoveService.GetOrderDetail(orderNumber,CTS.Token);
			// A null response and any non-success status are treated alike and show the error
			// text.
			if (response != null && response.Status == ServiceResponseStatus.Success)
			{
				MOMOrderDetail responseData = response.Data;
				PopulateOrderFields(responseData);
				orderDetailLoadingErrorTextView.Visibility = ViewStates.Gone;
				orderDetailLinearLayout.Visibility = ViewStates.Visible;
			}
			else
			{   

				orderDetailLinearLayout.Visibility = ViewStates.Gone;
				orderDetailLoadingErrorTextView.Visibility = ViewStates.Visible;
			}

			// Invisible rather than Gone, so the bar keeps its space in the layout.
			orderDetailProgressIndicator.Visibility = ViewStates.Invisible;


		}
		private void PopulateOrderFields(MOMOrderDetail orderDetails)

		{
			order_title.Text = "Order #" + orderDetails.orderConfirmationNumber;
			order_status.Text = "Order " + orderDetails.orderStatus;
			string tacking_text = "";
			string returning_tacking_text = "";

			// Assumes every sub order has at least one shipment; only the first shipment's
			// tracking lists are read.
			foreach (SubOrders subOrder in orderDetails.subOrders)
			{
				foreach (MomTrackingsList tracking in subOrder.shipment[0].momTracking)
				{
					// Null or empty numbers are skipped, and each remaining one becomes a link
					// followed by a line break. For example, numbers A1 and B2 give two lines,
					// each linking to a search for that number.
					if (tracking.trackingNumber != null && tracking.trackingNumber!="")
					{
						string trackingLink = "<a href=\"https://www.google.com/search?q=" + tracking.trackingNumber + "\">" + tracking.trackingNumber + "</a><br/>";
						tacking_text = tacking_text + trackingLink;
					}
				}
				foreach (BabyTrackingsList tracking in subOrder.shipment[0].babyTrackings)
				{
					if (tracking.returnTrackingNumber != null && tracking.returnTrackingNumber != "")
					{
						string trackingLink = "<a href=\"https://www.google.com/search?q=" + tracking.returnTrackingNumber + "\">" + tracking.returnTrackingNumber + "</a><br/>";
						returning_tacking_text = returning_tacking_text + trackingLink;
					}
				}
			}
			// LinkMovementMethod is what makes the anchors in the HTML respond to taps.
			tracking_number.MovementMethod = new LinkMovementMethod();
			tracking_number.TextFormatted = Html.FromHtml(tacking_text);
			tracking_number.SetLinkTextColor(BrandManager.GetLinkColor());

			returning_tracking_number.MovementMethod = new LinkMovementMethod();
			returning_tracking_number.TextFormatted = Html.FromHtml(returning_tacking_text);
			returning_tracking_number.SetLinkTextColor(BrandManager.GetLinkColor());

			// Visibility follows the rendered text, so when no tracking number passed the filter,
			// both the title and the list are hidden.
			if (!string.IsNullOrEmpty(tracking_number.Text))
			{
				tracking_number_title.Visibility = ViewStates.Visible;
				tracking_number.Visibility = ViewStates.Visible;
			}
			else
			{
				tracking_number_title.Visibility = ViewStates.Gone;
				tracking_number.Visibility = ViewStates.Gone;
			}

			if (!string.IsNullOrEmpty(returning_tracking_number.Text))
			{
				returning_tracking_number.Visibility = ViewStates.Visible;
				returning_tracking_number_title.Visibility = ViewStates.Visible;
			}
			else
			{
				returning_tracking_number.Visibility = ViewStates.Gone;
				returning_tracking_number_title.Visibility = ViewStates.Gone;
			}

			// Falls back to today when the order date is missing or cannot be parsed, so the price
			// shown is then today's unit price.
			DateTime orderDate = DateTime.Today;
			try
			{
				orderDate = DateTime.Parse(orderDetails.orderDate);
			}
			catch (Exception)
			{
				orderDate = DateTime.Today;
			}
			// For a quantity of 3, the line reads "3 Breast Milk Kits @ $" followed by the unit
			// price for that date.
			order_amount.Text = orderDetails.orderKitQuantity+ " Breast Milk Kits @ $" + Configuration.SharedConfiguration.getMomsOnTheMovePricePerUnit(orderDate);

			DateTime inputDate;
			// When the expected date does not parse, order_date keeps the text it already had.
			if (DateTime.TryParse(orderDetails.subOrders[0].expectedDeliveryDate, out inputDate))
			{
				SetVisibileDate(inputDate);
			}

			// Expects at least two addresses on the first sub order: the first is the mother's and
			// the second is the baby's.
			ShippingAddressesList motherLocation = orderDetails.subOrders[0].shippingAddresses[0];
			ShippingAddressesList babyLocation = orderDetails.subOrders[0].shippingAddresses[1];

			mom_header_label.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_MothersLocation");
			mom_address.Text = motherLocation.address1;
			// An empty second line is hidden; the text is still assigned afterwards.
			if (string.IsNullOrEmpty(motherLocation.address2))
			{
				mom_address2.Visibility = ViewStates.Gone;
            }
			mom_address2.Text = motherLocation.address2;
            
			mom_address_comb.Text = createAddress(motherLocation.city,motherLocation.state,motherLocation.zip);

			baby_header_label.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_BabysLocation");
			baby_address.Text = babyLocation.address1;
			if (string.IsNullOrEmpty(babyLocation.address2))
			{
				baby_address2.Visibility = ViewStates.Gone;
			}
			baby_address2.Text = babyLocation.address2;

			baby_address_comb.Text = createAddress(babyLocation.city, babyLocation.state, babyLocation.zip);




		}

		private void BackButtonClick(object sender, EventArgs e)
		{
			// ClearTop removes the screens above an existing orders activity in the task, so the
			// list is brought back rather than stacked again.
			Intent intent = new Intent(this.Activity, typeof(MomsOnTheMoveOrdersActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
		}
		private String createAddress(string city, string state, string zip)
		{
			// Joins city, a space-comma-space, state, a space and zip; empty parts leave their
			// separators in place.
			string address = city + " , " + state + " " + zip;
			return address;
		}

		private void SetVisibileDate(DateTime inDate)
		{
			string suffix = DateUtilities.GetDaySuffix(inDate.Day);
			// The format puts the month abbreviation first, then the day with the suffix from
			// DateUtilities, a comma and the four-digit year. The invariant culture keeps the
			// month abbreviation in English whatever the device locale.
			var fulldate = string.Format("{2} {0}{1}, {3}", inDate.Day, suffix, inDate.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture), inDate.ToString("yyyy"));
			order_date.Text = "Expected Delivery "+fulldate;
		}
		#endregion
	}
}
