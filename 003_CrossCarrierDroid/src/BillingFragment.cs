/*
 * Runs the billing-and-shipping screen inside BillingActivity, whose billingType string picks one
 * of three modes: a two-row summary (null), the saved credit cards, or the saved shipping
 * addresses. OnCreateView sets up the header, add-new link and save button for the mode, then
 * creates a BillingAdapter with page -1 and no rows. OnStart shows a loading dialog and fetches
 * payments and/or addresses from the medicine cabinet service. It stores them on the activity,
 * sets the adapter's row count and page index, and refreshes. Row taps open the matching list or
 * editor, checkbox taps move the single selection, and saving writes it to
 * MedicationDrawerActivity's static indexes before closing.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Droid.Settings;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Java.Lang;
using DataHolder = CrossCarrier.DataHolder.DataHolder;

#endregion

namespace CrossCarrier.Droid
{
    public class BillingFragment : Fragment
    {
        /// <summary>
        /// Owning activity; it holds the billingType mode and the loaded payment and address lists
        /// the adapter binds from.
        /// </summary>
        public BillingActivity mActivity;
        public View mainView;

        private RecyclerView mRecyclerView;
        private RecyclerView.LayoutManager mLayoutManager;
        private BillingAdapter mAdapter;
        private FontTextView mBillingHeaderText;
        private ClipItemTouchHelper mTouchHelper;
        private FontTextView mCCType;
        private FontTextView mAddNewCategory;
        /// <summary>
        /// Replaced with a new source before each service call, so each IsCancellationRequested
        /// check refers to the latest request.
        /// </summary>
        private CancellationTokenSource CTS;
        public Address userShippingAddress { get; set; }
        public RxShippingAddressList rxShippingAddresses { get; set; }
        private DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        private IMedicineCabinetService medicationCabinetSvc;
        private List<RxPaymentMethod> paymentMethod;
        private ShippingMethod selectedShippingMethod;
        private ProgressBar loadingBar;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private Android.App.AlertDialog dialog;
        private FontButton saveButton;
        /// <summary>
        /// Index picked with a checkbox on the card or address page; it starts at 0 and is written
        /// to MedicationDrawerActivity on save.
        /// </summary>
        private int selectedPosition;

        /// <summary>
        /// Parameterless constructor for Android, which recreates fragments through it; OnCreate
        /// then recovers the activity from Activity.
        /// </summary>
        public BillingFragment()
        {
        }

        public BillingFragment(BillingActivity activity)
        {
            mActivity = activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Falls back to the attached activity when the fragment was built without one; the
            // cast assumes the host is a BillingActivity.
            mActivity = mActivity ?? (BillingActivity)Activity;

            if (Activity is BaseActivityActionBarActivity)
            {
                if (MedicationDrawerActivity.IsFromMedicineCabinetScreen)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout"));
                }
                else
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_BillingAndShipping"));
                }

                // The address mode always gets the general billing title, overriding the checkout
                // title set just above.
                if (mActivity.billingType == BillingType.ShippingAddress.ToString())
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_BillingAndShipping"));



                }
            }

            SetHasOptionsMenu(true);

            // Resolved here because OnStart and the add-card handler both call the service.
            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();

        }

        /// <summary>
        /// Async void lifecycle override: base.OnStart returns before the awaited loads finish, and
        /// the loading dialog shown below stays up until uiAccessible runs at the end.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            if(Activity is BaseActivityActionBarActivity)
            {
                if (MedicationDrawerActivity.IsFromMedicineCabinetScreen)
                {
                    Com.Adobe.Mobile.Analytics.TrackState(
                        "health4me:medicine cabinet:checkout:checkout",
                        AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
                            "health4me:medicine cabinet:checkout:checkout")
                    );
                }
                else if (mActivity.billingType == BillingType.ShippingAddress.ToString() )
                {

                    Com.Adobe.Mobile.Analytics.TrackState(
						"health4me:prescriptions:medicine cabinet:checkout:shipping address summary page",
                        AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
							"health4me:prescriptions:medicine cabinet:checkout:shipping address summary page")
                    );
                }
                else
                {
                    Com.Adobe.Mobile.Analytics.TrackState(
						"health4me:prescriptions:medicine cabinet:billing and shipping",
                        AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
							"health4me:prescriptions:medicine cabinet:billing and shipping")
                    );
                }
            }

            CTS = new CancellationTokenSource();
            uiNonAccessible();
            // Summary mode loads only what the activity does not already hold, then forces two
            // rows, overriding any count the loaders set.
            if(mActivity.billingType == null)
            {
                if(mActivity.paymentMethods.Count == 0)
                    await loadPaymentMethodData();
                if(mActivity.selectedShippingAddress == null)
                    await loadShippingAddressData();

                mAdapter.mAdapterCount = 2;
                mAdapter.SetPageIndex(0);
            }
            else if (mActivity.billingType == BillingType.CreditCard.ToString())
            {

                // Card and address modes always reload; the loader sets mAdapterCount to the list
                // length before the page index switches, so the refresh below binds the new page
                // with the new count.
                await loadPaymentMethodData();
                mAdapter.SetPageIndex(1);
            }
            else if(mActivity.billingType == BillingType.ShippingAddress.ToString())
            {
                await loadShippingAddressData();
                mAdapter.SetPageIndex(2);
            }
            // Rebinds every row after the page index changes, since rows built for page -1 carry
            // no data.
            mAdapter.NotifyDataSetChanged(); 
            uiAccessible();
        }

        /// <summary>
        /// Fetches shipping addresses, shares them with the activity and sizes the adapter. A null
        /// or non-Ok response instead shows an alert whose OK button runs GoBack and closes the
        /// activity.
        /// </summary>
        private async Task loadShippingAddressData()
        {
            CTS = new CancellationTokenSource();
            var response = await medicationCabinetSvc.GetRxShippingAddress(CTS.Token);
            // A result that arrives after its token was cancelled is ignored.
            if (!CTS.IsCancellationRequested)
            {
                if (response != null && response.Status == ServiceResponseStatus.Ok)
                {
                    rxShippingAddresses = response.Data;
                    mActivity.rxShippingAddresses = rxShippingAddresses;
                    // An empty list leaves mAdapterCount as it was, which is 0 after
                    // SetRecyclerViewReference.
                    if (rxShippingAddresses != null && rxShippingAddresses.addresses.Count > 0)
                    {
                        mAdapter.mAdapterCount = mActivity.rxShippingAddresses.addresses.Count;
                    }
                }
                else
                {
                    // Shipping address does not exist
                    if (Activity != null)
                    {
                        // The alert is kept in dialog so GoBack can dismiss it before finishing.
                        var builder = AlertUtils.ShowAlert(mActivity, "",
                            Localization.SharedLocalization.GetString("MedicineCabinet_OrderingNoShippingAddress"),
                            Localization.SharedLocalization.GetString("Common_OK"), GoBack);

                        builder.Create();

                        dialog = builder.Show();

                        dialog.SetCancelable(true);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches payment methods and logs a summary page view on success. A non-empty list is
        /// stored on the activity and in the shared DataHolder and sets the row count, while an
        /// empty list only refreshes the adapter with its current count. A null or non-Ok response
        /// changes nothing.
        /// </summary>
        private async Task loadPaymentMethodData()
        {
            CTS = new CancellationTokenSource();
            var response = await medicationCabinetSvc.GetRxPayments(CTS.Token);
            if (!CTS.IsCancellationRequested)
            {
                if (response != null && response.Status == ServiceResponseStatus.Ok)
                {
                    paymentMethod = response.Data;

                    Com.Adobe.Mobile.Analytics.TrackState(
                        "health4me:prescriptions:medicine cabinet:billing and shipping credit card summary",
                        AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
							"health4me:prescriptions:medicine cabinet:billing and shipping credit card summary")
                    );
                    if (paymentMethod != null && paymentMethod.Count > 0)
                    {
                        mActivity.paymentMethods = paymentMethod;
                        dataHolder.rxPaymentMethodResponse = paymentMethod;
                        mAdapter.mAdapterCount = mActivity.paymentMethods.Count;
                    }
                    else
                    {
                        mAdapter.NotifyDataSetChanged();
                    }
                }
            }
        }
        private void uiAccessible()
        {
            DismissDialog();
        }

        /// <summary>
        /// Shows a modal loading dialog, which is paired with DismissDialog through uiAccessible in
        /// OnStart or through the callbacks in mAddNewCategory_Click.
        /// </summary>
        private void uiNonAccessible()
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Common_Loading..."));
            loadingIndicatorDialog.Show();

        }

        /// <summary>
        /// Can be called more than once; it dismisses only a dialog that exists and is still
        /// showing.
        /// </summary>
        private void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }
        public override void OnResume()
        {
            base.OnResume();
        }


        /// <summary>
        /// Builds the layout for the current mode. The summary keeps the header and hides the
        /// section label and add link. The card and address modes show a section label, the
        /// separator views, an add link with its own handler and a mode-specific save button text.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.BillingTab, container, false);
            mainView = view;
            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.pbarLoading);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.billingRecyclerView);

            var blueLineview = view.FindViewById<View>(Resource.Id.topBlueLine);
            var whiteSpaceview = view.FindViewById<View>(Resource.Id.whiteSpace);

            mBillingHeaderText = view.FindViewById<FontTextView>(Resource.Id.textView1);
            mBillingHeaderText.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingHeader");

            saveButton = view.FindViewById<FontButton>(Resource.Id.btSaveChanges);
            if (MedicationDrawerActivity.IsFromMedicineCabinetScreen)
            {
                saveButton.Visibility = ViewStates.Visible;
                BrandManager.SetStandardPositiveButtonDrawable(saveButton, Activity);
                // Adds 110 pixels of bottom padding to the button bar whenever the save button is
                // shown.
                view.FindViewById<LinearLayout>(Resource.Id.buttonBarLayout).SetPadding(0, 0, 0, 110);
                saveButton.Click += SaveButton_Click;
            }

            mCCType = view.FindViewById<FontTextView>(Resource.Id.accntInfoText);
            mAddNewCategory = view.FindViewById<FontTextView>(Resource.Id.addShipping);
            mCCType.SetTextColor(BrandManager.GetPrimaryColor());

            mCCType.Visibility = ViewStates.Gone;
            mAddNewCategory.Visibility = ViewStates.Gone;
            if (mActivity.billingType != null)
            {
                if (mActivity.billingType == BillingType.CreditCard.ToString())
                {
                    mCCType.Visibility = ViewStates.Visible;
                    mCCType.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards");
                    saveButton.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Use_Selected_Card");

                    blueLineview.Visibility = ViewStates.Visible;
                    whiteSpaceview.Visibility = ViewStates.Visible;
                    mAddNewCategory.Visibility = ViewStates.Visible;
                    mAddNewCategory.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Add_new_Credit_Card");
                    mAddNewCategory.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                    mAddNewCategory.Click+= mAddNewCategory_Click;
                }
                else if (mActivity.billingType == BillingType.ShippingAddress.ToString())
                {

                    mCCType.Visibility = ViewStates.Visible;
                    mCCType.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingShippingAddresses");
                    saveButton.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Use_Selected_Address");

                    mBillingHeaderText.Visibility = ViewStates.Gone;

                    blueLineview.Visibility = ViewStates.Visible;
                    whiteSpaceview.Visibility = ViewStates.Visible;
                    mAddNewCategory.Visibility = ViewStates.Visible;
                    mAddNewCategory.Text = Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Add_new_Shipping_Address");
                    mAddNewCategory.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                    mAddNewCategory.Click+= mAddShippingAddress_Click;
                }
            }

            // Runs after the views are found and mActivity is set, because the adapter reads the
            // activity's data.
            SetRecyclerViewReference();

            return view;
        }


        /// <summary>
        /// Creates the adapter with page -1 and zero rows so nothing is bound before OnStart loads
        /// data. It subscribes to the adapter's events and seeds the checked row from the stored
        /// card or address index.
        /// </summary>
        public void SetRecyclerViewReference()
        {
            mRecyclerView.HasFixedSize = true;
            mLayoutManager = new LinearLayoutManager(Activity);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            mAdapter = new BillingAdapter(mActivity);
            mAdapter.ItemClick += OnItemClick;
            mAdapter.CheckBoxItemChecked += MAdapter_CheckBoxItemChecked;
            mRecyclerView.SetAdapter(mAdapter);
            mAdapter.SetPageIndex(-1);
            if (mActivity.billingType != null && mActivity.billingType == BillingType.CreditCard.ToString())
            {
                // Every mode other than credit card, including the summary, uses the stored
                // shipping address index.
                mAdapter.SetCheckBoxPosition(MedicationDrawerActivity.creditCardIndex);
            }
            else
            {
                mAdapter.SetCheckBoxPosition(MedicationDrawerActivity.shippingAddressIndex);
            }

            mAdapter.mAdapterCount = 0;
            mAdapter.NotifyDataSetChanged();

            // Swipe handling is installed only on the list pages, not on the summary.
            if (mActivity.billingType == BillingType.CreditCard.ToString()
                || mActivity.billingType == BillingType.ShippingAddress.ToString())
            {
                InitSwipe();
            }
        }

        /// <summary>
        /// Wraps a ClipItemTouchHelper, given the adapter, recycler view and screen width, in an
        /// ItemTouchHelper and attaches it. It also adds a touch listener built on the same helper
        /// instance.
        /// </summary>
        public void InitSwipe()
        {
            mTouchHelper = new ClipItemTouchHelper(0, ItemTouchHelper.Left);
            mTouchHelper.SetAdapter(mAdapter);
            mTouchHelper.SetRecyclerView(mRecyclerView);
            mTouchHelper.SetWidthInPixels(Resources.DisplayMetrics.WidthPixels);
            ItemTouchHelper itemTouchHelper = new ItemTouchHelper(mTouchHelper);
            itemTouchHelper.AttachToRecyclerView(mRecyclerView);
            mRecyclerView.SetOnTouchListener(
                new RecyclerViewTouchListener(mTouchHelper, mRecyclerView, mActivity));
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar's home button acts as the back button.
            if (item.ItemId == Android.Resource.Id.Home) { Activity.OnBackPressed(); }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Keeps the tapped index for saving, hands it to the adapter and rebinds every row, so
        /// only that row's checkbox ends up checked.
        /// </summary>
        private void MAdapter_CheckBoxItemChecked(object sender, int position)
        {
            CheckBox lastChecked = (sender as BillingAdapter).viewHolder.optionSelectedCheckBox;
            selectedPosition = position;
            mAdapter.SetCheckBoxPosition(position);
            mAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// In summary mode row 0 opens the card list and row 1 the address list, each as a new
        /// BillingActivity with a BillingType extra. In list modes the tapped index is passed as
        /// Position to the card or address editor.
        /// </summary>
        private void OnItemClick(object sender, int position)
        {
            if(mActivity.billingType == null)
            {
                 if(position == 0)
                {
                    var intent = new Intent(Activity, typeof(BillingActivity));
                    intent.PutExtra("BillingType", BillingType.CreditCard.ToString());
                    Activity.StartActivity(intent);
                }
                    else if (position == 1)
                {
                    var intent = new Intent(Activity, typeof(BillingActivity));
                    intent.PutExtra("BillingType", BillingType.ShippingAddress.ToString());
                    Activity.StartActivity(intent);
                }
            }
            else
            {

                if (mActivity.billingType == BillingType.CreditCard.ToString())
                {
                    var intent = new Intent(Activity, typeof(EditCreditCardActivity));
                    intent.PutExtra("Position", position);
                    Activity.StartActivity(intent);
                }
                else if (mActivity.billingType == BillingType.ShippingAddress.ToString())
                {
                    var intent = new Intent(Activity, typeof(EditAddressActivity));
                    intent.PutExtra("Position", position);
                    intent.PutExtra("BillingType", BillingType.ShippingAddress.ToString());
                    Activity.StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// Stores the selection for the checkout flow and closes the activity. Every mode other
        /// than credit card writes to the shipping address index, and if no checkbox was tapped,
        /// selectedPosition is still 0 and 0 is stored.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if(mActivity!=null)
            {
                if (mActivity.billingType != null && mActivity.billingType == BillingType.CreditCard.ToString())
                {
                    MedicationDrawerActivity.creditCardIndex = selectedPosition;
                }
                else
                {
                    MedicationDrawerActivity.shippingAddressIndex = selectedPosition;
                }
                mActivity.Finish();
            }
        }

        /// <summary>
        /// Opens a fixed web page in whatever app handles view intents.
        /// </summary>
        private void GoAction()
        {
            Intent i = new Intent(Intent.ActionView);
            i.SetData(Android.Net.Uri.Parse("https://www.pharmacy.example"));
            StartActivity(i);
        }

        private void CancelAction()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        /// <summary>
        /// OK action of the no-address alert: closes the alert, then the whole activity.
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

        /// <summary>
        /// Dismisses any leftover loading dialog and drops the reference so the destroyed fragment
        /// no longer holds it.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            DismissDialog();
            loadingIndicatorDialog = null;
        }

        private void OkAction()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        /// <summary>
        /// Builds, shows and keeps a cancelable two-button alert in dialog so that OkAction and
        /// CancelAction can dismiss it.
        /// </summary>
        private void ShowDialog(string title, string message, string buttonText, Action action1, string buttonText2, Action action2)
        {
            var builder = AlertUtils.ShowAlert(mActivity, title, message, buttonText, action1, buttonText2, action2);

            builder.Create();

            dialog = builder.Show();

            dialog.SetCancelable(true);
        }

        /// <summary>
        /// Records an analytics action and opens the address editor with Position -1 and the
        /// shipping address type.
        /// </summary>
        public void mAddShippingAddress_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction(
                "Add new shipping address actions",
                AdobeAnalyticsHelper.CreateActionAnalytics(true,
                    "health4me:medicine cabinet add shipping address",
                    "Add new shipping address actions", null)
            );

            var intent = new Intent(Activity, typeof(EditAddressActivity));
            intent.PutExtra("Position", -1);
            intent.PutExtra("BillingType", BillingType.ShippingAddress.ToString());
            Activity.StartActivity(intent);

        }

        /// <summary>
        /// Async void click handler that shows the loading dialog and asks the service for an
        /// add-card page, passing the shown success and cancel strings and two true flags. On
        /// success it stores the returned transaction id, or an empty string when none is returned,
        /// then opens AddCreditCardActivity at the redirect URL. An invalid session goes to the
        /// app-wide expiry handler, and an error shows a timeout alert. Both the success and error
        /// paths dismiss the loading dialog first.
        /// </summary>
        public async void mAddNewCategory_Click(object sender, EventArgs e)
        {
            uiNonAccessible();
            CTS = new CancellationTokenSource();

            var result = await medicationCabinetSvc.GetAddCreditCardURL(CTS.Token,
                "H4MeSuccess","H4MeCancel",true,true);
            result.OnSuccess(response =>
            {
                DismissDialog();
                if(response.transactionId!=null)
                {
                    SharedPreferencesUtil.setTransactionId(mActivity,response.transactionId);
                }
                else
                {
                    SharedPreferencesUtil.setTransactionId(mActivity, "");
                }
                var intent = new Intent(Activity, typeof(AddCreditCardActivity));
                intent.PutExtra("URL", response.hppRedirectUrl);
                StartActivity(intent);

            })
            .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity));
            result.OnError(ex =>
            {
                DismissDialog();
                ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"), "OK", OkAction, null, null);
            });
        }
    }
}
