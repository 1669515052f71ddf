/*
 * Drives the checkout summary for medicine orders. It fills the payment, shipping address, billing
 * address and shipping method cards, then submits either a reorder or a payment of an outstanding
 * balance. OnCreateView binds views and caches the host MedicationDrawerActivity, and OnStart
 * loads addresses, payment methods and shipping methods in that order. Each load reuses data
 * already stored on the activity and calls the service only when that data is missing. The
 * activity is the shared state: the fetched lists, the selected shipping method and its static
 * card and address indexes live there and are read again when the order is placed. A dueBalance in
 * the shared data holder that is non-empty and not "0" switches the whole screen into
 * balance-payment mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Only a MedicationDrawerActivity can host this fragment. OnCreateView casts Activity to that
    /// type, and the cast throws for any other host.
    /// </summary>
    public class MedicationCheckoutContinueFragment : Fragment
    {      
        /// <summary>
        /// Resolved in OnCreate and used for every remote call. It is null until then.
        /// </summary>
        private IMedicineCabinetService medicationCabinetSvc;

        private MedicationDrawerActivity activity;
        /// <summary>
        /// Holds the same list instance as the activity's selectedPrescriptionList when that
        /// exists, otherwise an empty list. Totals computed from it therefore follow any later
        /// changes the activity makes to that list.
        /// </summary>
        private List<PrescriptionList> selectedPrescriptionList;

        private ProgressBar loadingBar;
        private CardView paymentMethodCard;
        private CardView shippingAddressCard;
        private CardView shippingMethodCard;
        private CardView billingAddressCard;

        private TextView refillsHeader;
        private TextView renewalsHeader;
        private TextView mailOrderHeader;
        private TextView renewalFooter;
        private TextView mailOrderFooter;

        private TextView totalTitleTextView;
        private TextView totalValueTextView;

        private TextView paymentMethodTitleTextView;
        private TextView cardTypeTextView;
        private TextView cardDigitsTextView;

        private TextView shippingAddressTitleTextView;
        private TextView shippingAddressValueTextView;

        private TextView shippingMethodTitleTextView;
        private TextView shippingMethodValueTextView;

        private TextView changeShippingAddressButton;
        private Button changePaymentMethodButton;
        private Button changeShippingMethodButton;

        private Button placeOrderButton;
        private Button cancelOrderButton;

        /// <summary>
        /// Replaced before each service call. After each await the code checks this field's
        /// IsCancellationRequested before touching views. OnDestroy cancels only the most recent
        /// source, which is enough because the loads run one after another.
        /// </summary>
        private CancellationTokenSource CTS;
        private List<ShippingMethod> ShippingMethodList;
        private Model.Address userShippingAddress;
        private ShippingMethod selectedShippingMethod;
        /// <summary>
        /// List dialog for choosing a shipping method. It is kept so the item click handler can
        /// cancel it.
        /// </summary>
        private AlertDialog SpinnerDialog;

        public RxShippingAddressList rxShippingAddresses { get; set; }
        private View mainView;
        /// <summary>
        /// The most recent dialog created by ShowAlert. DismissAlert closes only this one, not the
        /// dialogs built by creditCardAlert or changeShippingMethodAlert.
        /// </summary>
        AlertDialog dialog;
        /// <summary>
        /// Payment methods for this screen. It is null after a failed fetch, and null counts as
        /// having no card. A balance payment and changing the shipping method both require it to be
        /// non-null.
        /// </summary>
        private List<RxPaymentMethod> paymentMethod;
        /// <summary>
        /// Set when some medicines failed, so that ShowConfirmationPage can pass this response to
        /// the confirmation screen once the user picks Continue.
        /// </summary>
        public PrescriptionsOrderResponse rxOrderResponse { get; set; }
        private TextView billingAddressTitleTextView;
        private TextView billingAddressValueTextView;
        private AlertDialog.Builder previousBalanceCheckoutAlert;

        /// <summary>
        /// Records the analytics page state, enables the options menu and resolves the service.
        /// Views do not exist yet, so no UI work is done here.
        /// </summary>
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            //Set State
            Com.Adobe.Mobile.Analytics.TrackState("health4me:medicine cabinet:checkout:checkout summary", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:medicine cabinet:checkout:checkout summary"));
            SetHasOptionsMenu(true);

            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();
        }

        /// <summary>
        /// Fills the order total and its bold title. It runs on every OnStart, so the total is
        /// recomputed after returning from the billing screens.
        /// </summary>
        private void initializeView()
        {
            // Balance-mode check, repeated in setupUIReferences and PlaceOrderButton_Click: any
            // non-empty value other than the exact string "0" counts. For example, "25.10" shows "
            // $25.10", while "" or "0" falls through to the computed prescription total.
            if (DataHolder.DataHolder.Instance.dueBalance.Length > 0 && !DataHolder.DataHolder.Instance.dueBalance.Equals("0"))
            {
                totalValueTextView.Text = " $" + DataHolder.DataHolder.Instance.dueBalance;
            }
            else
            {
                totalValueTextView.Text = " " + MedicationDrawerUtilities.calculateTotalCost(selectedPrescriptionList);
            }

            // If the computed total contains the localized price-not-available text, the title
            // uses the estimated-total wording instead of the plain order total.
            if (this.totalValueTextView.Text.Contains(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA")))
            {
                SpannableString priceNASpannableString = new SpannableString(Localization.SharedLocalization.GetString("MedicineCabinet_PriceNAEstimateTotal"));
                priceNASpannableString.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, priceNASpannableString.ToString().Length, SpanTypes.ExclusiveExclusive);
                // The text is cleared and the spannable is then appended, so the bold style
                // covering the whole string stays on the view.
                this.totalTitleTextView.Text = "";
                this.totalTitleTextView.Append(priceNASpannableString);
            }
            else
            {
                SpannableString totalTitleSpannableString = new SpannableString(Localization.SharedLocalization.GetString("MedicineCabinet_OrderTotal"));
                totalTitleSpannableString.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, totalTitleSpannableString.ToString().Length, SpanTypes.ExclusiveExclusive);
                this.totalTitleTextView.Text = "";
                this.totalTitleTextView.Append(totalTitleSpannableString);
            }
        }

        /// <summary>
        /// Shows the card at the given index in paymentMethod. Any exception, such as an index past
        /// the end of the list or a missing card number, is caught and shown as a toast instead of
        /// crashing the screen.
        /// </summary>
        private void setupPaymentMethodCard(int index)
        {
            try
            {
                if (paymentMethod != null)
                {
                    cardTypeTextView.Text = paymentMethod[index].cardTypeName;
                    // Every X in the card number becomes # before the number goes to
                    // StringUtils.AddPadding with "-" and 4. The next line drops the final
                    // character of the result before display.
                    string rightPadString = StringUtils.AddPadding("-", paymentMethod[index].cardNumber.Replace('X', '#'), 4);
                    cardDigitsTextView.Text = rightPadString.Substring(0, (rightPadString.Length - 1));
                }
                else
                {
                    // A null list means the fetch failed or never ran. The card type then shows
                    // "none" and the digits view keeps its previous text.
                    cardTypeTextView.Text = "none";
                }
            }
            catch (Exception ex)
            {
                Toast.MakeText(this.activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingFaliure"), ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Reads the address list cached on the activity, so it must run after
        /// loadShippingAddressData has stored that list. The same address is shown as both the
        /// shipping and the billing address.
        /// </summary>
        private void setupShippingAddressCard(int index)
        {
            try
            {
                shippingAddressValueTextView.Text = activity.rxShippingAddresses.addresses[index].GetCompleteAddressWithLineBreak();

                billingAddressValueTextView.Text = activity.rxShippingAddresses.addresses[index].GetCompleteAddressWithLineBreak();
            }
            catch (Exception ex)
            {
                Toast.MakeText(this.activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingFaliure"), ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Reads the selected shipping method from the activity. The selection dialog also writes
        /// that value, so both stay in step.
        /// </summary>
        private void setupShippingMethodCard()
        {
            try
            {
                shippingMethodValueTextView.Text = activity.selectedShippingMethod.name + " $" + activity.selectedShippingMethod.amount;

                // Removing the handler before adding it keeps exactly one attached. This method
                // runs on every OnStart, so without the removal one tap would open several
                // dialogs.
                this.changeShippingMethodButton.Click -= ChangeShippingMethodButton_Click;
                this.changeShippingMethodButton.Click += ChangeShippingMethodButton_Click;
            }
            catch (Exception ex)
            {
                Toast.MakeText(this.activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingFaliure"), ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// As an async void override, the lifecycle call returns at the first await. The three
        /// loads run in sequence, and any fetch dims the screen until uiAccessible restores it at
        /// the end.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            initializeView();
            // Created before any load, so OnDestroy has a source to cancel even when all data
            // comes from the activity cache.
            CTS = new CancellationTokenSource();
            await loadShippingAddressData();
            await loadPaymentMethodData();
            await loadShippingMethodData();
            uiAccessible();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Fetches shipping methods only when the activity holds none. Otherwise it just redraws
        /// the card from the cached selection.
        /// </summary>
        private async System.Threading.Tasks.Task loadShippingMethodData()
        {
            if (this.activity.shippingMethods == null || (this.activity.shippingMethods != null && this.activity.shippingMethods.shippingMethods == null))
            {
                uiNonAccessible();
                CTS = new CancellationTokenSource();
                var response = await this.medicationCabinetSvc.GetShippingMethods(CTS.Token);
                // The fragment may have been destroyed during the await. A cancelled source means
                // OnDestroy ran, so nothing is written to the views.
                if (!CTS.IsCancellationRequested)
                {
                    if (response != null && response.Status == ServiceResponseStatus.Ok)
                    {
                        ShippingMethods shippingMethodResponse = response.Data;
                        // The second entry, index 1, becomes the default selection on both this
                        // fragment and the activity, so the response needs at least two methods.
                        selectedShippingMethod = shippingMethodResponse.shippingMethods[1];
                        this.activity.shippingMethods = response.Data;
                        this.activity.selectedShippingMethod = shippingMethodResponse.shippingMethods[1];
                        setupShippingMethodCard();
                    }
                    else if (Activity != null)
                    {
                        Toast.MakeText(this.activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingFaliure"), ToastLength.Long).Show();
                    }
                }
            } 
            else
            {
                setupShippingMethodCard();
            }
        }

        /// <summary>
        /// Uses activity.rxPaymentMethods as a cache, and an empty list triggers a fetch. That list
        /// must be non-null, because Count is read directly.
        /// </summary>
        private async System.Threading.Tasks.Task loadPaymentMethodData()
        {
            if (this.activity.rxPaymentMethods.Count == 0)
            {
                uiNonAccessible();
                CTS = new CancellationTokenSource();
                var response = await medicationCabinetSvc.GetRxPayments(CTS.Token);
                if (!CTS.IsCancellationRequested)
                {
                    if (response != null && response.Status == ServiceResponseStatus.Ok)
                    {
                        paymentMethod = response.Data;
                        // An empty result leaves the activity cache empty and the card unfilled,
                        // so the next OnStart fetches again.
                        if (paymentMethod != null && paymentMethod.Count > 0)
                        {
                            this.activity.rxPaymentMethods = paymentMethod;
                            // creditCardIndex is a static on the activity. It selects the card
                            // shown here and the card charged later.
                            setupPaymentMethodCard(MedicationDrawerActivity.creditCardIndex);
                        }
                    }
                    else if (Activity != null)
                    {
                        // Null marks the failed fetch for PlaceOrderButton_Click and
                        // ChangeShippingMethodButton_Click.
                        paymentMethod = null;
                        cardTypeTextView.Text = "none";
                        Toast.MakeText(this.activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PaymentFailure"), ToastLength.Long).Show();
                    }
                }
            } else
            {
                paymentMethod = this.activity.rxPaymentMethods;
                setupPaymentMethodCard(MedicationDrawerActivity.creditCardIndex);
            }
        }

        
        /// <summary>
        /// A null cache on the activity triggers a fetch. Otherwise the card is drawn from the
        /// cached list at the static shippingAddressIndex.
        /// </summary>
        private async System.Threading.Tasks.Task loadShippingAddressData()
        {
            if (this.activity.rxShippingAddresses == null)
            {
                uiNonAccessible();
                CTS = new CancellationTokenSource();
                var response = await medicationCabinetSvc.GetRxShippingAddress(CTS.Token);
                if (!CTS.IsCancellationRequested)
                {
                    if (response != null && response.Status == ServiceResponseStatus.Ok)
                    {
                        // Stored on both this fragment and the activity. The activity copy is the
                        // one that setupShippingAddressCard and order placement read.
                        rxShippingAddresses = response.Data;
                        this.activity.rxShippingAddresses = rxShippingAddresses;
                        setupShippingAddressCard(MedicationDrawerActivity.shippingAddressIndex);
                    }
                    else if (Activity != null)
                    {
                        Toast.MakeText(this.activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingAddressRetrievalFail"), ToastLength.Long).Show();
                    }
                }
            } else
            {
                setupShippingAddressCard(MedicationDrawerActivity.shippingAddressIndex);
            }
        }

        /// <summary>
        /// Handles both submit modes after logging the analytics action. uiNonAccessible dims the
        /// screen first, and the finally block restores it on every exit path, including the early
        /// returns and the exceptions caught below.
        /// </summary>
        private async void PlaceOrderButton_Click(object sender, EventArgs e)
        {
            //Set Action
            Com.Adobe.Mobile.Analytics.TrackAction("order", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claims:order", "health4me:medicine cabinet:checkout:checkout", ""));
            uiNonAccessible();
            try
            {
                //Check for Balance and Amount
                if (DataHolder.DataHolder.Instance.dueBalance.Length > 0 && !DataHolder.DataHolder.Instance.dueBalance.Equals("0"))
                {
                    //proceed with place order service
                    CTS = new CancellationTokenSource();

                    RxPaymentMethod rxpaymentMethod = null;

                    if (paymentMethod != null)
                    {
                        rxpaymentMethod = paymentMethod[MedicationDrawerActivity.creditCardIndex];
                    }

                    // A balance payment always needs a card. The reorder path below differs: a
                    // shipping method costing "0.00" can go through without one.
                    if (paymentMethod == null)
                    {
                        creditCardAlert();
                        uiAccessible();
                        return;
                    }
                    // Sends the stored payment id and the balance string together with the card
                    // chosen at creditCardIndex.
                    var response = await medicationCabinetSvc.PlaceBalanceDueOrder(CTS.Token, DataHolder.DataHolder.Instance.paymentId, DataHolder.DataHolder.Instance.dueBalance, rxpaymentMethod);

                    if (!CTS.IsCancellationRequested)
                    {
                        // Registers handlers for the success, invalid session and error outcomes
                        // of the response.
                        response.OnSuccess(((responseData) =>
                        {
                            // On success with a result, the shared balance is replaced by the
                            // balance from the response and a confirmation alert is shown. On
                            // success without a result, a service error alert is shown instead.
                            if (responseData != null && responseData.result != null)
                            {
                                DataHolder.DataHolder.Instance.dueBalance = responseData.balanceDue;
                                // The OK action finishes the host activity, and Contact Us
                                // replaces the content with a ContactFragment. Both actions cast
                                // Activity, so they expect the fragment to still be attached when
                                // tapped.
                                previousBalanceCheckoutAlert = AlertUtils.BuildAlert(Activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_DueBalance_Header"),
                                Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_DueBalance_Success"),
                                Localization.SharedLocalization.GetString("Common_OK"), () => { ((MedicationDrawerActivity)Activity).Finish(); },
                                Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_ContactUs"), () => { ((MedicationDrawerActivity)Activity).ReplaceContactFragment(new ContactFragment()); });
                                previousBalanceCheckoutAlert.Show();
                            }
                            else
                            {
                                ShowAlert(Activity,
                                          Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ServiceError_Header"),
                                          Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ServiceError"),
                                          Localization.SharedLocalization.GetString("Common_OK"), DismissAlert,
                                          Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_ContactUs"), DismissAlertAndNavigateToContactUs);
                            }
                        }));
                        response.OnInvalidSession((() =>
                        {
                            // An expired session goes to the app-wide session handler instead of
                            // showing an error alert.
                            MainApp.Me.HandleSessionExpired(Activity);
                        }));
                        response.OnError((ex =>
                        {
                            ShowAlert(Activity,
                                      Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ServiceError_Header"),
                                      Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ServiceError"),
                                      Localization.SharedLocalization.GetString("Common_OK"), DismissAlert,
                                      Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_ContactUs"), DismissAlertAndNavigateToContactUs);
                        }));
                    }
                }
                else
                {
                    // Reorder mode. The address at shippingAddressIndex must exist. A null entry
                    // skips ordering without an alert, and a null list or an out-of-range index
                    // throws into the catch below.
                    if (activity.rxShippingAddresses.addresses[MedicationDrawerActivity.shippingAddressIndex]!= null)
                    {
                        //Reorder
                        CTS = new CancellationTokenSource();
                        // Cleared so that a partial-failure response from an earlier attempt
                        // cannot reach the confirmation page.
                        rxOrderResponse = null;

                        RxPaymentMethod rxpaymentMethod = null;

                        if (paymentMethod != null)
                        {
                            rxpaymentMethod = paymentMethod[MedicationDrawerActivity.creditCardIndex];
                        }

                        // A card is required unless the selected shipping amount is exactly the
                        // string "0.00". For example, "0.00" with no card places the order with a
                        // null payment method, while "5.95" with no card shows the no-card alert
                        // and returns.
                        if (rxpaymentMethod == null && !activity.selectedShippingMethod.amount.Equals("0.00"))
                        {
                            creditCardAlert();
                            uiAccessible();
                            return;
                        }

                        // The prescriptions are grouped by CategorizePrescriptions and sent with
                        // the activity's selected address, shipping method and card.
                        var response = await medicationCabinetSvc.RxPlaceOrder(CTS.Token, MedicationDrawerUtilities.CategorizePrescriptions(this.activity.selectedPrescriptionList), this.activity.rxShippingAddresses.addresses[MedicationDrawerActivity.shippingAddressIndex], this.activity.selectedShippingMethod, rxpaymentMethod);
                        var postOrderServiceResponse = response;

                        if (!CTS.IsCancellationRequested)
                        {
                            postOrderServiceResponse.OnSuccess(((responseData) =>
                            {
                                // did anything fail on the pharmacy side
                                if (!OkToShowPartialFailedAlert(responseData))
                                {
                                    // Reached only when no medicine was reported as failed. A
                                    // non-null status on the response counts as an order failure,
                                    // and a null status opens the confirmation screen.
                                    if (responseData != null && responseData.status != null)
                                    {
                                        ShowAlert(Activity,
                                                  Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_OrderFailed"),
                                                  Localization.SharedLocalization.GetString("MedicineCabinet_ErrorOrdering"),
                                                  Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndNavigateToContactUs,
                                                  Localization.SharedLocalization.GetString("Common_Cancel"), DismissAlert);
                                    }
                                    else
                                    {
                                        //Send the data to the confirmation
                                        MedicineOrderConfirmationFragment f = new MedicineOrderConfirmationFragment();
                                        // The order response goes to the confirmation fragment,
                                        // which then replaces this one in the activity.
                                        f.prescriptionOrder = postOrderServiceResponse.Data;
                                        this.activity.ReplaceFragment(f);
                                    }
                                }
                            }));

                            postOrderServiceResponse.OnInvalidSession((() =>
                            {
                                MainApp.Me.HandleSessionExpired(Activity);
                            }));
                            postOrderServiceResponse.OnError((ex =>
                            {
                                // In this alert, OK finishes the activity through
                                // DismissAlertAndNavigateToContactUs, and Cancel only closes the
                                // alert.
                                ShowAlert(Activity,
                                          Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_OrderFailed"),
                                          Localization.SharedLocalization.GetString("MedicineCabinet_ErrorOrdering"),
                                          Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndNavigateToContactUs,
                                          Localization.SharedLocalization.GetString("Common_Cancel"), DismissAlert);
                            }));
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Any exception from either branch, including null and index errors, ends up here
                // as a generic order-failure alert.
                ShowAlert(Activity,
                          Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_OrderFailed"),
                          Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_Error"),
                          Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndNavigateToContactUs,
                          Localization.SharedLocalization.GetString("Common_Cancel"), DismissAlert);
            }
            finally
            {
                // Runs after any alert has been shown, so the screen behind the alert looks usable
                // again.
                uiAccessible();
            }
        }

        /// <summary>
        /// Continue action of the partial-failure alert. It relies on rxOrderResponse having been
        /// set by OkToShowPartialFailedAlert.
        /// </summary>
        public void ShowConfirmationPage()
        {
            //Send the data to the confirmation
            MedicineOrderConfirmationFragment f = new MedicineOrderConfirmationFragment();
            f.prescriptionOrder = rxOrderResponse;
            this.activity.ReplaceFragment(f);
        }

        /// <summary>
        /// When the utility reports failed medicine names, this method also stores the response and
        /// shows the alert itself. For example, two failed names become two lines, joined by a
        /// newline, between the two localized message parts. It returns true only in that case, so
        /// the caller skips its own handling.
        /// </summary>
        private bool OkToShowPartialFailedAlert(PrescriptionsOrderResponse prescriptionsOrderResponse)
        {
            bool showPartialFailedAlert = false;
            List<string> failedMedicationsName = MedicationDrawerUtilities.CheckAndReturnPartialFailureMedicationNames(activity.selectedPrescriptionList, prescriptionsOrderResponse);

            if (failedMedicationsName.Count() > 0)
            { // something failed,
                showPartialFailedAlert = true;
                rxOrderResponse = prescriptionsOrderResponse;
                string combinedString = string.Join("\n", failedMedicationsName);
                var alertMessage = Localization.SharedLocalization.GetString("MedicineCabinet_PartialOrderFailed_Part1_Message") + combinedString + Localization.SharedLocalization.GetString("MedicineCabinet_PartialOrderFailed_Part2_Message");
                ShowAlert(Activity,
                          "",
                          alertMessage,
                          Localization.SharedLocalization.GetString("ContactUs_Title"), DismissAlertAndNavigateToContactUs,
                          Localization.SharedLocalization.GetString("Common_Continue"), ShowConfirmationPage);
            }
            return showPartialFailedAlert;
        }

        /// <summary>
        /// Binds the views and caches the host activity before OnStart runs. The prescription list
        /// falls back to an empty list so a total can still be computed without a selection.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.MedicationCheckoutContinueFragment, container, false);

            mainView = view;
            this.activity = (MedicationDrawerActivity)Activity;

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Common_Checkout"));
            }

            //Set references to UI elements
            setupUIReferences(view);

            if (this.activity?.selectedPrescriptionList != null)
            {
                selectedPrescriptionList = this.activity.selectedPrescriptionList;
            } else
            {
                selectedPrescriptionList = new List<PrescriptionList>();
            }

            return view;
        }

        /// <summary>
        /// Restores full opacity and hides the spinner. It is called at the end of OnStart and on
        /// every exit from the order handler.
        /// </summary>
        private void uiAccessible()
        {
            mainView.Alpha = 1;
            this.loadingBar.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Dims the whole layout and shows the spinner while a call is running. Only the appearance
        /// changes.
        /// </summary>
        private void uiNonAccessible()
        {
            mainView.Alpha = 0.3f;
            this.loadingBar.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Looks up every view, applies brand colours and attaches click handlers. Handlers are
        /// added with +=, so this must run once per inflated view, which OnCreateView does.
        /// </summary>
        private void setupUIReferences(View view)
        {
            this.loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);
            this.totalTitleTextView = view.FindViewById<TextView>(Resource.Id.checkoutSummaryTotalTitleTextView);
            this.totalValueTextView = view.FindViewById<TextView>(Resource.Id.checkoutSummaryTotalValueTextView);
            this.paymentMethodCard = view.FindViewById<CardView>(Resource.Id.cardViewPaymentMethod);
            this.shippingAddressCard = view.FindViewById<CardView>(Resource.Id.cardViewShippingAddress);
            this.shippingMethodCard = view.FindViewById<CardView>(Resource.Id.cardViewShippingMethod);
            this.billingAddressCard = view.FindViewById<CardView>(Resource.Id.cardViewBillingAddress);
            this.paymentMethodTitleTextView = view.FindViewById<TextView>(Resource.Id.checkoutPaymentMethodTitleTextView);
            paymentMethodTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            this.cardTypeTextView = view.FindViewById<TextView>(Resource.Id.checkoutPaymentMethodCardTypeTextView);
            this.cardDigitsTextView = view.FindViewById<TextView>(Resource.Id.checkoutPaymentMethodDigitsCardTextView);

            this.shippingMethodTitleTextView = view.FindViewById<TextView>(Resource.Id.checkoutShippingMethodHeadingTitleTextView);
            shippingMethodTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            this.shippingMethodValueTextView = view.FindViewById<TextView>(Resource.Id.checkoutShippingMethodValueTextView);

            this.shippingAddressTitleTextView = view.FindViewById<TextView>(Resource.Id.checkoutShippingAddressTitleTextView);
            shippingAddressTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            this.shippingAddressValueTextView = view.FindViewById<TextView>(Resource.Id.checkoutShippingAddressValueTextView);

            this.billingAddressTitleTextView = view.FindViewById<TextView>(Resource.Id.checkoutBillingAddressTitleTextView);
            billingAddressTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            this.billingAddressValueTextView = view.FindViewById<TextView>(Resource.Id.checkoutBillingAddressValueTextView);

            this.changePaymentMethodButton = view.FindViewById<Button>(Resource.Id.checkoutPaymentMethodChangeButton);
            this.changeShippingAddressButton = view.FindViewById<TextView>(Resource.Id.checkoutShippingAddressChangeButton);
            this.changeShippingMethodButton = view.FindViewById<Button>(Resource.Id.checkoutShippingMethodChangeButton);

            this.placeOrderButton = view.FindViewById<Button>(Resource.Id.medicineCabinetPlaceOrderButton);
            this.cancelOrderButton = view.FindViewById<Button>(Resource.Id.medicineCabinetCancelButton);
            BrandManager.SetStandardPositiveButtonDrawable(this.placeOrderButton, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(this.changeShippingMethodButton, Activity);

            // The cancel button is hidden here, so CancelOrderButton_Click runs only if something
            // makes the button visible again.
            this.cancelOrderButton.Visibility = ViewStates.Gone;
            this.placeOrderButton.Click += PlaceOrderButton_Click;
            this.cancelOrderButton.Click += CancelOrderButton_Click;

            #region Policy Link Setting
            TextView pricingPolicyLink = view.FindViewById<TextView>(Resource.Id.pricingPolicyLInkTextView);
            pricingPolicyLink.Clickable = true;
            var pricingPolicyLinkText = "<u>" + "Shipping and Pricing Policy" + "</u>";
            // The HTML u tags underline the text, and the blue colour set next makes it look like
            // a link.
            pricingPolicyLink.TextFormatted = Android.Text.Html.FromHtml(pricingPolicyLinkText);
            pricingPolicyLink.SetTextColor(Android.Graphics.Color.Blue);
            pricingPolicyLink.Click += (object sender, EventArgs e) =>
            {
                // The PDF address is prefixed with an embedded document viewer address so the web
                // view activity can render the file. The title and url are passed as intent
                // extras.
                string googleURL = "http://docs.google.com/gview?embedded=true&url=";
                Intent i = new Intent(this.Activity, typeof(BasicWebViewActivity));
                i.PutExtra("title", "Shipping and Pricing Policy");
                i.PutExtra("url", googleURL + "https://www.pharmacy.example/content/dam/rxmember/Most%20Used%20Forms%20-%20Public/Shipping%20and%20Pricing%20Policy%20Form.pdf");
                StartActivity(i);

            };
            #endregion

            paymentMethodCard.Click += paymentMethodCard_Click;
            shippingAddressCard.Click += shippingAddress_Click;

            // Balance mode hides the shipping cards and the policy link and relabels the submit
            // button. This matches the branch in PlaceOrderButton_Click that sends no address or
            // shipping method.
            if (DataHolder.DataHolder.Instance.dueBalance.Length > 0 && !DataHolder.DataHolder.Instance.dueBalance.Equals("0"))
            {
                placeOrderButton.Text = "Make Payment";
                pricingPolicyLink.Visibility = ViewStates.Gone;
                shippingAddressCard.Visibility = ViewStates.Gone;
                shippingMethodCard.Visibility = ViewStates.Gone;
            }
            else
            {
                pricingPolicyLink.Visibility = ViewStates.Visible;
                shippingAddressCard.Visibility = ViewStates.Visible;
                shippingMethodCard.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Opens the billing screen in credit card mode after setting the static flag, which
        /// OnDestroy resets. When the user returns, OnStart redraws the cards from the activity
        /// cache.
        /// </summary>
        private void paymentMethodCard_Click(object sender, EventArgs e)
        {
            Intent billingIntent = new Intent(this.Activity, typeof(BillingActivity));
            billingIntent.PutExtra("BillingType", BillingType.CreditCard.ToString());
            MedicationDrawerActivity.IsFromMedicineCabinetScreen = true;
            this.Activity.StartActivity(billingIntent);
        }

        /// <summary>
        /// Works like the payment card handler but opens billing in shipping address mode.
        /// </summary>
        private void shippingAddress_Click(object sender, EventArgs e)
        {
            Intent billingIntent = new Intent(this.Activity, typeof(BillingActivity));
            billingIntent.PutExtra("BillingType", BillingType.ShippingAddress.ToString());
            MedicationDrawerActivity.IsFromMedicineCabinetScreen = true;
            this.Activity.StartActivity(billingIntent);
        }

        /// <summary>
        /// Closes the tracked alert and finishes the host activity. It does not open a contact
        /// screen itself.
        /// </summary>
        private void DismissAlertAndNavigateToContactUs()
        {
            DismissAlert();
            activity.Finish();

        }
        /// <summary>
        /// Clears the shared selection and pops two back-stack entries to leave checkout. The
        /// null-conditional calls make it do nothing when the fragment is detached.
        /// </summary>
        private void CancelOrderButton_Click(object sender, EventArgs e)
        {
            activity?.selectedPrescriptionList?.Clear();
            activity?.FragmentManager?.PopBackStack();
            activity?.FragmentManager?.PopBackStack();
        }


        /// <summary>
        /// With no payment method, only an alert is shown. Otherwise the activity's shipping
        /// methods open in a list dialog, and tapping an item updates the selection.
        /// </summary>
        void ChangeShippingMethodButton_Click(object sender, System.EventArgs e)
        {
               if (paymentMethod == null)
                {
                    changeShippingMethodAlert();
                }else
                {
                    LayoutInflater inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
                    View view = inflater.Inflate(Resource.Layout.Dialog_ShippingMethod_List, null);
                    ListView shipment = ((ListView)view.FindViewById(Resource.Id.ShippingMethod_list));

                    ShippingmethodAdapter adapter = new ShippingmethodAdapter(this.Activity, activity.shippingMethods.shippingMethods);
                    shipment.Adapter = adapter;

                    // A new list view and handler are created for each dialog, so handlers do not
                    // pile up across openings.
                    shipment.ItemClick += shipment_MethodClicked;

                    var builder = new AlertDialog.Builder(this.Activity);
                    builder.SetView(view);
                    builder.SetTitle(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_SelectAMethod"));
                    SpinnerDialog = builder.Create();
                    SpinnerDialog.Show();
                    
                }

            }

        /// <summary>
        /// Closes the dialog, stores the tapped method on the activity where order placement reads
        /// it, and shows its name and amount. The total is not recomputed here.
        /// </summary>
        private void shipment_MethodClicked(object sender, AdapterView.ItemClickEventArgs e)
            {
            if (SpinnerDialog != null)
            {
                SpinnerDialog.Cancel();
            }
            ListView listView = (ListView)sender;
            var shippingData = activity.shippingMethods.shippingMethods[e.Position];
            var item = shippingData.name + " $" + shippingData.amount;
            activity.selectedShippingMethod = activity.shippingMethods.shippingMethods[e.Position];
            this.shippingMethodValueTextView.Text = item;
            }

        /// <summary>
        /// OK only closes the alert. Add Card opens billing in credit card mode, the same way
        /// tapping the payment card does.
        /// </summary>
        private void changeShippingMethodAlert()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(activity);
            alert.SetMessage(Localization.SharedLocalization.GetString("MedicineCabinet_ChangeShippingMethod"));
            alert.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                dialogNoAction();
            });
            alert.SetNegativeButton(Localization.SharedLocalization.GetString("MedicineCabinet_AddCard"), (senderAlert, args) =>
            {
                dialogNoAction();

                Intent billingIntent = new Intent(this.Activity, typeof(BillingActivity));
                billingIntent.PutExtra("BillingType", BillingType.CreditCard.ToString());
                MedicationDrawerActivity.IsFromMedicineCabinetScreen = true;
                this.Activity.StartActivity(billingIntent);

            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Empty action passed to dialog buttons, because the dialog closes by itself when a button
        /// is pressed.
        /// </summary>
        private void dialogNoAction()
        {

        }

        /// <summary>
        /// Shown before an order call when no card is available. It has only an OK button.
        /// </summary>
        private void creditCardAlert()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(activity);
            alert.SetMessage(Localization.SharedLocalization.GetString("MedicineCabinet_NoCreditCard"));
            alert.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                dialogNoAction();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closes only the dialog stored by ShowAlert, and only while it is still on screen.
        /// </summary>
        public void DismissAlert()
        {
            if (dialog != null && dialog.IsShowing)
                dialog.Dismiss();
        }

        /// <summary>
        /// Builds the dialog through AlertUtils and stores it so DismissAlert can close it. A later
        /// call replaces the stored dialog.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            AlertDialog.Builder alert = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Cancels the latest request so pending awaits skip their UI work, and resets the static
        /// flag. If the activity is not finishing, the cached address list is cleared and shipping
        /// methods are set to null, so the next checkout in the same activity fetches shipping
        /// methods again.
        /// </summary>
        public override void OnDestroy()
        {
            if (CTS != null)
                this.CTS.Cancel();

            MedicationDrawerActivity.IsFromMedicineCabinetScreen = false;

            if (this.activity != null && !this.activity.IsFinishing)
            {
                this.activity?.shippingAddressList?.Clear();
                this.activity.shippingMethods = null;
            }
            base.OnDestroy();
        }
    }
}
