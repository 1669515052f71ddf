/*
 * Shows the confirmation screen after a prescription checkout and fills it from two sources: the
 * host MedicationDrawerActivity's selected prescriptions and shipping method, and the
 * prescriptionOrder response assigned to the public property. OnCreateView splits the selected
 * prescriptions into refill, renewal and mail-order lists, looks up every view, and hides the
 * three order cards. OnStart then awaits getOrderConfirmationData and calls initializeUI. That
 * method writes the item count, the prices and the order numbers, shows a card for each order type
 * the response contains, and adds one name row per prescription. The back button relaunches the
 * drawer activity with ClearTop after resetting its static order-summary flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using CrossCarrier.Services;
using CrossCarrier.Model;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Lifecycle order matters here: views and the categorized lists come from OnCreateView, and
    /// they must exist before OnStart fills them in initializeUI.
    /// </summary>
    public class MedicineOrderConfirmationFragment : Fragment
	{
        private TextView orderEstimateTextView;
        private TextView orderPriceTextView;
        private TextView shippingPriceTextView;
        private TextView totalPriceTextView;
        private TextView orderNumberTextView;
        private TextView nameTextView;
        private TextView renewNumberTextView;
        private TextView transferNumberTextView;
        private TextView transferNameTextView;
        private ProgressBar loadingBar;
        private LinearLayout prescriptionNameListView;
        private LinearLayout renewPrescriptionNameListView;
        private LinearLayout transferPrescriptionNameListView;

        private Button backToMedicineCabinetButton;

        private CardView refillCardView;
        private CardView renewCardView;
        private CardView transferCardView;

        /// <summary>
        /// Resolved once in OnCreate from the App container.
        /// </summary>
        private IMedicineCabinetService medicationCabinetSvc;
        private System.Threading.CancellationTokenSource CTS;

        /// <summary>
        /// Taken from the matching detail object of prescriptionOrder; each is shown only when it
        /// is non-empty.
        /// </summary>
        private string orderNumber;
        private string renewOrderNumber;
        private string transferRequestNumber;
        private string userName;

        /// <summary>
        /// Needs to be assigned by the caller before the fragment starts, because initializeUI
        /// reads its three detail objects directly; if it is null, the outer catch ends the fill at
        /// the first read.
        /// </summary>
        public PrescriptionsOrderResponse prescriptionOrder { get; set; }
        MedicationDrawerActivity activity;
        View mainView;

        /// <summary>
        /// Maps a category name from MedicationDrawerUtilities.prescriptionCategories to the
        /// prescriptions in that category; set only when a non-empty selection exists.
        /// </summary>
        Dictionary<string, List<PrescriptionList>> prescriptionDictionary;

        private List<PrescriptionList> selectedPrescriptionList;
        /// <summary>
        /// Each of these stays null when its category is missing, and a null list makes
        /// initializeUI skip that section's rows.
        /// </summary>
        private List<PrescriptionList> refillsList;
        private List<PrescriptionList> renewalsList;
        private List<PrescriptionList> mailOrderList;

        /// <summary>
        /// Records the analytics screen state and resolves the medicine cabinet service before any
        /// view exists.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Com.Adobe.Mobile.Analytics.TrackState("health4me:prescriptions:medicine cabinet:order confirmation",
                AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:order confirmation"));

            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();
        }

        /// <summary>
        /// base.OnStart runs first, then initializeUI runs only after the awaited task finishes.
        /// Because getOrderConfirmationData contains no await, its task is already complete, so
        /// initializeUI runs before OnStart returns. Async void means any exception here cannot be
        /// observed by the caller.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            await getOrderConfirmationData();
            initializeUI();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false because the fragment manager attaches the returned
            // view itself.
            View view = inflater.Inflate(Resource.Layout.fragment_med_drwr_order_confirmation, container, false);

            mainView = view;
            // Direct cast, so this fragment has to be hosted by MedicationDrawerActivity; any
            // other host throws InvalidCastException here.
            activity = (MedicationDrawerActivity)Activity;

            // Categorizes only a non-null, non-empty selection; otherwise all three lists stay
            // null.
            if (activity.selectedPrescriptionList != null && activity.selectedPrescriptionList.Count > 0)
            {
                prescriptionDictionary = MedicationDrawerUtilities.categorizeSelectedPrescriptionList(activity.selectedPrescriptionList);

                // Index 0 feeds refills, 1 renewals and 2 mail orders; a category absent from the
                // dictionary leaves its list null instead of throwing KeyNotFoundException.
                if (prescriptionDictionary.ContainsKey(MedicationDrawerUtilities.prescriptionCategories[0]))
                {
                    refillsList = prescriptionDictionary[MedicationDrawerUtilities.prescriptionCategories[0]];
                }

                if (prescriptionDictionary.ContainsKey(MedicationDrawerUtilities.prescriptionCategories[1]))
                {
                    renewalsList = prescriptionDictionary[MedicationDrawerUtilities.prescriptionCategories[1]];
                }

                if (prescriptionDictionary.ContainsKey(MedicationDrawerUtilities.prescriptionCategories[2]))
                {
                    mailOrderList = prescriptionDictionary[MedicationDrawerUtilities.prescriptionCategories[2]];
                }
            }

            // The toolbar title is set only when the host derives from
            // BaseActivityActionBarActivity, but the up arrow below is disabled on the cast
            // activity in every case.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfimation"));
            }
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(false);

            // Must run before returning so initializeUI in OnStart finds populated view fields.
            setupUIReferences(view);

            return view;
        }

        /// <summary>
        /// Tracks the same analytics state again, so a visit is recorded on creation and on every
        /// resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // A fresh token source is created on each resume.
            CTS = new System.Threading.CancellationTokenSource();

            Com.Adobe.Mobile.Analytics.TrackState("health4me:prescriptions:medicine cabinet:order confirmation",
                AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:order confirmation"));
        }

        /// <summary>
        /// The whole body sits in a try block, so any exception stops filling the screen partway
        /// and leaves later fields as they were.
        /// </summary>
        private void initializeUI()
        {
            try
            {
                if (activity != null)
                {

                    // Removing the handler before adding it keeps exactly one subscription even
                    // though OnStart, and therefore this method, runs again each time the fragment
                    // becomes visible.
                    backToMedicineCabinetButton.Click -= BackToMedicineCabinetButton_Click;
                    backToMedicineCabinetButton.Click += BackToMedicineCabinetButton_Click;
                    // Cleared first so a repeated OnStart does not append a second copy of each
                    // name row.
                    prescriptionNameListView.RemoveAllViews();
                    renewPrescriptionNameListView.RemoveAllViews();
                    transferPrescriptionNameListView.RemoveAllViews();
                    // Built as the localized prefix, the count of all selected prescriptions, and
                    // the localized suffix; for example, three selected items produce prefix + "3"
                    // + suffix.
                    orderEstimateTextView.Text = Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmationExstimate") + activity.selectedPrescriptionList.Count + Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmationEstimateItems");
                    orderPriceTextView.Text = MedicationDrawerUtilities.calculateTotalCost(activity.selectedPrescriptionList);
                    // The shipping amount is shown with a literal dollar prefix, independent of
                    // the cost string's own format.
                    shippingPriceTextView.Text = "$" + activity.selectedShippingMethod.amount;


                    // If the computed cost contains the localized "price not available" text, no
                    // sum is attempted and the total shows the NA label followed by that text.
                    if (MedicationDrawerUtilities.calculateTotalCost(activity.selectedPrescriptionList).Contains(Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA")))
                    {
                        var totalEstimate = new Android.Text.SpannableString(Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PriceNAEstimateTotal"));

                        // The span covers the full label, from index 0 to its length.
                        totalEstimate.SetSpan(new Android.Text.Style.StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, totalEstimate.ToString().Length, Android.Text.SpanTypes.ExclusiveExclusive);
                        totalPriceTextView.Text = "";
                        totalPriceTextView.Append(totalEstimate + " " + Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA"));
                    }
                    else
                    {
                        var totalEstimate = new Android.Text.SpannableString(Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmationEstimateTotal"));

                        totalEstimate.SetSpan(new Android.Text.Style.StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, totalEstimate.ToString().Length, Android.Text.SpanTypes.ExclusiveExclusive);
                        totalPriceTextView.Text = "";

                        decimal orderPrice = 0;

                        var strOrderPrice = MedicationDrawerUtilities.calculateTotalCost(activity.selectedPrescriptionList);
                        decimal outValue;

                        // Sums the order cost and the shipping cost. For example, cost "12.50"
                        // plus shipping 5.00 gives 17.50, and the total becomes the label followed
                        // by "17.50".
                        if (decimal.TryParse(strOrderPrice, out outValue))
                        {
                            orderPrice = outValue + Convert.ToDecimal(activity.selectedShippingMethod.amount);
                        }
                        else
                        {
                            // Fallback for a cost string that does not parse, such as "$12.50":
                            // the first character is dropped and "12.50" is converted.
                            // Convert.ToDecimal throws FormatException if the rest is still not
                            // numeric, and the outer catch then ends the fill.
                            orderPrice = Convert.ToDecimal(strOrderPrice.Substring(1, strOrderPrice.Length - 1)) + Convert.ToDecimal(activity.selectedShippingMethod.amount);
                        }
                        totalPriceTextView.Append(totalEstimate + orderPrice.ToString());
                    }

                    //initialize the values
                    orderNumber = string.Empty;
                    // Reset before the lookups so the refill number line stays empty when the
                    // response has no refill order.
                    orderNumberTextView.Text = string.Empty;

                    // All three cards start Gone from setupUIReferences; each one becomes visible
                    // only when its detail object exists, so one response can show one, two or all
                    // three cards.
                    if (prescriptionOrder.refillOrderDetails != null)
                    {
                        refillCardView.Visibility = ViewStates.Visible;
                    }
                    if (prescriptionOrder.renewOrderDetails != null)
                    {
                        renewCardView.Visibility = ViewStates.Visible;
                    }
                    if (prescriptionOrder.transferOrderDetails != null)
                    {
                        transferCardView.Visibility = ViewStates.Visible;
                    }


                    try
                    {
                        if (prescriptionOrder.refillOrderDetails != null)
                        {
                            orderNumber = prescriptionOrder.refillOrderDetails?.orderNumber;
                        }
                        if (prescriptionOrder.renewOrderDetails != null)
                        {
                            renewOrderNumber = prescriptionOrder.renewOrderDetails?.orderNumber;
                        }
                        if (prescriptionOrder.transferOrderDetails != null)
                        {
                            transferRequestNumber = prescriptionOrder.transferOrderDetails?.orderNumber;

                        }
                    }
                    catch (Exception ex)
                    {

                    }

                    // Each number line reads "<localized label> #<number>"; for example, order
                    // number 1001 gives "<label> #1001". Transfers use their own "transfer
                    // request" label.
                    if (!string.IsNullOrEmpty(orderNumber))
                    {
                        orderNumberTextView.Text = string.Format("{0} #{1}", Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmationPageOrder"), orderNumber);
                    }
                    if (!string.IsNullOrEmpty(renewOrderNumber))
                    {
                        renewNumberTextView.Text = string.Format("{0} #{1}", Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmationPageOrder"), renewOrderNumber);
                    }
                    if (!string.IsNullOrEmpty(transferRequestNumber))
                    {
                        transferNumberTextView.Text = string.Format("{0} #{1}", Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmationTransferRequest"), transferRequestNumber);
                    }
                    var prescriptionsNameList = new List<string>();

                    if (refillsList != null)
                    {
                        foreach (var prescription in refillsList)
                        {
                            try
                            {
                                var prescriptionName = new TextView(activity);
                                prescriptionName.Text = prescription.prescriptionName;
                                prescriptionName.Gravity = GravityFlags.Left;

                                var prescriptionPrice = new TextView(activity);
                                prescriptionPrice.Gravity = GravityFlags.Right;
                                // A copay of exactly "0.00" or the empty string counts as no price
                                // and gets the NA text. A null copay takes the else branch and
                                // becomes an empty string.
                                if (prescription.copay == "0.00" || prescription.copay == string.Empty)
                                {
                                    prescriptionPrice.Text = Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                                }
                                else
                                {
                                    prescriptionPrice.Text = prescription.copay ?? "";
                                }

                                // Only the name view is added to the refill list layout.
                                prescriptionNameListView.AddView(prescriptionName);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                    var renewNameList = new List<string>();

                    if (renewalsList != null)
                    {
                        foreach (var prescription in renewalsList)
                        {
                            try
                            {
                                var prescriptionName = new TextView(activity);
                                prescriptionName.Text = prescription.prescriptionName;
                                prescriptionName.Gravity = GravityFlags.Left;

                                var prescriptionPrice = new TextView(activity);
                                prescriptionPrice.Gravity = GravityFlags.Right;
                                if (prescription.copay == "0.00" || prescription.copay == string.Empty)
                                {
                                    prescriptionPrice.Text = Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                                }
                                else
                                {
                                    prescriptionPrice.Text = prescription.copay ?? "";
                                }

                                // Renewal names go to their own layout, matching the renew card.
                                renewPrescriptionNameListView.AddView(prescriptionName);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }

                    var transferNameList = new List<string>();

                    // Mail-order prescriptions fill the transfer card.
                    if (mailOrderList != null)
                    {
                        foreach (var prescription in mailOrderList)
                        {
                            try
                            {
                                var prescriptionName = new TextView(activity);
                                prescriptionName.Text = prescription.prescriptionName;
                                prescriptionName.Gravity = GravityFlags.Left;

                                var prescriptionPrice = new TextView(activity);
                                prescriptionPrice.Gravity = GravityFlags.Right;

                                if (prescription.copay == "0.00" || prescription.copay == string.Empty)
                                {
                                    prescriptionPrice.Text = Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA");
                                }
                                else
                                {
                                    prescriptionPrice.Text = prescription.copay ?? "";
                                }

                                // The transfer header title is set only when at least one
                                // mail-order prescription exists, and it is rewritten with the
                                // same text for each item.
                                transferNameTextView.Text = Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_TransferHeaderTitle");


                                transferPrescriptionNameListView.AddView(prescriptionName);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }

                }
            }
            catch (Exception exee)
            {

            }
        }

        private async Task getOrderConfirmationData()
        {
        }

        /// <summary>
        /// Relaunches the drawer activity instead of popping the back stack.
        /// </summary>
        private void BackToMedicineCabinetButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent(activity, typeof(MedicationDrawerActivity));

            // The static flag is cleared before the start call, so the relaunched drawer activity
            // sees the order summary as not shown.
            MedicationDrawerActivity._isOrderSummarysShown = false;

            // ClearTop finishes the activities above an existing MedicationDrawerActivity in the
            // task, so this confirmation flow is removed.
            intent.AddFlags(ActivityFlags.ClearTop);
            activity.StartActivity(intent);
        }


        /// <summary>
        /// Undoes uiNonAccessible: restores full opacity and hides the loading bar.
        /// </summary>
        private void uiAccessible()
        {
            mainView.Alpha = 1f;
            loadingBar.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Dims the whole screen to 30 percent opacity and shows the loading bar while work is
        /// pending.
        /// </summary>
        private void uiNonAccessible()
        {
            mainView.Alpha = 0.3f;
            loadingBar.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Every lookup uses the inflated view passed in, because the fragment's own View property
        /// is not set yet when this runs inside OnCreateView.
        /// </summary>
        private void setupUIReferences(View view)
        {

            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);
            orderEstimateTextView = view.FindViewById<TextView>(Resource.Id.txt_med_cabinet_order_number);
            orderPriceTextView = view.FindViewById<TextView>(Resource.Id.order_price_text_view);
            shippingPriceTextView = view.FindViewById<TextView>(Resource.Id.shipping_price_text_view);
            totalPriceTextView = view.FindViewById<TextView>(Resource.Id.total_price_text_view);
            orderNumberTextView = view.FindViewById<TextView>(Resource.Id.order_number_text_view);
            nameTextView = view.FindViewById<TextView>(Resource.Id.name_text_view);
            prescriptionNameListView = view.FindViewById<LinearLayout>(Resource.Id.prescription_name_list_view);
            renewPrescriptionNameListView = view.FindViewById<LinearLayout>(Resource.Id.renew_prescription_name_list_view);
            transferPrescriptionNameListView = view.FindViewById<LinearLayout>(Resource.Id.transfer_prescription_name_list_view);
            backToMedicineCabinetButton = view.FindViewById<Button>(Resource.Id.btn_medicine_cabinet_back_to_cabinet);
            transferNameTextView = view.FindViewById<TextView>(Resource.Id.transfer_name_text_view);
            refillCardView = view.FindViewById<CardView>(Resource.Id.refill_card_view);
            renewCardView = view.FindViewById<CardView>(Resource.Id.renew_card_view);
            transferCardView = view.FindViewById<CardView>(Resource.Id.transfer_card_view);
            renewNumberTextView = view.FindViewById<TextView>(Resource.Id.renew_number_text_view);
            transferNumberTextView = view.FindViewById<TextView>(Resource.Id.transfer_number_text_view);


            // All three order number lines use the brand's primary color.
            orderNumberTextView.SetTextColor(BrandManager.GetPrimaryColor());
            renewNumberTextView.SetTextColor(BrandManager.GetPrimaryColor());
            transferNumberTextView.SetTextColor(BrandManager.GetPrimaryColor());

            BrandManager.SetStandardPositiveButtonDrawable(backToMedicineCabinetButton, Activity);

            //texts
            var transferFooterDisclaimer = view.FindViewById<TextView>(Resource.Id.transfer_footer_text_view);
            transferFooterDisclaimer.Text = Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_TransferFooterText");

            // Hidden at creation so that only the order types present in prescriptionOrder appear
            // after initializeUI.
            refillCardView.Visibility = ViewStates.Gone;
            renewCardView.Visibility = ViewStates.Gone;
            transferCardView.Visibility = ViewStates.Gone;
        }
    }
}
