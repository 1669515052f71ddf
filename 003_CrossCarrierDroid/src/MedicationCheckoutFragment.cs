/*
 * Shows a checkout screen for the prescriptions the host activity has selected, grouped into
 * refills, renewals and mail orders, with an order total and a place-order action. OnCreateView
 * takes the activity's selected list and splits it by category. OnStart then builds one swipeable
 * list per category that is present, fills in the total, dims the screen and fetches the user's
 * payment methods to pick a default card. Swiping an item away calls back into
 * GetUpdatedMedicationList, which trims the lists, hides emptied sections and recomputes the
 * total, or leaves the screen once nothing is left. Shipping methods, the chosen shipping method
 * and address, and the selected prescriptions live on the host activity and are shared with other
 * checkout screens. OnCreateView must run before OnStart, because OnStart reads the view
 * references and the category dictionary it sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Java.Lang;
using Newtonsoft.Json;
using Task = System.Threading.Tasks.Task;
using Autofac;
using System.Threading;
using static Android.Widget.AdapterView;
using static Android.Widget.TimePicker;
using CrossCarrier;

namespace CrossCarrier.Droid
{
    public class MedicationCheckoutFragment : Fragment, MedicationListChangeListener
    {
        /// <summary>
        /// Resolved from the app container in OnCreate; every payment and shipping request goes
        /// through it.
        /// </summary>
        private IMedicineCabinetService medicationCabinetSvc;

        /// <summary>
        /// Host activity, cast in OnCreateView; it holds the checkout state shared across screens,
        /// such as selections, shipping methods and cached payment methods.
        /// </summary>
        private MedicationDrawerActivity activity;
        private RecyclerView refillsRecyclerView;
        private CheckoutMedicationsAdapter refillsAdapter;
        private RecyclerView renewalsRecyclerView;
        private CheckoutMedicationsAdapter renewalsAdapter;
        private RecyclerView mailOrderRecyclerView;
        private CheckoutMedicationsAdapter mailOrderAdapter;

        /// <summary>
        /// Selected prescriptions keyed by category name; keys come from
        /// MedicationDrawerUtilities.prescriptionCategories, where index 0 feeds refills, 1
        /// renewals and 2 mail order.
        /// </summary>
        private Dictionary<string, List<PrescriptionList>> prescriptionDictionary;
        /// <summary>
        /// Usually the same list instance as the activity's selectedPrescriptionList, so removals
        /// made here are seen by the activity too.
        /// </summary>
        private List<PrescriptionList> selectedPrescriptionList;

        /// <summary>
        /// Each category list is taken from prescriptionDictionary and stays null when that
        /// category has no entries.
        /// </summary>
        private List<PrescriptionList> refillsList;
        private List<PrescriptionList> renewalsList;
        private List<PrescriptionList> mailOrderList;

        private ProgressBar loadingBar;

        private CardView paymentMethodCard;
        private CardView shippingAddressCard;
        private CardView shippingMethodCard;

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
        /// Replaced by each request method, so OnDestroy can cancel only the most recently created
        /// source.
        /// </summary>
        private CancellationTokenSource CTS;

        private List<ShippingMethod> ShippingMethodList;

        private Address userShippingAddress;

        private PaymentMethod paymentMethod;
        private ShippingMethod selectedShippingMethod;
        /// <summary>
        /// Shipping-method picker dialog, kept so that choosing an item can close it.
        /// </summary>
        private AlertDialog SpinnerDialog;

        View mainView;

        /// <summary>
        /// Dialog opened by ShowAlert and closed by DismissAlert.
        /// </summary>
        AlertDialog dialog;
        /// <summary>
        /// Holds only the swipe callback created last; InitSwipe overwrites it for each list.
        /// </summary>
        private MedicationCheckoutTouchHelper mTouchHelper;
        /// <summary>
        /// One ItemTouchHelper per list, so a repeated InitSwipe can detach the old helper before
        /// attaching a new one.
        /// </summary>
        private Dictionary<RecyclerView, ItemTouchHelper> itemTouchHelpers = new Dictionary<RecyclerView, ItemTouchHelper>();


        private List<RxPaymentMethod> rxPaymentMethod;
        /// <summary>
        /// Default card chosen by GetPaymentMethod. It stays null until a successful response with
        /// at least one method, and NoValidPaymentMethod checks it.
        /// </summary>
        public RxPaymentMethod CreditCard;
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Reports that this fragment adds options-menu items.
            SetHasOptionsMenu(true);
            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();
        }

        /// <summary>
        /// Runs on every start, so list adapters, swipe helpers and the payment fetch are rebuilt
        /// each time the fragment becomes visible.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            // Records the checkout screen view with Adobe Mobile analytics.
            Com.Adobe.Mobile.Analytics.TrackState("health4me:medicine cabinet:checkout:checkout", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:medicine cabinet:checkout:checkout"));


            // Depends on the views and prescriptionDictionary that OnCreateView set up.
            initializeView();
            // Dims the screen and shows the spinner until the payment response arrives.
            uiNonAccessible();

            // GetPaymentMethod replaces this source again before it sends its request.
            CTS = new CancellationTokenSource();

            await GetPaymentMethod();

            
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_medication_checkout, container, false);
            mainView = view;
            // The fragment expects a MedicationDrawerActivity host; with any other host this cast
            // throws.
            activity = (MedicationDrawerActivity)Activity;
            if (Activity is BaseActivityActionBarActivity)
            {
                (Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Common_Checkout"));
            }

            setupUIReferences(view);

            // Falls back to an empty list when the activity has none, so categorizing and
            // totalling still work.
            selectedPrescriptionList = activity?.selectedPrescriptionList != null ? activity.selectedPrescriptionList : new List<PrescriptionList>();
            prescriptionDictionary = MedicationDrawerUtilities.categorizeSelectedPrescriptionList(selectedPrescriptionList);
            return view;

        }
        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Reuses shipping methods cached on the activity when they exist; otherwise it fetches
        /// them and caches the result on the activity for later screens.
        /// </summary>
        async Task loadShippingMethodData()
        {
            if (activity.shippingMethods == null || activity.shippingMethods.shippingMethods == null)
            {
                uiNonAccessible();
                CTS = new CancellationTokenSource();
                ServiceResponse<ShippingMethods> response = await medicationCabinetSvc.GetShippingMethods(CTS.Token);

                // A cancelled source means the fragment was destroyed, so the response is dropped
                // and no views are touched.
                if (!CTS.IsCancellationRequested)
                {
                    if (response != null && response.Status == ServiceResponseStatus.Success)
                    {
                        ShippingMethods shippingMethods = response.Data;

                        // Uses the entry at index 1 as the default, so the response needs at least
                        // two methods. The same entry is stored on the fragment and on the
                        // activity.
                        this.selectedShippingMethod = shippingMethods.shippingMethods[1];
                        activity.shippingMethods = response.Data;
                        activity.selectedShippingMethod = shippingMethods.shippingMethods[1];

                        


                        setupShippingMethodCard();
                    }
                    // If the call fails display an error toast
                    else
                    {
                        // Skips the toast when the fragment is no longer attached.
                        if (Activity != null)
                        {
                            Toast.MakeText(activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingFaliure"), ToastLength.Long).Show();
                        }
                    }
                }
            }
            else
            {
                setupShippingMethodCard();
            }
        }

        /// <summary>
        /// Fetches payment methods only when the activity's cached list is empty; otherwise it
        /// fills the card from the paymentMethod field.
        /// </summary>
        async Task loadPaymentMethodData()
        {
            if (activity.rxPaymentMethods.Count == 0)
            {
                uiNonAccessible();
                // Call the API
                CTS = new CancellationTokenSource();
                ServiceResponse<List<RxPaymentMethod>> response = await medicationCabinetSvc.GetRxPayments(CTS.Token);
                // Cancel this task if the cancellation token is cancelled, which happens when this fragment is destroyed
                if (!CTS.IsCancellationRequested)
                {
                    if (response != null && response.Status == ServiceResponseStatus.Success)
                    {
                        
                    }
                    // If the call fails display an error toast
                    else
                    {
                        // Skips the toast when the fragment is no longer attached.
                        if (Activity != null)
                        {
                            Toast.MakeText(activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PaymentFailure"), ToastLength.Long).Show();
                        }
                    }
                }
            }
            else
            {
                setupPaymentMethodCard(true);
            }
        }

        /// <summary>
        /// Builds the category lists, writes the total, and picks a bold title that depends on
        /// whether the total contains the localized "price not available" text.
        /// </summary>
        void initializeView()
        {
            setupMedicationsListView();

            // The leading space matters, because PlaceOrderButton_Click compares this text against
            // " Price NA" with the same space.
            totalValueTextView.Text = " " + MedicationDrawerUtilities.calculateTotalCost(selectedPrescriptionList);
            if (totalValueTextView.Text.Contains(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA")))
            {
                var spannableString = new SpannableString(Localization.SharedLocalization.GetString("MedicineCabinet_PriceNAEstimateTotal"));
                // The bold span runs from 0 to the full length, and ExclusiveExclusive keeps later
                // appended text from picking up the bold style.
                spannableString.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, spannableString.ToString().Length, SpanTypes.ExclusiveExclusive);
                // Clearing first and then appending keeps the spanned text and its styling in the
                // view.
                totalTitleTextView.Text = "";
                totalTitleTextView.Append(spannableString);
            }
            else
            {
                var spannableString = new SpannableString(Localization.SharedLocalization.GetString("MedicineCabinet_OrderTotal"));
                spannableString.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, spannableString.ToString().Length, SpanTypes.ExclusiveExclusive);
                totalTitleTextView.Text = "";
                totalTitleTextView.Append(spannableString);

            }
            // Removing before adding keeps repeated OnStart calls from attaching the handler
            // twice, which would navigate twice per tap.
            placeOrderButton.Click -= PlaceOrderButton_Click;
            placeOrderButton.Click += PlaceOrderButton_Click;
        }

        /// <summary>
        /// With found true it reads the paymentMethod field, which must be non-null, and masks the
        /// number. For example "XXXX1234" becomes "****1234". With found false it shows a message
        /// and hides the digits row.
        /// </summary>
        void setupPaymentMethodCard(bool found)
        {
            if (found)
            {
                cardTypeTextView.Text = paymentMethod.cardType;
                cardDigitsTextView.Text = paymentMethod.cardMaskedNumber.Replace('X', '*');

                changePaymentMethodButton.Click -= ChangePaymentMethodButton_Click;
                changePaymentMethodButton.Click += ChangePaymentMethodButton_Click;
            }
            else
            {
                cardTypeTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_NoPaymentMethodFound");
                cardDigitsTextView.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        void setupShippingAddressCard()
        {
            // Requires the activity to have a selected shipping address.
            shippingAddressValueTextView.Text = activity.selectedShippingAddress.GetCompleteAddressWithLineBreak();
        }

        void setupShippingMethodCard()
        {
            // Text is name, " $" and amount; a method named Ground with amount 5.99 shows "Ground
            // $5.99".
            shippingMethodValueTextView.Text = activity.selectedShippingMethod.name +" $"+activity.selectedShippingMethod.amount;
            changeShippingMethodButton.Click -= ChangeShippingMethodButton_Click;
            changeShippingMethodButton.Click += ChangeShippingMethodButton_Click;
        }

        /// <summary>
        /// Each category decides its own visibility, so any mix of the three sections can show.
        /// </summary>
        void setupMedicationsListView()
        {
            setupRefillsView();
            setupRenewalsView();
            setupMailOrderView();
        }

        /// <summary>
        /// Shows refills only when category 0 is present. A new adapter receives this fragment as
        /// its change listener, so swipe removals come back to GetUpdatedMedicationList.
        /// </summary>
        void setupRefillsView()
        {
            if (prescriptionDictionary.ContainsKey(MedicationDrawerUtilities.prescriptionCategories[0]))
            {
                refillsList = prescriptionDictionary[MedicationDrawerUtilities.prescriptionCategories[0]];

                refillsAdapter = new CheckoutMedicationsAdapter(activity, refillsList, this);
                refillsRecyclerView.HasFixedSize = true;
                refillsRecyclerView.SetLayoutManager(new LinearLayoutManager(activity));
                refillsRecyclerView.SetAdapter(refillsAdapter);

                refillsHeader.Visibility = Android.Views.ViewStates.Visible;
                refillsRecyclerView.Visibility = Android.Views.ViewStates.Visible;
                InitSwipe(refillsRecyclerView, refillsAdapter);
            }
            else
            {
                // Hides the header and the list together so that no empty section title is left on
                // screen.
                refillsHeader.Visibility = Android.Views.ViewStates.Gone;
                refillsRecyclerView.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Same pattern as refills for category 1, and it also toggles the renewal footer.
        /// </summary>
        void setupRenewalsView()
        {
            if (prescriptionDictionary.ContainsKey(MedicationDrawerUtilities.prescriptionCategories[1]))
            {
                renewalsList = prescriptionDictionary[MedicationDrawerUtilities.prescriptionCategories[1]];

                renewalsRecyclerView.HasFixedSize = true;

                renewalsAdapter = new CheckoutMedicationsAdapter(activity, renewalsList, this);
                renewalsRecyclerView.SetLayoutManager(new LinearLayoutManager(activity));
                renewalsRecyclerView.SetAdapter(renewalsAdapter);

                renewalsHeader.Visibility = Android.Views.ViewStates.Visible;
                renewalFooter.Visibility = Android.Views.ViewStates.Visible;
                renewalsRecyclerView.Visibility = Android.Views.ViewStates.Visible;
                InitSwipe(renewalsRecyclerView, renewalsAdapter);
            }
            else
            {
                renewalsHeader.Visibility = Android.Views.ViewStates.Gone;
                renewalFooter.Visibility = Android.Views.ViewStates.Gone;
                renewalsRecyclerView.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Same pattern for category 2, toggling the mail-order header, footer and list together.
        /// </summary>
        void setupMailOrderView()
        {
            if (prescriptionDictionary.ContainsKey(MedicationDrawerUtilities.prescriptionCategories[2]))
            {
                mailOrderList = prescriptionDictionary[MedicationDrawerUtilities.prescriptionCategories[2]];

                mailOrderRecyclerView.HasFixedSize = true;

                mailOrderAdapter = new CheckoutMedicationsAdapter(activity, mailOrderList, this);
                mailOrderRecyclerView.SetLayoutManager(new LinearLayoutManager(activity));
                mailOrderRecyclerView.SetAdapter(mailOrderAdapter);

                mailOrderHeader.Visibility = Android.Views.ViewStates.Visible;

                mailOrderFooter.Visibility = Android.Views.ViewStates.Visible;

                mailOrderRecyclerView.Visibility = Android.Views.ViewStates.Visible;
                InitSwipe(mailOrderRecyclerView, mailOrderAdapter);
            }
            else
            {
                mailOrderHeader.Visibility = Android.Views.ViewStates.Gone;
                mailOrderFooter.Visibility = Android.Views.ViewStates.Gone;
                mailOrderRecyclerView.Visibility = Android.Views.ViewStates.Gone;
            }

        }

        /// <summary>
        /// Enables left swipes only (no drag directions) and gives the callback its adapter, its
        /// list and the screen width in pixels.
        /// </summary>
        public void InitSwipe(RecyclerView recyclerView, CheckoutMedicationsAdapter adapter)
        {
            mTouchHelper = new MedicationCheckoutTouchHelper(0, ItemTouchHelper.Left);
            mTouchHelper.SetAdapter(adapter);
            mTouchHelper.SetRecyclerView(recyclerView);
            mTouchHelper.SetWidthInPixels(this.Resources.DisplayMetrics.WidthPixels);

            ItemTouchHelper mItemTouchHelper = new ItemTouchHelper(mTouchHelper);
            // Detaches any helper from an earlier call so one list never has two swipe handlers.
            if (itemTouchHelpers.TryGetValue(recyclerView, out var attachedTouchHelper))
                attachedTouchHelper.AttachToRecyclerView(null);
            itemTouchHelpers[recyclerView] = mItemTouchHelper;
            mItemTouchHelper.AttachToRecyclerView(recyclerView);

            // The custom touch listener shares the same callback and adapter as the
            // ItemTouchHelper.
            recyclerView.SetOnTouchListener(new CustomTouchHelper(mTouchHelper, recyclerView, adapter, activity));

        }

        /// <summary>
        /// Logs the tap, then decides whether a card is needed. When the total reads " Price NA", a
        /// card is needed only if renewals or mail orders are present, so a refills-only order goes
        /// straight on. Any priced total always needs a card.
        /// </summary>
        private void PlaceOrderButton_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("medicine cabinet actions", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet:continue to payment and shipping", "health4me:medicine cabinet:checkout:checkout", ""));
            if(totalValueTextView.Text==" Price NA")
            {
                // Example: total " Price NA" with two renewals and CreditCard null shows the
                // no-card alert; with the same total and only refills, it navigates.
                if (renewalsList != null && renewalsList.Count > 0)
                {
                    if (NoValidPaymentMethod())
                    {
                        creditCardAlert();
                    }
                    else
                    {
                        MedicationCheckoutContinueFragment fragment1 = new MedicationCheckoutContinueFragment();
                        activity.ReplaceFragment(fragment1);
                    }
                }
                else if (mailOrderList != null && mailOrderList.Count > 0)
                {
                    if (NoValidPaymentMethod())
                    {
                        creditCardAlert();
                    }
                    else
                    {
                        MedicationCheckoutContinueFragment fragment2 = new MedicationCheckoutContinueFragment();
                        activity.ReplaceFragment(fragment2);
                    }
                }
                else
                {
                    // Reached only when neither renewals nor mail orders have items.
                    MedicationCheckoutContinueFragment fragment = new MedicationCheckoutContinueFragment();
                    activity.ReplaceFragment(fragment);
                }
            }
            else
            {
                // Priced total: any order needs a card before it can continue.
                if (NoValidPaymentMethod())
                {
                    creditCardAlert();
                }
                else
                {
                    MedicationCheckoutContinueFragment fragment = new MedicationCheckoutContinueFragment();
                    activity.ReplaceFragment(fragment);
                }
            }
        }

        /// <summary>
        /// Fetches payment methods and keeps the default card for NoValidPaymentMethod. The UI is
        /// re-enabled only when the request was not cancelled.
        /// </summary>
        async System.Threading.Tasks.Task GetPaymentMethod()
        {

            // Add loading state
            uiNonAccessible();

            // Replaces the previous source without cancelling it; from here on, OnDestroy can
            // cancel only this request.
            CTS = null;
            CTS = new CancellationTokenSource();

            ServiceResponse<List<RxPaymentMethod>> response = await medicationCabinetSvc.GetRxPayments(CTS.Token);

            // Cancel this task if the cancellation token is cancelled, which happens when this fragment is destroyed
            if (!CTS.IsCancellationRequested)
            {
                // Re-enables the screen before checking the status, so both success and failure
                // leave it usable.
                uiAccessible();

                if (response != null && response.Status == ServiceResponseStatus.Success)
                {
                    rxPaymentMethod = response.Data;
                    // A null or empty list leaves CreditCard at its earlier value, which is null
                    // on the first load.
                    if (rxPaymentMethod != null && rxPaymentMethod.Count > 0)
                    {

                        CreditCard = RxPaymentMethodResponse.GetDefaultCC(rxPaymentMethod);
                    }
                }
                // If the call fails display an error toast
                else
                {
                    if (Activity != null)
                    {
                        Toast.MakeText(activity, Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PaymentFailure"), ToastLength.Long).Show();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when CreditCard is null. A non-null card starts the flag at false, and
        /// the field check can only set false again, so its instrumentId and cardNumber contents
        /// don't change the result.
        /// </summary>
        bool NoValidPaymentMethod()
        {
            var flag = CreditCard == null;
            if (CreditCard != null && CreditCard?.instrumentId?.Length > 0 && CreditCard?.cardNumber?.Length > 0)
            {
                flag = false;
            }

            return flag;

        }

        /// <summary>
        /// Informational alert with a single OK button whose handler does nothing, so tapping it
        /// just closes the dialog.
        /// </summary>
        void creditCardAlert()
        {
            // Create alert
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
        /// Closes any alert opened through ShowAlert, then finishes the host activity.
        /// </summary>
        private void DismissAlertAndNavigateToContactUs()
        {
            DismissAlert();
            ((Activity)activity).Finish();
        }

        /// <summary>
        /// Clears the activity's shared selection before leaving, so the previous screen starts
        /// with nothing selected.
        /// </summary>
        private void CancelOrderButton_Click(object sender, EventArgs e)
        {
            if (activity?.selectedPrescriptionList != null)
            {
                activity.selectedPrescriptionList.Clear();
            }

            ((Activity)activity)?.FragmentManager?.PopBackStack();
        }

        /// <summary>
        /// Lists the shipping methods cached on the activity, which must be non-null. Each call
        /// inflates a new ListView, so the ItemClick handler is attached only once per dialog.
        /// </summary>
        private void ChangeShippingMethodButton_Click(object sender, EventArgs e)
        {
            View view2 = ((LayoutInflater)Activity.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.spinner_with_title, null);
            ListView listview = view2.FindViewById<ListView>(Resource.Id._dataSpinner);
            var myadapter = new ShippingmethodAdapter(Activity, activity.shippingMethods.shippingMethods);
            listview.Adapter = myadapter;
            listview.ItemClick += shipment_MethodClicked;

            // Create the dialog
            AlertDialog.Builder builder2 = new AlertDialog.Builder(Activity);
            builder2.SetView(view2);
            builder2.SetTitle(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_SelectAMethod"));
            SpinnerDialog = builder2.Create();
            SpinnerDialog.Show();
        }

        /// <summary>
        /// Closes the picker and stores the tapped method on the activity only; the fragment's own
        /// selectedShippingMethod field keeps its old value.
        /// </summary>
        void shipment_MethodClicked(object sender, ItemClickEventArgs e)
        {
            if (SpinnerDialog != null)
            {
                SpinnerDialog.Cancel();
            }
            var listView = (ListView)sender;
            ShippingMethod selectedItem = activity.shippingMethods.shippingMethods[e.Position];
            // Same "name $amount" format that setupShippingMethodCard uses.
            string shipMethodName = selectedItem.name + " $"+selectedItem.amount;
            this.activity.selectedShippingMethod = activity.shippingMethods.shippingMethods[e.Position];
            shippingMethodValueTextView.Text = shipMethodName;
        }

        private void ChangePaymentMethodButton_Click(object sender, EventArgs e)
        {

            // Hands off to the payment-method screen through the activity's fragment replacement.
            activity.ReplaceFragment(new PaymentMethodDetailFragment());
        }

        private void ChangeShippingAddressButton_Click(object sender, EventArgs e)
        {
            // Hands off to the address picker through the activity's fragment replacement.
            activity.ReplaceFragment(new SelectShippingAddressFragment());
        }

        /// <summary>
        /// Used as the OK handler of the no-card alert; the dialog closes on its own.
        /// </summary>
        void dialogNoAction()
        {

        }

        /// <summary>
        /// True only when the card digits, shipping address and shipping method texts are all
        /// non-empty.
        /// </summary>
        bool hasValidFields()
        {
            if (cardDigitsTextView.Text != "" && shippingAddressValueTextView.Text != "" && shippingMethodValueTextView.Text != "")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        void uiAccessible()
        {
            // Invisible rather than Gone, so the spinner keeps its layout space.
            mainView.Alpha = 1.0f;
            loadingBar.Visibility = ViewStates.Invisible;
        }

        void uiNonAccessible()
        {
            // Only dims the view and shows the spinner; taps on the dimmed view still reach the
            // controls.
            mainView.Alpha = 0.3f;
            loadingBar.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Must run before any setup method, because every later view access uses these references.
        /// </summary>
        void setupUIReferences(View view)
        {
            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            refillsHeader = view.FindViewById<TextView>(Resource.Id.reorderCheckoutRefillHeader);
            renewalsHeader = view.FindViewById<TextView>(Resource.Id.reorderCheckoutRenewalHeader);

            mailOrderHeader = view.FindViewById<TextView>(Resource.Id.reorderCheckoutMailOrderHeader);

            // Applies the brand's primary color to the section headers.
            refillsHeader.SetTextColor(BrandManager.GetPrimaryColor());
            renewalsHeader.SetTextColor(BrandManager.GetPrimaryColor());

            mailOrderHeader.SetTextColor(BrandManager.GetPrimaryColor());

            renewalFooter = view.FindViewById<TextView>(Resource.Id.reorderCheckoutRenewalFooter);

            mailOrderFooter = view.FindViewById<TextView>(Resource.Id.reorderCheckoutMailOrderFooter);

            refillsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.reorderCheckoutRefillRecyclerView);
            renewalsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.reorderCheckoutRenewalRecyclerView);
            mailOrderRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.reorderCheckoutMailOrderRecyclerView);

            totalTitleTextView = view.FindViewById<TextView>(Resource.Id.reorderTotalTitle);
            totalValueTextView = view.FindViewById<TextView>(Resource.Id.reorderTotalValue);

            paymentMethodCard = view.FindViewById<CardView>(Resource.Id.reorderPaymentInfoCard);
            shippingAddressCard = view.FindViewById<CardView>(Resource.Id.reorderCheckoutShippingAddressCard);
            shippingMethodCard = view.FindViewById<CardView>(Resource.Id.reorderCheckoutShippingMethodCard);

            paymentMethodTitleTextView = view.FindViewById<TextView>(Resource.Id.medicationCheckoutPaymentMethodTitle);

            cardTypeTextView = view.FindViewById<TextView>(Resource.Id.addressCardType);
            cardDigitsTextView = view.FindViewById<TextView>(Resource.Id.paymentMethodView1);

            shippingMethodTitleTextView = view.FindViewById<TextView>(Resource.Id.medicationCheckoutShippingMethodTitle);
            shippingMethodValueTextView = view.FindViewById<TextView>(Resource.Id.medicationCheckoutShippingMethodValue);

            shippingAddressTitleTextView = view.FindViewById<TextView>(Resource.Id.medicationCheckoutShippingAddressTitle);
            shippingAddressValueTextView = view.FindViewById<TextView>(Resource.Id.medicationCheckoutShippingAddressValue);

            changePaymentMethodButton = view.FindViewById<Button>(Resource.Id.changePaymentMethodButton);
            changeShippingAddressButton = view.FindViewById<TextView>(Resource.Id.medicationCheckoutChangeShippingAddressButton);
            changeShippingMethodButton = view.FindViewById<Button>(Resource.Id.changeShippingMethodButton);

            placeOrderButton = view.FindViewById<Button>(Resource.Id.medicationCheckoutPlaceOrderButton);
            // Applies the brand's standard positive-button style.
            BrandManager.SetStandardPositiveButtonDrawable(placeOrderButton, Activity);

            // All three cards start hidden.
            paymentMethodCard.Visibility = ViewStates.Gone;
            shippingMethodCard.Visibility = ViewStates.Gone;
            shippingAddressCard.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Called by the adapters after a swipe removal. List.Remove does nothing when the item
        /// isn't in a list, so trying all three categories is harmless.
        /// </summary>
        void MedicationListChangeListener.GetUpdatedMedicationList(PrescriptionList removedPrescription)
        {

            // A category list stays null when that category was never present, so it is skipped.
            if (refillsList != null)
            {
                refillsList.Remove(removedPrescription);
                if (refillsList.Count == 0)
                {
                    refillsRecyclerView.Visibility = ViewStates.Gone;
                    refillsHeader.Visibility = ViewStates.Gone;

                }

            }
            if (renewalsList != null)
            {
                renewalsList.Remove(removedPrescription);
                if (renewalsList.Count == 0)
                {
                    renewalsRecyclerView.Visibility = ViewStates.Gone;
                    renewalsHeader.Visibility = ViewStates.Gone;
                    renewalFooter.Visibility = ViewStates.Gone;
                }
            }
            if(mailOrderList != null)
            {
                mailOrderList.Remove(removedPrescription);
                if (mailOrderList.Count == 0)
                {
                    mailOrderRecyclerView.Visibility = ViewStates.Gone;

                    mailOrderHeader.Visibility = ViewStates.Gone;

                    mailOrderFooter.Visibility = ViewStates.Gone;
                }
            }
            // selectedPrescriptionList is normally the activity's own list, so this removal also
            // shrinks the shared selection.
            selectedPrescriptionList.Remove(removedPrescription);
            if (selectedPrescriptionList.Count == 0)
            {
                // With nothing left, it returns to the previous screen and skips the total update.
                activity.FragmentManager.PopBackStack();
                return;
            }

            // Recomputes the total from what remains, with the same leading-space format as
            // initializeView.
            totalValueTextView.Text = " " + MedicationDrawerUtilities.calculateTotalCost(selectedPrescriptionList);
        }

        public void DismissAlert()
        {
            // Dismisses only when a dialog exists and is currently on screen.
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            // Stores the dialog so DismissAlert can close it; a second call replaces the reference
            // to the first.
            dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Cancels the latest request so any pending await skips its UI work. When the activity is
        /// not finishing, it clears the cached address list and shipping methods so the next
        /// checkout fetches them again.
        /// </summary>
        public override void OnDestroy()
        {
            if (CTS != null)
            {
                CTS.Cancel();
            }
            if (activity != null && !activity.IsFinishing)
            {
                if (activity?.shippingAddressList != null)
                {
                    activity.shippingAddressList.Clear();
                }
                // A null value makes loadShippingMethodData request the methods again next time.
                activity.shippingMethods = null;
            }
            base.OnDestroy();
        }

    }
}
