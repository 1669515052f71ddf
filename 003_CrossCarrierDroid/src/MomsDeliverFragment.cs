/*
 * Collects the kit quantity and the expected delivery date for a delivery order, shows the running
 * price, and submits the order before moving on to payment. OnCreate resolves the order service.
 * OnCreateView wires the views and shows the earliest delivery date, replaced by the
 * holiday-adjusted date when Adjusted is set. Quantity edits reprice the order and the date label
 * opens a picker; Next validates, copies the fields into the shared order object in DataHolder and
 * posts it. On success the confirmation number and amount go to the payment activity, and
 * OnDestroy cancels the token so a late response is ignored.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using System.Threading;
using CrossCarrier.Model;
using Android.Graphics;
using Android.Text;
using System.Globalization;

namespace CrossCarrier.Droid
{
	public class MomsDeliverFragment : Fragment
	{
		/// <summary>
		/// Order fields are written into this shared instance rather than kept in the fragment.
		/// </summary>
		DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;

		/// <summary>
		/// Cancelled in OnDestroy and checked by SubmitOrder after its await.
		/// </summary>
		readonly CancellationTokenSource CTS = new CancellationTokenSource();

		private View view;

		private Button nextButton;
		private Button cancelButton;

		private EditText quantity;

		private TextView priceValue;
		private TextView expectedDeliveryDate;

		private TextView ExpectedDateAdjustmentMessage;
		private TextView deliverExpectedDateLabel;
		private TextView deliverPriceTextViewLabel;

		IMomsOnTheMoveService momsOnTheMoveService;
		DateTime dateTime;
		/// <summary>
		/// Holds the delivery date in the localized submission format; SetValuesToDataObject sends
		/// this string, not the displayed long date.
		/// </summary>
		string expectedDeliveryDateFormatted;


		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			momsOnTheMoveService = App.Resolve<IMomsOnTheMoveService>();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.MomsDeliveryScreen, null);
			SetUpReferencesUI();

			dateTime = MOMUtilities.GetEarliestAvailableDeliveryDate();

			HolidayAdjustedDateObject hao = MOMUtilities.AdjustDateIfOnHoliday(dateTime);
			if (hao.Adjusted)
			{
				dateTime = hao.Date;

			}

			SetVisibileDate(dateTime);


			// Setting it here means pressing Next without opening the picker still sends a date.
			expectedDeliveryDateFormatted = dateTime.ToString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_DateFormat"));



			return view;

		}

		public override void OnResume()
		{
			base.OnResume();


			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:delivery screen", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:moms on the move:delivery screen"));



		}

		private void SetUpReferencesUI()
		{

			quantity = (EditText)view.FindViewById(Resource.Id.quantity);

			deliverExpectedDateLabel = (TextView)view.FindViewById(Resource.Id.deliverExpectedDateLabel);
			expectedDeliveryDate = (TextView)view.FindViewById(Resource.Id.expectedDeliveryDate);

			ExpectedDateAdjustmentMessage = (TextView)view.FindViewById(Resource.Id.ExpectedDateAdjustmentMessage);

			deliverPriceTextViewLabel = (TextView)view.FindViewById(Resource.Id.deliverPriceTextViewLabel);
			priceValue = (TextView)view.FindViewById(Resource.Id.priceValue);



			nextButton = (Button)view.FindViewById(Resource.Id.nextButton);
			cancelButton = (Button)view.FindViewById(Resource.Id.cancelButton);
			quantity.AfterTextChanged += QuantityChanged;

			expectedDeliveryDate.Click += DateSelect_Click;
			cancelButton.Click += CancelButton_Click;
			nextButton.Click += NextButton_Click;

			deliverExpectedDateLabel.Text = Localization.SharedLocalization.GetString("GE_MomsOnMove_ExpectedDeliveryDate");

			// The label shows today's unit price, while priceValue shows the total.
			deliverPriceTextViewLabel.Text = "$" + CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.getMomsOnTheMovePricePerUnit(DateTime.Now);

			// The total shows zero in currency format until a quantity is typed.
			priceValue.Text = 0.ToString("C");


			BrandManager.SetStandardPositiveButtonDrawable(nextButton, Activity);
			BrandManager.SetStandardNegativeButtonDrawable(cancelButton, Activity);

			dateTime = MOMUtilities.GetEarliestAvailableDeliveryDate();


			SetTextColors();

		}



		private void SetTextColors()
		{
			deliverExpectedDateLabel.SetTextColor(Android.Graphics.Color.ParseColor("#333333"));
			deliverPriceTextViewLabel.SetTextColor(Android.Graphics.Color.ParseColor("#333333"));

			quantity.SetTextColor(Android.Graphics.Color.ParseColor("#4d4d4d"));
			priceValue.SetTextColor(Android.Graphics.Color.ParseColor("#4d4d4d"));
		}

		public override void OnStop()
		{
			base.OnStop();

		}

		private void SetVisibileDate(DateTime inDate)
		{
			expectedDeliveryDate.Text = inDate.ToLongDateString();
		}

		private void QuantityChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
		{

			var momsOnTheMovePricePerUnit = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.getMomsOnTheMovePricePerUnit(DateTime.Now);
			float floatUnitPrice = (float)Java.Lang.Float.ValueOf(momsOnTheMovePricePerUnit);
			if (quantity.Text.Length > 0)
			{
				try
				{
					// The total is quantity × unit price, so 3 × 25.5 = 76.5, shown as currency in
					// the current culture. Text that is non-numeric or out of int range reaches
					// the catch and shows zero.
					float intQuantityValue = Java.Lang.Integer.ParseInt(quantity.Text) * floatUnitPrice;
					priceValue.Text = intQuantityValue.ToString("C");

				}
				catch (Exception)
				{
					priceValue.Text = 0.ToString("C");
				}
			}
			else
			{
				priceValue.Text = 0.ToString("C");
			}

		}


		private void NextButton_Click(object sender, EventArgs e)
		{

			// Validation runs first so the int parsing in SetValuesToDataObject succeeds, and the
			// data object is filled before SubmitOrder posts it.
			if (ValidateFields())
			{
				SetValuesToDataObject();
				SubmitOrder();
			}
		}

		private void DateSelect_Click(object sender, EventArgs e)
		{
			// When a holiday date is picked, the adjusted date replaces it and a notice is shown;
			// otherwise the notice is hidden. Both branches update the displayed date and the
			// submission string.
			DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
			{

				HolidayAdjustedDateObject hao = MOMUtilities.AdjustDateIfOnHoliday(time);
				if (hao.Adjusted)
				{
					expectedDeliveryDate.Text = hao.Date.ToLongDateString();
					ExpectedDateAdjustmentMessage.Visibility = Android.Views.ViewStates.Visible;
					ExpectedDateAdjustmentMessage.Text = "Date is adjusted to " + hao.Date.ToLongDateString() + " due to holiday";
					ExpectedDateAdjustmentMessage.SetTextColor(BrandManager.GetPrimaryAccentColor());
					expectedDeliveryDateFormatted = hao.Date.ToString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_DateFormat"));
				}
				else
				{
					expectedDeliveryDate.Text = time.ToLongDateString();
					ExpectedDateAdjustmentMessage.Visibility = Android.Views.ViewStates.Gone;
					expectedDeliveryDateFormatted = time.ToString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_DateFormat"));
				}

			});

			frag.Show(FragmentManager, DatePickerFragment.TAG);
		}


		private async void SubmitOrder()
		{
			loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Submitting order and transferring to payment...");
			loadingDialog.Show();

			// Posts the shared order object; the loading dialog is dismissed whatever the result.
			ServiceResponse<MOMOrderConfirmation> response = await momsOnTheMoveService.PostNewOrder(dataHolder.momsOnTheMove, CTS.Token);
			DismissDialog();

			// After the await the fragment may be destroyed, since OnDestroy cancels the token, or
			// detached, so it returns before using Activity.
			if (CTS.IsCancellationRequested || Activity == null)
			{
				return;
			}


			if (response != null)
			{
				if (response.Status == ServiceResponseStatus.Success)
				{
					// The confirmation number is stored, then passed as the order id to the
					// payment screen together with the amount set by SetValuesToDataObject.
					dataHolder.momsOnTheMove.orderConfirmationNumber = response.Data.orderConfirmationNumber;
					dataHolder.momsOnTheMove.orderStatus = response.Data.orderStatus;

					Intent intent = new Intent(Activity, typeof(MomsECommerceWebViewActivity));
					intent.PutExtra("WebViewTitle", "Payment");
					intent.PutExtra("MomsOrderAmount", dataHolder.momsOnTheMove.orderAmount);
					intent.PutExtra("MomsOrderId", dataHolder.momsOnTheMove.orderConfirmationNumber);
					Activity.StartActivity(intent);
				}
				else
				{
					// A non-success status and a null response show the same alert, whose OK
					// button only closes it and leaves the user on this screen.
					ShowAlert(Activity, "Error", "This service is currently unavailable", "OK", DismissAlert, null, null);

				}

			}
			else
			{
				ShowAlert(Activity, "Error", "This service is currently unavailable", "OK", DismissAlert, null, null);

			}

		}


		Android.Support.V7.App.AlertDialog loadingDialog;

		private void DismissDialog()
		{
			if ((loadingDialog != null) && loadingDialog.IsShowing)
			{
				loadingDialog.Dismiss();
			}
		}

		public override void OnDestroy()
		{
			// Cancelling first makes an in-flight SubmitOrder stop after its await instead of
			// opening dialogs or activities.
			CTS.Cancel();
			DismissDialog();
			loadingDialog = null;

			DismissAlert();
			dialog = null;

			base.OnDestroy();
		}


		private void CancelButton_Click(object sender, EventArgs e)
		{

			//remove order details from dataholder
			dataHolder.ClearMomOrderDetails();

			Intent intent = new Intent(Activity, typeof(MomsOnTheMoveOrdersActivity));
			// ClearTop returns to an existing orders activity and closes the screens above it.
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
		}

		public bool ValidateFields()
		{
			// The && short-circuits: empty text is flagged by CheckNullForEditText, and
			// ValidateNonZeroAmount does not run.
			if (CheckNullForEditText(quantity) == true && ValidateNonZeroAmount() == true)
			{
				//Validate if Enterd number is not 0
				if ((Java.Lang.Integer.ParseInt(quantity.Text)) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

		}

		public void SetValuesToDataObject()
		{

			// Assumes the order already has at least one sub-order and one member. The int
			// round-trip normalizes "007" to "7".
			dataHolder.momsOnTheMove.subOrders[0].subOrderKitQuantity = Convert.ToInt32(quantity.Text).ToString() ?? "";
			dataHolder.momsOnTheMove.orderKitQuantity = Convert.ToInt32(quantity.Text).ToString() ?? "";


			dataHolder.momsOnTheMove.submittedBy = dataHolder.momsOnTheMove.memberInfo[0].firstName + " " + dataHolder.momsOnTheMove.memberInfo[0].lastName;

			dataHolder.momsOnTheMove.orderDate = DateTime.Today.ToString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_DateFormat"));

			var momsOnTheMovePricePerUnit = CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.getMomsOnTheMovePricePerUnit(DateTime.Now);
			float floatUnitPrice = (float)Java.Lang.Float.ValueOf(momsOnTheMovePricePerUnit);


			// Computed as in QuantityChanged but stored as a float string, so 3 × 25.5 gives
			// "76.5", which later goes to payment.
			dataHolder.momsOnTheMove.orderAmount = ((float)(Java.Lang.Integer.ParseInt(quantity.Text) * floatUnitPrice)).ToString();

			dataHolder.momsOnTheMove.subOrders[0].expectedDeliveryDate = expectedDeliveryDateFormatted;

		}










		public bool ValidateNonZeroAmount()
		{
			bool isValid;

			if (String.IsNullOrEmpty(quantity.Text))
			{
				quantity.Error = "Required field.";
				quantity.RequestFocus();
				isValid = false;
			}
			else if (!int.TryParse(quantity.Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int parsedQuantity) || parsedQuantity <= 0)
			{
				isValid = false;
				quantity.Error = "Amount must be greater than 0.";
				quantity.RequestFocus();
			}
			else
			{
				isValid = true;
			}

			return isValid;
		}

		public bool CheckNullForEditText(EditText editText)
		{
			bool isValid;

			if (String.IsNullOrEmpty(editText.Text))
			{
				editText.Error = "Required field.";
				editText.RequestFocus();
				isValid = false;
			}
			else
			{
				isValid = true;
			}

			return isValid;
		}

		AlertDialog dialog;
		/// <summary>
		/// Keeps the latest dialog in a field so DismissAlert and OnDestroy can close it; each call
		/// replaces the reference.
		/// </summary>
		public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
		{
			var builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
			dialog = builder.Create();
			dialog.Show();
		}

		public void DismissAlert()
		{
			if ((dialog != null) && dialog.IsShowing)
			{
				dialog.Dismiss();
			}
		}
	}
}
