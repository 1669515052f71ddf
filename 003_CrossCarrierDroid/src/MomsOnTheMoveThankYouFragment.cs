/*
 * Fills the order confirmation screen from the moms-on-the-move order kept in the shared data
 * holder. OnCreateView binds the text views and the back button, styles the button, and calls
 * SetUIProperties. SetUIProperties reads the first sub-order for the quantity, the delivery date
 * and two shipping addresses. The price comes from configuration for the current time, and the
 * delivery date is formatted as month, day with suffix, then year. The back button returns to the
 * orders activity with ClearTop, and each resume reports an analytics page state.
 */
using System;

using Android.App;
using CrossCarrier;

using Android.Support.V4.Widget;
using Android.OS;
using Android.Widget;
using Android.Net;
using Android.Accounts;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using Android.Views;
using CrossCarrier.DataHolder;
using Android.Text;
using Android.Content;
using System.Net.Http;
using Com.Adobe.Mobile;
using Android.Gms.Common;
using UrlImageViewHelper;
using Android.Graphics;
using Android.Locations;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android;
using Android.Media;
using Android.Provider;
using Java.IO;
using Android.Content.Res;
using Android.Util;
using Android.Graphics.Pdf;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content.Res;

namespace CrossCarrier.Droid
{
	public class MomsOnTheMoveThankYouFragment : Android.App.Fragment
	{
		#region Variables
		Button backToOrderHistoryButton;
		TextView thanksHeaderTextView;
		TextView orderNumberTextView;
		TextView orderQuantityTextView;
		TextView expectedDeliveryDateTextView;
		TextView mothersLocationHeaderTextView;
		TextView mothersAddressLine1TextView;
		TextView mothersAddressLine2TextView;
		TextView mothersCityStateZipTextView;
		TextView babysLocationHeaderTextView;
		TextView babysAddressLine1TextView;
		TextView babysAddressLine2TextView;
		TextView babysCityStateZipTextView;
		TextView contactUsTextView;

		#endregion

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Inflated with no parent, so layout parameters from the container are not applied to
			// the root view.
			var view = inflater.Inflate(Resource.Layout.moms_on_the_move_thank_you_page, null);
			thanksHeaderTextView = view.FindViewById<TextView>(Resource.Id.thanks_header_text_view);
			orderNumberTextView = view.FindViewById<TextView>(Resource.Id.order_number_text_view);
			orderQuantityTextView = view.FindViewById<TextView>(Resource.Id.order_quantity_text_view);
			expectedDeliveryDateTextView = view.FindViewById<TextView>(Resource.Id.expected_deliver_date_text_view);
			mothersLocationHeaderTextView = view.FindViewById<TextView>(Resource.Id.mothers_location_header_text_view);
			mothersAddressLine1TextView = view.FindViewById<TextView>(Resource.Id.mothers_address_line_1);
			mothersAddressLine2TextView = view.FindViewById<TextView>(Resource.Id.mothers_address_line_2);
			mothersCityStateZipTextView = view.FindViewById<TextView>(Resource.Id.mothers_city_state_zip);
			babysLocationHeaderTextView = view.FindViewById<TextView>(Resource.Id.babys_location_header_text_view);
			babysAddressLine1TextView = view.FindViewById<TextView>(Resource.Id.babys_address_line_1_text_view);
			babysAddressLine2TextView = view.FindViewById<TextView>(Resource.Id.babys_address_line_2_text_view);
			babysCityStateZipTextView = view.FindViewById<TextView>(Resource.Id.babys_city_state_zip_text_view);
			contactUsTextView = view.FindViewById<TextView>(Resource.Id.moms_on_move_contact_us_text_view);
			backToOrderHistoryButton = view.FindViewById<Button>(Resource.Id.back_to_history_button);
			BrandManager.SetStandardNegativeButtonDrawable(backToOrderHistoryButton, Activity);

			SetUIProperties();
			backToOrderHistoryButton.Click += BackToOrderHistory_Click;
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			// Runs on every resume, so each return to this screen reports the state again; the
			// page name and the dictionary's context both use the same string.
			Analytics.TrackState("examplehealth:health4me:moms on the move:order thankyou", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "examplehealth:health4me:moms on the move:order thankyou"));
		}

		/// <summary>
		/// Gives the header and order lines the brand font color and the address lines one fixed
		/// color.
		/// </summary>
		void SetFontColors()
		{
			Android.Graphics.Color fontColor = BrandManager.GetFontColor();
			Android.Graphics.Color secondaryFontColor = Android.Graphics.Color.ParseColor("#4d4d4d");

			thanksHeaderTextView.SetTextColor(fontColor);
			orderNumberTextView.SetTextColor(fontColor);
			thanksHeaderTextView.SetTextColor(fontColor);
			orderQuantityTextView.SetTextColor(fontColor);
			expectedDeliveryDateTextView.SetTextColor(fontColor);
			mothersAddressLine1TextView.SetTextColor(secondaryFontColor);
			mothersAddressLine2TextView.SetTextColor(secondaryFontColor);
			babysAddressLine1TextView.SetTextColor(secondaryFontColor);
			babysAddressLine2TextView.SetTextColor(secondaryFontColor);
			mothersCityStateZipTextView.SetTextColor(secondaryFontColor);
			babysCityStateZipTextView.SetTextColor(secondaryFontColor);
		}

		void SetUIProperties()
		{
			thanksHeaderTextView.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_ThankYou");
			// Requires an order in the holder; the lines below also need at least one sub-order
			// that has at least two shipping addresses.
			orderNumberTextView.Text = "Order #" + DataHolder.DataHolder.Instance.momsOnTheMove.orderConfirmationNumber;
			string countString = DataHolder.DataHolder.Instance.momsOnTheMove.subOrders[0].subOrderKitQuantity;
			decimal price;
			// A configured price that is null, empty or malformed makes Parse throw, and the
			// screen then shows a price of 0.
			try {
				price = decimal.Parse(CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.getMomsOnTheMovePricePerUnit(System.DateTime.Now));
			}
            catch (Exception)
            {
                price = 0;
            }
			// The C format uses the current culture's currency, e.g. a quantity of 2 and a price
			// of 25 in en-US give "2 Breast Milk Kits @ $25.00".
			orderQuantityTextView.Text = countString + " Breast Milk Kits @ " + price.ToString("C");

			try
			{
				// A missing or unparsable date leaves the line blank instead of failing the
				// screen; Parse reads the string with the current culture.
				DateTime date = DateTime.Parse(DataHolder.DataHolder.Instance.momsOnTheMove.subOrders[0].expectedDeliveryDate);
				expectedDeliveryDateTextView.Text = (Localization.SharedLocalization.GetString("GE_MomsOnMove_ExpectedDeliveryDate") + " " + GetVisibileDate(date));
			}catch(Exception)
			{
				expectedDeliveryDateTextView.Text = "";
			}

			mothersLocationHeaderTextView.Text = "Mother's Location";
			babysLocationHeaderTextView.Text = "Baby's Location";

			// Index 0 is shown as the mother's address and index 1 as the baby's.
			ShippingAddressesList mothersAddress = DataHolder.DataHolder.Instance.momsOnTheMove.subOrders[0].shippingAddresses[0];
			ShippingAddressesList babysAddress = DataHolder.DataHolder.Instance.momsOnTheMove.subOrders[0].shippingAddresses[1];
			mothersAddressLine1TextView.Text = string.IsNullOrEmpty(mothersAddress.address1) ? "" : mothersAddress.address1;
			mothersAddressLine2TextView.Text = string.IsNullOrEmpty(mothersAddress.address2) ? "" : mothersAddress.address2;
			// An empty second address line is hidden, so it leaves no blank gap.
			if (string.IsNullOrEmpty(mothersAddressLine2TextView.Text))
			{
				mothersAddressLine2TextView.Visibility = Android.Views.ViewStates.Gone;
			}
			string city = string.IsNullOrEmpty(mothersAddress.city) ? "" : mothersAddress.city;
			string state = string.IsNullOrEmpty(mothersAddress.state) ? "" : mothersAddress.state;
			string zip = string.IsNullOrEmpty(mothersAddress.zip) ? "" : mothersAddress.zip;
			// Missing parts become empty but the separators stay, e.g. a city of Austin with no
			// state and a zip of 78701 gives "Austin,  78701".
			mothersCityStateZipTextView.Text = city + ", " + state + " " + zip;
			string babysCity = string.IsNullOrEmpty(babysAddress.city) ? "" : babysAddress.city;
			string babysState = string.IsNullOrEmpty(babysAddress.state) ? "" : babysAddress.state;
			string babysZip = string.IsNullOrEmpty(babysAddress.zip) ? "" : babysAddress.zip;
			babysAddressLine1TextView.Text = string.IsNullOrEmpty(babysAddress.address1) ? "" : babysAddress.address1;
			babysAddressLine2TextView.Text = string.IsNullOrEmpty(babysAddress.address2) ? "" : babysAddress.address2;
			if (string.IsNullOrEmpty(babysAddressLine2TextView.Text))
			{
				babysAddressLine2TextView.Visibility = Android.Views.ViewStates.Gone;
			}
			babysCityStateZipTextView.Text = babysCity + ", " + babysState + " " + babysZip;

			contactUsTextView.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_IncorrectDisclaimer");
		}

		void BackToOrderHistory_Click(object sender, EventArgs e)
		{
			// Returns to the orders activity with ClearTop, as the host activity's back press
			// does, so this screen is removed from above it.
			var intent = new Intent(Activity, typeof(MomsOnTheMoveOrdersActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
		}

		string GetVisibileDate(DateTime inDate)
		{
			// Month name uses the invariant culture and the year uses the current one; e.g. day 3
			// of March gives "Mar 3", then the suffix from DateUtilities.GetDaySuffix, a comma and
			// the four-digit year.
			return string.Format("{2} {0}{1}, {3}", inDate.Day, DateUtilities.GetDaySuffix(inDate.Day), inDate.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture), inDate.ToString("yyyy"));
		}
	}
}
