/*
 * Collects the baby's shipping address and appends it to the order held in the shared DataHolder
 * singleton. OnCreateView inflates the layout and runs setUpReferencesUI, which looks up views,
 * styles buttons and wires handlers. setupUI then fills hints, descriptions and the state spinner;
 * it must come second because it uses the fields the lookup assigns. The Next button and the Go
 * key on the zip field share one path: ValidateFields, then setValuesToDataObject, then
 * MomsDeliveryActivity. Cancel clears the shared order and returns to the orders list.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Constants;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class MomsOnTheMoveCreateBabyFragment : Android.App.Fragment
    {
        View view;
        TextView orderHeaderLabel, orderInfoLabel, address1Label, address2Label, cityLabel, stateLabel, zipLabel;
        Button nextBabyButton, cancelBabyButton;
        EditText address1, address2, city;
        Spinner state;
        EditText zip;
        Context context;
        TextView desc1, desc2;

        /// <summary>
        /// Shared holder of the in-progress order; the mom step creates the sub-order that this
        /// fragment appends to.
        /// </summary>
        DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;

		/// <summary>
		/// Android needs a parameterless constructor to recreate a fragment. Here context starts
		/// null and OnCreateView assigns it.
		/// </summary>
		public MomsOnTheMoveCreateBabyFragment()
		{
        }

		public MomsOnTheMoveCreateBabyFragment(Context context)
		{
            this.context = context;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.moms_on_the_move_create_baby_activity, null);
            // Replaces any context given to the constructor with the hosting activity, which
            // setupUI then uses for the spinner adapter.
            context = Activity;
            setUpReferencesUI();
            setupUI();
            
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            var orderNumberDictionary = AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:moms on the move:babys order");
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:babys order", orderNumberDictionary);
        }

        void setUpReferencesUI()
        {
            address1 = view.FindViewById<EditText>(Resource.Id.address1);
            address2 = view.FindViewById<EditText>(Resource.Id.address2);
            state = view.FindViewById<Spinner>(Resource.Id.state);
            city = view.FindViewById<EditText>(Resource.Id.city);
            zip = view.FindViewById<EditText>(Resource.Id.zip);
            desc1 = view.FindViewById<TextView>(Resource.Id.desc1);
            desc2 = view.FindViewById<TextView>(Resource.Id.desc2);
            orderHeaderLabel = view.FindViewById<TextView>(Resource.Id.orderHeaderLabel);
            orderInfoLabel = view.FindViewById<TextView>(Resource.Id.orderInfoLabel);
            address1Label = view.FindViewById<TextView>(Resource.Id.address1Label);
            address2Label = view.FindViewById<TextView>(Resource.Id.address2Label);
            cityLabel = view.FindViewById<TextView>(Resource.Id.cityLabel);
            stateLabel = view.FindViewById<TextView>(Resource.Id.stateLabel);
            zipLabel = view.FindViewById<TextView>(Resource.Id.zipLabel);
            nextBabyButton = view.FindViewById<Button>(Resource.Id.nextBabyButton);
            cancelBabyButton = view.FindViewById<Button>(Resource.Id.cancelBabyButton);
            nextBabyButton = view.FindViewById<Button>(Resource.Id.nextBabyButton);
            cancelBabyButton = view.FindViewById<Button>(Resource.Id.cancelBabyButton);

            BrandManager.SetStandardPositiveButtonDrawable(nextBabyButton, Activity);
            BrandManager.SetStandardNegativeButtonDrawable(cancelBabyButton, Activity);
            nextBabyButton.Click += NextBabyButton_Click;
            cancelBabyButton.Click += CancelbabyButton_Click;
            // Keyboard actions on the zip field go to SubmitOnZipButtonClicked, which can submit
            // the same way as Next.
            zip.EditorAction += SubmitOnZipButtonClicked;

            SetTextColors();
        }

        void SetTextColors()
        {
            Color labelColor = Color.ParseColor("#333333");
            Color textBoxColor = Color.ParseColor("#4d4d4d");

            orderHeaderLabel.SetTextColor(labelColor);
            orderInfoLabel.SetTextColor(labelColor);
            address1Label.SetTextColor(labelColor);
            address2Label.SetTextColor(labelColor);
            cityLabel.SetTextColor(labelColor);
            stateLabel.SetTextColor(labelColor);
            zipLabel.SetTextColor(labelColor);

            address1.SetTextColor(textBoxColor);
            address2.SetTextColor(textBoxColor);
            city.SetTextColor(textBoxColor);
            zip.SetTextColor(textBoxColor);
            desc1.SetTextColor(textBoxColor);
            desc2.SetTextColor(textBoxColor);
        }

        private void setupUI()
        {
            address1.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Address1Example");
            address2.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Address2Example");
            city.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_CityExample");

            zip.Hint = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_ZIPCodeExample");
            desc1.Text = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_InternationalOrderText");
            // The international-order text is set but hidden, so only the disclaimer in desc2
            // shows.
            desc1.Visibility = ViewStates.Gone;
            desc2.Text = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_InformationDisclaimerText");

            string[] stateAbbreviations = UIConstants.StateAbbreviations;
            // Spinner items come from UIConstants.StateAbbreviations in array order, and the first
            // entry is preselected once the adapter is set.
            var ArrayAdapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem, stateAbbreviations);
            ArrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            state.Adapter = ArrayAdapter;
        }


		/// <summary>
		/// Advances only when every check passes; otherwise the user stays here with an inline
		/// error on the first failing field.
		/// </summary>
		private void NextBabyButton_Click(object sender, EventArgs e)
		{
			if (ValidateFields())
			{
				setValuesToDataObject();

				var intent = new Intent(Activity, typeof(MomsDeliveryActivity));
				StartActivity(intent);
			}
		}

		private void CancelbabyButton_Click(object sender, EventArgs e)
		{
			// Clears the shared order so the next visit starts fresh. ClearTop then closes the
			// activities above the orders activity if it is already in the task, including this
			// step and the mom step.
			dataHolder.ClearMomOrderDetails();
						
			var intent = new Intent(Activity, typeof(MomsOnTheMoveOrdersActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			StartActivity(intent);
		}

		public bool ValidateFields()
		{
			bool isValidated = false;
            // The && chain short-circuits, so checking stops at the first failure and only that
            // field gets an error and focus. For example, an empty address1 is flagged and city is
            // not checked. Zip is tested twice: CheckNullForEditText needs 2 characters, then
            // ValidateZip needs 5, so "123" passes the first test and fails with "Invalid zip
            // code.". address2 is optional.
            if (CheckNullForEditText(address1) && CheckNullForEditText(city) && CheckNullForEditText(zip)
				&& state.SelectedItem.ToString().Length > 0
                && ValidateZip())
            {
				isValidated = true;
            }
						
			return isValidated;
		}

        public void setValuesToDataObject()
        {
			// Precondition: momsOnTheMove.subOrders[0].shippingAddresses must already exist, and
			// the mom fragment's SetValuesToDataObject creates it before this step opens.
			var shippingAddressesList = new ShippingAddressesList();

			shippingAddressesList.address1 = address1.Text;
			shippingAddressesList.address2 = address2.Text;
			shippingAddressesList.city = city.Text;
			shippingAddressesList.state = state.SelectedItem.ToString();
			shippingAddressesList.zip = zip.Text;
            // Country, international flag and address type come from localized strings, not user
            // input; the type key marks this entry as the baby's address.
            shippingAddressesList.country = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_Country");
            shippingAddressesList.internationalFlag = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_InternationalFlag");
            shippingAddressesList.addressType = Localizations.Localization.SharedLocalization.GetString("GE_MomsOnMove_AddressTypeBaby");


            // Appends rather than replaces, so after both steps the list holds the mom's address
            // first and the baby's after it.
            DataHolder.DataHolder.Instance.momsOnTheMove.subOrders[0].shippingAddresses.Add(shippingAddressesList);
        }

        /// <summary>
        /// Returns true only for text of two or more characters; on failure it sets the field's
        /// inline error and moves focus there. For example, "A" gets "Requires at least 2
        /// characters.".
        /// </summary>
        bool CheckNullForEditText(EditText editText)
        {
            if ((String.IsNullOrEmpty(editText.Text)))
            {
                editText.Error = "Required field.";
                editText.RequestFocus();
                return false;
            }
            else if (editText.Text.Length < 2)
            {
                editText.Error = "Requires at least 2 characters.";
                editText.RequestFocus();
                return false;
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Checks only length, not content, so any five or more characters pass; "1234" fails with
        /// "Invalid zip code.".
        /// </summary>
        bool ValidateZip()
        {
            bool validZip = true;
            if ((String.IsNullOrEmpty(zip.Text)))
            {
                zip.Error = "Required field.";
                zip.RequestFocus();
                validZip = false;
            }
            else if (zip.Text.Length < 5)
            {
                zip.Error = "Invalid zip code.";
                zip.RequestFocus();
                validZip = false;
            }
            return validZip;
        }

        /// <summary>
        /// Other editor actions, such as Next or Done, do nothing here.
        /// </summary>
        private void SubmitOnZipButtonClicked(object sender, TextView.EditorActionEventArgs e)
		{
			// if ActionId == 2 then the user hit the "Go" button
			if ((Android.Views.InputMethods.ImeAction)e.ActionId == Android.Views.InputMethods.ImeAction.Go)
			{
				if (ValidateFields())
				{
					setValuesToDataObject();

					var intent = new Intent(Activity, typeof(MomsDeliveryActivity));
					StartActivity(intent);
				}
			}
		}
	}
}
