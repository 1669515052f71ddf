/*
 * Shows an edit form for one stored payment card, picked by the host activity's CardIndex. OnStart
 * takes the card list from the shared DataHolder and keeps an ObjectUtils.Clone result as the
 * baseline. loadCreditCardData then fills the form and attaches the change handlers. Each expiry,
 * address or switch change rebuilds an update request and compares the form against that baseline,
 * enabling Save only when something differs. Save checks the required fields and sends the request
 * through the medicine cabinet service. The result dialog's OK either closes the activity or only
 * dismisses the dialog. Holder name, type and number are read-only and answer taps with a message.
 */
using CrossCarrier.Services;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.Views;
using CrossCarrier.Localizations;
using static CrossCarrier.Localizations.Localization;
using Android.Text;

namespace CrossCarrier.Droid
{
    public class EditCreditCardFragment : Fragment
    {
        /// <summary>
        /// Set by the constructor that takes the activity, or taken from Activity in OnCreate when
        /// the parameterless constructor was used. The fragment reads CardIndex from it and uses it
        /// as the dialog context and for Finish.
        /// </summary>
        public EditCreditCardActivity mActivity;
        EditText cardNameValue, cardTypeValue, cardNumberValue, cardExpiryValue, cardBillingAddressValue,
            cardCityValue, cardStateValue, cardSecurituCodeValue, cardZipcodeValue, cardBillingAddressValue2;
        FontTextView defaultCardSwitchBtnDescription;
        private LinearLayout cardNameLayout, cardTypeLayout, cardNumberLayout;
        Switch defualtCardSwitch;
        /// <summary>
        /// Loading spinner, shown by uiNonAccessible and closed by DismissDialog; kept apart from
        /// the message dialog in the dialog field.
        /// </summary>
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        Button SaveButton, CancelButton;
        /// <summary>
        /// The most recent message dialog from ShowDialog, which OkAction and GoBack dismiss.
        /// </summary>
        Android.App.AlertDialog dialog;
        IMedicineCabinetService medicationCabinetSvc;
        CancellationTokenSource CTS;
        /// <summary>
        /// The card list the form is filled from; every handler indexes it with
        /// mActivity.CardIndex.
        /// </summary>
        List<RxPaymentMethod> paymentMethod;
        /// <summary>
        /// Baseline copy taken in OnStart; all change checks compare the form against this list,
        /// not against paymentMethod.
        /// </summary>
        List<RxPaymentMethod> OldPaymentMethod;
        /// <summary>
        /// Rebuilt from scratch by each change handler and by Save, so no state carries over
        /// between events.
        /// </summary>
        RxPaymentMethodUpdateRequest rxPaymentUpdateRequest;
        DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        /// <summary>
        /// Separator that AddPadding puts into the displayed card number, with group size 4.
        /// </summary>
        private static readonly string delimter = "-";

        public EditCreditCardFragment()
        {
        }

        public EditCreditCardFragment(EditCreditCardActivity activity)
        {
            mActivity = activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The fallback covers instances built through the parameterless constructor, where no
            // activity was passed in.
            mActivity = mActivity ?? (EditCreditCardActivity)Activity;
            SetHasOptionsMenu(true);

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_BillingAndShippingEditCreditCardTitle"));
            }
            // Resolved once here; GetCreditCardDetails and UpdateCCDetails both call through it.
            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();

        }

        /// <summary>
        /// Fetches cards from the service. A successful, non-empty result refills the form. Any
        /// other response shows a no-card message whose OK closes the activity. Both outcomes are
        /// skipped when the token has been cancelled.
        /// </summary>
        async Task GetCreditCardDetails()
        {
            CTS = new CancellationTokenSource();
            var serviceResponse = await medicationCabinetSvc.GetRxPayments(CTS.Token);
            if (!CTS.IsCancellationRequested)
            {
                if (serviceResponse != null && serviceResponse.Status == ServiceResponseStatus.Success)
                {
                    paymentMethod = serviceResponse.Data;
                    if (paymentMethod != null && paymentMethod.Count > 0)
                    {
                        loadCreditCardData();
                    }
                }
                else
                {
                    if (Activity != null)
                    {
                        ShowDialog("", Localization.SharedLocalization.GetString("MedicineCabinet_OrderingNoCreditCard"),
                            Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                    }

                }
            }
        }

        public void loadCreditCardData()
        {
            // CardIndex must be a valid position in paymentMethod, or every indexer below throws.
            int index = mActivity.CardIndex;
            cardNameValue.Text = paymentMethod[index].cardHolderName;
            cardTypeValue.Text = paymentMethod[index].cardTypeName;

            // Xs in the stored masked number are shown as #. The string is grouped by four with
            // delimter, and the next line drops the last character of the padded result.
            string paddedCardNumber = StringUtils.AddPadding(delimter, (paymentMethod[index].cardNumber).Replace('X', '#'), 4);
            cardNumberValue.Text = paddedCardNumber.Substring(0, paddedCardNumber.Length - 1);

            // The expiration is grouped by two with "/", and its last character is also dropped
            // before display.
            string expiryDateValue = StringUtils.AddPadding("/", paymentMethod[index].cardExpiration, 2);
            cardExpiryValue.Text = expiryDateValue.Substring(0, expiryDateValue.Length - 1);
            cardBillingAddressValue.Text = paymentMethod[index].addresses.line1;
            cardBillingAddressValue2.Text = paymentMethod[index].addresses.line2;
            cardCityValue.Text = paymentMethod[index].addresses.city;
            cardStateValue.Text = paymentMethod[index].addresses.state;
            cardZipcodeValue.Text = paymentMethod[index].addresses.postalCode;


            // The switch is set before its CheckedChange handler is attached below, so loading the
            // stored value does not run the change logic.
            if (paymentMethod[index].isDefault)
            {
                defualtCardSwitch.Checked = true;
            }
            else
            {
                defualtCardSwitch.Checked = false;
            }

            // Handlers are attached only after all fields are filled, so setting Text above does
            // not rebuild requests or toggle Save.
            defualtCardSwitch.CheckedChange += DefualtCardSwitch_CheckedChange;

            cardExpiryValue.BeforeTextChanged += editText_BeforeTextChanged;
            cardExpiryValue.AfterTextChanged += expiryEditText_AfterTextChanged;

            cardBillingAddressValue.BeforeTextChanged += editText_BeforeTextChanged;
            cardBillingAddressValue.AfterTextChanged += editText_AfterTextChanged;

            cardBillingAddressValue2.BeforeTextChanged += editText_BeforeTextChanged;
            cardBillingAddressValue2.AfterTextChanged += editText_AfterTextChanged;

            cardCityValue.BeforeTextChanged += editText_BeforeTextChanged;
            cardCityValue.AfterTextChanged += editText_AfterTextChanged;

            cardStateValue.BeforeTextChanged += editText_BeforeTextChanged;
            cardStateValue.AfterTextChanged += editText_AfterTextChanged;

            cardZipcodeValue.BeforeTextChanged += editText_BeforeTextChanged;
            cardZipcodeValue.AfterTextChanged += editText_AfterTextChanged;

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar up arrow is routed through the activity's back handling, which closes
            // the screen.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Shows the spinner, loads the card list from the shared DataHolder instead of calling the
        /// service, and records the baseline. The form is filled only when the cached list is not
        /// null. The spinner is dismissed in every case.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            CTS = new CancellationTokenSource();
            uiNonAccessible();
            paymentMethod = dataHolder.rxPaymentMethodResponse;
            OldPaymentMethod = new List<RxPaymentMethod>();
            // Keeping this list apart from paymentMethod lets later comparisons see the values as
            // they were when the screen started.
            OldPaymentMethod = ObjectUtils.Clone(dataHolder.rxPaymentMethodResponse);
            if (paymentMethod != null)
            {
                loadCreditCardData();
            }
            DismissDialog();
        }

        public override void OnStop()
        {
            base.OnStop();
           
        }

        /// <summary>
        /// Stores the spinner in a field so DismissDialog and OnDestroy can close it later.
        /// </summary>
        private void uiNonAccessible()
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity,
            Localization.SharedLocalization.GetString("Common_Loading..."));
            loadingIndicatorDialog.Show();
        }

        private void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }

        /// <summary>
        /// OnCreateView runs before OnStart in the fragment lifecycle, so every view field is bound
        /// before loadCreditCardData uses it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.edit_credit_card_control, container, false);
            SetUIReferences(view);
            return view;
        }

        public void SetUIReferences(View view)
        {

            cardNameLayout = view.FindViewById<LinearLayout>(Resource.Id.cardNameLayout);
            cardTypeLayout = view.FindViewById<LinearLayout>(Resource.Id.cardTypeLayout);
            cardNumberLayout = view.FindViewById<LinearLayout>(Resource.Id.cardNumberLayout);


            cardNameValue = view.FindViewById<EditText>(Resource.Id.cardNameValue);
            cardTypeValue = view.FindViewById<EditText>(Resource.Id.cardTypeValue);
            cardNumberValue = view.FindViewById<EditText>(Resource.Id.cardNumberValue);
            cardExpiryValue = view.FindViewById<EditText>(Resource.Id.cardExpiryValue);
            cardSecurituCodeValue = view.FindViewById<EditText>(Resource.Id.cardSecurituCodeValue);
            cardBillingAddressValue = view.FindViewById<EditText>(Resource.Id.cardBillingAddressValue);
            cardBillingAddressValue2 = view.FindViewById<EditText>(Resource.Id.cardBillingAddressValue2);
            cardCityValue = view.FindViewById<EditText>(Resource.Id.cardCityValue);
            cardStateValue = view.FindViewById<EditText>(Resource.Id.cardStateValue);
            cardZipcodeValue = view.FindViewById<EditText>(Resource.Id.cardZipcodeValue);
            defualtCardSwitch = view.FindViewById<Switch>(Resource.Id.defualtCardSwitch);


            // Only the editable fields get the brand colour; name, type and number keep the
            // layout's colour.
            cardExpiryValue.SetTextColor(BrandManager.GetPrimaryColor());
            cardBillingAddressValue.SetTextColor(BrandManager.GetPrimaryColor());
            cardBillingAddressValue2.SetTextColor(BrandManager.GetPrimaryColor());
            cardCityValue.SetTextColor(BrandManager.GetPrimaryColor());
            cardStateValue.SetTextColor(BrandManager.GetPrimaryColor());
            cardZipcodeValue.SetTextColor(BrandManager.GetPrimaryColor());

            SaveButton = view.FindViewById<Button>(Resource.Id.Save_Button);
            CancelButton = view.FindViewById<Button>(Resource.Id.Cancel_Button);
            defaultCardSwitchBtnDescription = view.FindViewById<FontTextView>(Resource.Id.defaultCardSwitchBtnDescription);
            defaultCardSwitchBtnDescription.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Default_Card_Messahe");

            SaveButton.Text = Localization.SharedLocalization.GetString("Common_Save");

            BrandManager.SetStandardPositiveButtonDrawable(SaveButton, Activity);
            BrandManager.SetStandardNegativeButtonDrawable(CancelButton, Activity);
            // Save stays disabled until a change handler finds a difference from the baseline.
            SaveButton.Enabled = false;

            SaveButton.Click += SaveButton_Click;
            CancelButton.Click += CancelButton_Click;
            // Focusable false keeps the keyboard away from these fields, while Clickable lets a
            // tap reach UnEditablePopup_Click.
            cardNameValue.Focusable = false;
            cardNameValue.Clickable = true;
            cardNameValue.Click += UnEditablePopup_Click;
            cardTypeValue.Focusable = false;
            cardTypeValue.Clickable = true;
            cardTypeValue.Click += UnEditablePopup_Click;
            cardNumberValue.Focusable = false;
            cardNumberValue.Clickable = true;
            cardNumberValue.Click += UnEditablePopup_Click;
        }

        private void editText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Inserts "/" before the last digit once three characters are typed with no slash. For
        /// example, "123" becomes "12/3". Setting Text fires this handler again, but at length 4
        /// the insert is skipped, so it does not loop. After that it re-checks for changes, like
        /// the other fields.
        /// </summary>
        private void expiryEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (cardExpiryValue.Text.Length == 3 && !cardExpiryValue.Text.Contains("/"))
            {
                string str = cardExpiryValue.Text.Insert(cardExpiryValue.Text.Length - 1, "/");
                cardExpiryValue.Text = str;
                cardExpiryValue.SetSelection(cardExpiryValue.Text.Length);
            }
            // monthYear starts as the card's current expiration; CheckIfCreditCardDetailsUpdated
            // overwrites it only when the typed value differs.
            rxPaymentUpdateRequest = new RxPaymentMethodUpdateRequest();
            rxPaymentUpdateRequest.addresses = paymentMethod[mActivity.CardIndex].addresses;
            rxPaymentUpdateRequest.monthYear = paymentMethod[mActivity.CardIndex].cardExpiration;
            // Both checks run before they are combined, so each writes its changed values into the
            // request. An || in one expression would skip the address check.
            bool paymentUpdated = CheckIfCreditCardDetailsUpdated(rxPaymentUpdateRequest);
            bool addressUpdated = CheckIfAddressDetailsUpdated(rxPaymentUpdateRequest);
            if ((paymentUpdated || addressUpdated))
            {
                SaveButton.Enabled = true;
            }
            else
            {
                SaveButton.Enabled = false;
            }
        }

        /// <summary>
        /// Shared by the address, city, state and zip fields. It re-checks expiry and address
        /// against the baseline and sets Save from the result. The switch state is not considered
        /// here.
        /// </summary>
        private void editText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            rxPaymentUpdateRequest = new RxPaymentMethodUpdateRequest();
            rxPaymentUpdateRequest.addresses = paymentMethod[mActivity.CardIndex].addresses;
            rxPaymentUpdateRequest.monthYear = paymentMethod[mActivity.CardIndex].cardExpiration;
            bool paymentUpdated = CheckIfCreditCardDetailsUpdated(rxPaymentUpdateRequest);
            bool addressUpdated = CheckIfAddressDetailsUpdated(rxPaymentUpdateRequest);
            if ((paymentUpdated || addressUpdated))
            {
                SaveButton.Enabled = true;
            }
            else
            {
                SaveButton.Enabled = false;
            }
        }

        private void DefualtCardSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // A card that is already default cannot be switched off. The switch is forced back on,
            // and a message is shown instead of enabling Save.
            if (paymentMethod[mActivity.CardIndex].isDefault)
            {
                defualtCardSwitch.Checked = true;
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_delete_default_card_msg"),
                          Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
            }
            else
            {
                rxPaymentUpdateRequest = new RxPaymentMethodUpdateRequest();
                rxPaymentUpdateRequest.addresses = paymentMethod[mActivity.CardIndex].addresses;
                rxPaymentUpdateRequest.monthYear = paymentMethod[mActivity.CardIndex].cardExpiration;
                bool paymentUpdated = CheckIfCreditCardDetailsUpdated(rxPaymentUpdateRequest);
                bool addressUpdated = CheckIfAddressDetailsUpdated(rxPaymentUpdateRequest);
                bool switchupdated = false;
                // Switch changes count only when they differ from the baseline default flag.
                // Toggling off and back on therefore leaves Save disabled if nothing else changed.
                if (defualtCardSwitch.Checked != OldPaymentMethod[mActivity.CardIndex].isDefault)
                {
                    switchupdated = true;
                    rxPaymentUpdateRequest.isDefault = defualtCardSwitch.Checked;
                }
                if ((paymentUpdated || addressUpdated || switchupdated))
                {
                    SaveButton.Enabled = true;
                }
                else
                {
                    SaveButton.Enabled = false;
                }
            }

        }

        private void UnEditablePopup_Click(object sender, EventArgs e)
        {
            ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_wrong_editable_cell"),
           Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
            return;
        }

        /// <summary>
        /// Shows the spinner, then checks the required fields. If they pass, it builds and sends
        /// the full request. DismissDialog at the end runs whether or not the fields passed, and
        /// after the awaited request finishes.
        /// </summary>
        private async void SaveButton_Click(object sender, EventArgs e)
        {
            uiNonAccessible();
            if (validateFields() == true)
            {
                rxPaymentUpdateRequest = new RxPaymentMethodUpdateRequest();
                rxPaymentUpdateRequest.addresses = paymentMethod[mActivity.CardIndex].addresses;
                rxPaymentUpdateRequest.monthYear = paymentMethod[mActivity.CardIndex].cardExpiration;
                bool paymentUpdated = CheckIfCreditCardDetailsUpdated(rxPaymentUpdateRequest);
                bool addressUpdated = CheckIfAddressDetailsUpdated(rxPaymentUpdateRequest);
                rxPaymentUpdateRequest.isAddressChanged = addressUpdated;
                rxPaymentUpdateRequest.isPaymentChanged = paymentUpdated;

                // When the default flag changed, isPaymentChanged takes the switch's new value,
                // replacing the expiry comparison result. Otherwise the card's stored default flag
                // is sent unchanged.
                if (defualtCardSwitch.Checked != OldPaymentMethod[mActivity.CardIndex].isDefault)
                {
                    rxPaymentUpdateRequest.isDefault = defualtCardSwitch.Checked;
                    rxPaymentUpdateRequest.isPaymentChanged = defualtCardSwitch.Checked;
                }
                else
                {
                    rxPaymentUpdateRequest.isDefault = paymentMethod[mActivity.CardIndex].isDefault;
                }
                // These identifiers and the nickname come from the selected card, so the service
                // can match the request to that card and its address.
                rxPaymentUpdateRequest.instrumentId = paymentMethod[mActivity.CardIndex].instrumentId;
                rxPaymentUpdateRequest.addressId = paymentMethod[mActivity.CardIndex].addresses.id;
                rxPaymentUpdateRequest.nickName = paymentMethod[mActivity.CardIndex].nickName;
                rxPaymentUpdateRequest.addresses.rxUsages = paymentMethod[mActivity.CardIndex].addresses.rxUsages;

                // The analytics action is recorded before the request is sent, whatever the
                // outcome.
                Com.Adobe.Mobile.Analytics.TrackAction("credit card actions",
                                                AdobeAnalyticsHelper.CreateActionAnalytics
                                                (true,
                                                "health4me:medicine cabinet:update a credit card:save",
                                                "health4me:settings:billing and shipping:credit card summary:edit card",
                                                null
                                                ));
                await UpdateCCDetails(rxPaymentUpdateRequest);

            }
            DismissDialog();
        }

        private bool validateFields()
        {
            if ((cardExpiryValue.Text.Trim().Equals("")))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Credit_Card_Validity_Text"),
                    Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            else if ((cardBillingAddressValue.Text.Trim().Equals("")))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Billing_Address_Validity_Text"),
                  Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            else if ((cardCityValue.Text.Trim().Equals("")))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_City_Validity_Text"),
                    Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            else if ((cardStateValue.Text.Trim().Equals("")))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_State_Validity_Text"),
                  Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            // A plain if rather than else-if, but it is only reached when no earlier check has
            // returned.
            if ((cardZipcodeValue.Text.Trim().Equals("")))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Zipcode_Validity_Text"),
                    Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            return true;
        }
        private bool CheckIfCreditCardDetailsUpdated(RxPaymentMethodUpdateRequest rxPaymentUpdateRequest)
        {
            Boolean result = false;

            // The typed expiry is converted by StringUtils.ConvertDateMMYYValue before being
            // compared with the stored baseline expiration. On a difference, the converted value
            // goes into the request.
            if (!StringUtils.ConvertDateMMYYValue(cardExpiryValue.Text.Trim()).Equals(OldPaymentMethod[mActivity.CardIndex].cardExpiration))
            {
                rxPaymentUpdateRequest.monthYear = StringUtils.ConvertDateMMYYValue(cardExpiryValue.Text.Trim());
                result = true;
            }
            return result;
        }

        private bool CheckIfAddressDetailsUpdated(RxPaymentMethodUpdateRequest rxPaymentUpdateRequest)
        {
            Boolean result = false;
            Boolean line1 = false, line2 = false, state = false, city = false, zippcode = false;
            // Each field is trimmed and compared with the baseline value as stored. Every
            // differing field is written into the request's addresses, and the method returns true
            // if at least one differed.
            if (!cardBillingAddressValue.Text.Trim().Equals(OldPaymentMethod[mActivity.CardIndex].addresses.line1))
            {
                rxPaymentUpdateRequest.addresses.line1 = cardBillingAddressValue.Text.Trim();
                line1 = true;
            }
            if (!cardBillingAddressValue2.Text.Trim().Equals(OldPaymentMethod[mActivity.CardIndex].addresses.line2))
            {
                rxPaymentUpdateRequest.addresses.line2 = cardBillingAddressValue2.Text.Trim();
                line2 = true;
            }
            if (!cardCityValue.Text.Trim().Equals(OldPaymentMethod[mActivity.CardIndex].addresses.city))
            {
                rxPaymentUpdateRequest.addresses.city = cardCityValue.Text.Trim();
                city = true;
            }
            if (!cardStateValue.Text.Trim().Equals(OldPaymentMethod[mActivity.CardIndex].addresses.state))
            {
                rxPaymentUpdateRequest.addresses.state = cardStateValue.Text.Trim();
                state = true;
            }
            if (!cardZipcodeValue.Text.Trim().Equals(OldPaymentMethod[mActivity.CardIndex].addresses.postalCode))
            {
                rxPaymentUpdateRequest.addresses.postalCode = cardZipcodeValue.Text.Trim();
                zippcode = true;
            }
            if (line1 || line2 || city || state || zippcode)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sends the update on a fresh token and handles the result only if that token is not
        /// cancelled. The reply is then mapped to a dialog, a session-expired flow or an error
        /// message.
        /// </summary>
        private async Task UpdateCCDetails(RxPaymentMethodUpdateRequest rxPaymentUpdateRequest)
        {
            CTS = new CancellationTokenSource();
            var serviceResponse = await medicationCabinetSvc.UpdateRxPayment(CTS.Token, rxPaymentUpdateRequest);
            if (!CTS.IsCancellationRequested)
            {
                serviceResponse.OnSuccess(data =>
                {

                    // "Invalid Address" is checked first and matched case-sensitively. It wins
                    // even when a status also reports success, and its OK closes the screen.
                    if (data.addressStatus != null && data.addressStatus.Contains("Invalid Address"))
                    {
                        ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Enter_Valid_Address_Text"), Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                    }

                    else if ((data.status != null && data.status.ToLower().Contains("Success".ToLower())) || (data.addressStatus != null && data.addressStatus.ToLower().Contains("Success".ToLower())))
                    {
                        ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Credit_Card_Updated_Text"), Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                    }

                    else
                    {
                        // Any other reply gets the timeout message, and OK leaves the form open
                        // for another try.
                        ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"), Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                    }

                }).OnInvalidSession(() =>
                {
                    // An expired session is handed to the app-wide handler with the current
                    // activity.
                    MainApp.Me.HandleSessionExpired(Activity);
                });

                // Service errors show the same timeout message as an unrecognised reply and keep
                // the screen open.
                serviceResponse.OnError(ex =>
                {
                    ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"), Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                });
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Records the cancel action before closing, without saving anything.
            Com.Adobe.Mobile.Analytics.TrackAction("credit card actions",
                                                AdobeAnalyticsHelper.CreateActionAnalytics
                                                (true,
                                                "health4me:medicine cabinet:checkout:checkout summary:credit card:cancel",
                                                "health4me:settings:billing and shipping:credit card summary:edit card",
                                                null
                                                ));
            GoBack();
        }
        /// <summary>
        /// Dismisses only the most recent message dialog, then finishes the host activity if one is
        /// set.
        /// </summary>
        private void GoBack()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
            if (mActivity != null)
            {
                mActivity.Finish();
            }
        }

        private void OkAction()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        /// <summary>
        /// Builds an alert through AlertUtils and keeps the shown instance in dialog for OkAction
        /// and GoBack. The builder itself is not kept. SetCancelable(true) lets the back key close
        /// the alert without running either action.
        /// </summary>
        private void ShowDialog(string title, string message, string buttonText, Action action1, string buttonText2, Action action2)
        {
            Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(mActivity,
                         title,
                         message,
                         buttonText,
                         action1,
                         buttonText2,
                         action2);

            builder.Create();
            dialog = builder.Show();
            dialog.SetCancelable(true);
        }

        /// <summary>
        /// Closes a still-showing spinner together with the fragment, then drops the reference.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            DismissDialog();
            loadingIndicatorDialog = null;
        }
    }
}
