/*
 * Lets the user edit one of their prescription shipping addresses, or add a new one when the host
 * activity's CardIndex is -1. On start it takes the address list from the shared DataHolder or
 * fetches it from the medicine cabinet service, keeps an ObjectUtils.Clone of it as a baseline,
 * and fills the fields for the chosen entry. In edit mode, text and switch listeners compare the
 * fields with that baseline to enable Save. Save sends an update request; in add mode it sends an
 * add request, then a second update when the new address should be the default. Each service reply
 * becomes an alert whose action either just closes the alert or finishes the activity. The fields
 * holding the token source, the request being built and both dialogs are overwritten by whichever
 * handler runs last.
 */
using System;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier.DataHolder;
using Android.OS;
using Android.Support.V7.App;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text;
using CrossCarrier.Droid.IHR;
using System.Threading;

namespace CrossCarrier.Droid
{
    public class EditAddressFragment : Fragment
    {
        /// <summary>
        /// Address line two is the only field that validateFields lets stay empty.
        /// </summary>
        EditText AddressEditTextOne, AddressEditTextTwo,CityEditText,StateEditText,ZipcodeEditText;
        /// <summary>
        /// Host activity whose CardIndex picks the mode: -1 means add, any other value is the index
        /// of the entry being edited in the addresses list.
        /// </summary>
        EditAddressActivity mActivity;
        Switch DefaultAddressSwitch;
        Button SaveButton, CancelButton;
        /// <summary>
        /// Loading indicator shown while a service call runs; only the most recently created one is
        /// tracked here.
        /// </summary>
        Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        /// <summary>
        /// Most recent alert from ShowDialog, kept so OkAction and GoBack can dismiss it.
        /// </summary>
        Android.App.AlertDialog dialog;
        IMedicineCabinetService medicationCabinetSvc;
        private CancellationTokenSource CTS;
        /// <summary>
        /// Current address list as loaded from DataHolder or the service, used to fill the fields
        /// and to check the default flag.
        /// </summary>
        public RxShippingAddressList rxShippingAddresses;
        /// <summary>
        /// Baseline taken when the list is loaded; edits are measured against this entry to decide
        /// what changed.
        /// </summary>
        public RxShippingAddressList OldRxShippingAddresses;
        DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        /// <summary>
        /// Request being assembled; the save handler, the text handler and the switch handler each
        /// replace it with a new instance.
        /// </summary>
        private RxShippingAddressUpdate rxShippingAddressUpdate;

        public EditAddressFragment()
        {
        }

        /// <summary>
        /// Used when the activity creates the fragment itself; the parameterless constructor leaves
        /// mActivity null, and OnCreate fills it in from Activity.
        /// </summary>
        public EditAddressFragment(EditAddressActivity activity)
        {
            mActivity = activity;
        }
        async void SaveButton_Click(object sender, EventArgs e)
        {
            // Shows the loading indicator before validation, so the DismissDialog at the end of
            // this method must run on every path, including invalid input.
            uiNonAccessible();
            if (validateFields())
            {
                // Edit path: the request starts as a copy of the baseline entry's values, so
                // fields the user did not touch keep their stored values.
                if (mActivity.CardIndex != -1)
                { 
                    Analytics.TrackAction("Add new shipping address actions", 
                        AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet Edit address save", "Add new shipping address actions"));
                    rxShippingAddressUpdate = new RxShippingAddressUpdate();
                    //Taking the RX usags for all the addresses to know if there are any primary addresses
                    rxShippingAddressUpdate.rxUsages = OldRxShippingAddresses.addresses[mActivity.CardIndex].rxUsages;
                    rxShippingAddressUpdate.addressType = "SHIPPING"; ;
                    rxShippingAddressUpdate.city = OldRxShippingAddresses.addresses[mActivity.CardIndex].city;
                    rxShippingAddressUpdate.state = OldRxShippingAddresses.addresses[mActivity.CardIndex].state;
                    rxShippingAddressUpdate.postalCode = OldRxShippingAddresses.addresses[mActivity.CardIndex].postalCode;
                    rxShippingAddressUpdate.line1 = OldRxShippingAddresses.addresses[mActivity.CardIndex].line1;
                    rxShippingAddressUpdate.line2 = OldRxShippingAddresses.addresses[mActivity.CardIndex].line2;

                    // Overwrites only the fields whose trimmed text differs from the baseline; the
                    // true/false result is not needed here.
                    CheckIfAddressDetailsUpdated(rxShippingAddressUpdate);
                   
            

                    // The usage flags are touched only when the switch differs from the baseline.
                    // For example, a baseline that is not default with the switch now on sets
                    // isPrimary to "Y" on each usage whose type contains "Ship".
                    if (DefaultAddressSwitch.Checked != OldRxShippingAddresses.addresses[mActivity.CardIndex].isDefaultShippingAddress())
                    {
                        foreach (RxUsage item in rxShippingAddressUpdate.rxUsages)
                        {
                            // Case-sensitive substring test, so a type written as "SHIP" would not
                            // match.
                            if (item.type.Contains("Ship"))
                            {
                                if (DefaultAddressSwitch.Checked)
                                {
                                    item.isPrimary = "Y";
                                }
                                else
                                {
                                    item.isPrimary = "N";
                                }
                            }
                        }

                    }
                    //As we are not letting the user to delete the Primary address, The claim primary will be false and no changes apply for it.
                    rxShippingAddressUpdate.claimRXPrimary = OldRxShippingAddresses.addresses[mActivity.CardIndex].claimRXPrimary;
                    // The id ties the update to the existing entry on the service side.
                    rxShippingAddressUpdate.id = OldRxShippingAddresses.addresses[mActivity.CardIndex].id;

                    await UpdateShippingAddressDetails(rxShippingAddressUpdate);

                }
                else
                {
                    // Add path: every field comes from the trimmed text, with line two allowed to
                    // be empty.
                    var addShippingAddress = new AddRxShippingAddressRequest();
                    addShippingAddress.line1 = AddressEditTextOne.Text.Trim();
                    addShippingAddress.line2 = AddressEditTextTwo.Text.Trim();
                    addShippingAddress.city = CityEditText.Text.Trim();
                    addShippingAddress.state = StateEditText.Text.Trim();
                    addShippingAddress.postalCode = ZipcodeEditText.Text.Trim();
                    addShippingAddress.addressType = "SHIPPING";
                    addShippingAddress.addressNickName = "";

                    // For a default address this also triggers a follow-up update, which is
                    // started but not awaited here.
                    await AddRxShippingAddressData(addShippingAddress);
                }
                }
            // Closes the indicator whatever happened above, including when validation failed.
            DismissDialog();
        }

        /// <summary>
        /// Sends a new address. When the switch is on, the reply's addressId is fed into a second
        /// update that marks the address as default.
        /// </summary>
        private async System.Threading.Tasks.Task AddRxShippingAddressData(AddRxShippingAddressRequest addRxShippingAddressRequest)
        {
            CTS = new CancellationTokenSource();
            // A fresh token source per call; the reply is processed only if that source has not
            // been cancelled.
            var dataResp = await medicationCabinetSvc.AddRxShippingAddress(CTS.Token, addRxShippingAddressRequest);
            if (!CTS.IsCancellationRequested)
            {
                dataResp.OnSuccess(data => {
                    // Case-sensitive test: a result of "Success" fails here, though the update
                    // path accepts it.
                    if (data.result != null && data.result.Contains("SUCCESS"))
                        {
                        if(DefaultAddressSwitch.Checked)
                        {
                            // Swaps the current indicator for a new one that covers the follow-up
                            // update call.
                            DismissDialog();
                            uiNonAccessible();
                            // Builds the update from the add request and the id the service just
                            // assigned to the new address.
                            rxShippingAddressUpdate = AddRxShippingAddressRequest.UpdateDefaultAddressWithAddRequest(addRxShippingAddressRequest, data.addressId); 
                            UpdateShippingAddressDetailsWithAdd(rxShippingAddressUpdate);
                        }
                        else
                        {
                            // Non-default add: success ends here, and OK finishes the activity.
                            ShowDialog("",
                            Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Add_RxShipping_Address_Success_Message"),
                            Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                        } 
                    }
                    else
                        {
                          // A missing or non-success result shows the generic time-out message and
                          // keeps the user on the form.
                          ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"),
                                Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                        }
                }).OnInvalidSession(() => {
                    // An expired session is handed to the app-wide handler with the current
                    // activity.
                    MainApp.Me.HandleSessionExpired(Activity);
                });
                // Service errors show the same message as an unsuccessful result.
                dataResp.OnError(ex => {
                    ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"),
                        Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                });

            }
        }
        /// <summary>
        /// A wrapper with an async void signature so a synchronous success callback can start the
        /// update; callers cannot await it or see its exceptions.
        /// </summary>
        private async void UpdateShippingAddressDetailsWithAdd(RxShippingAddressUpdate rxShippingAddressUpdate)
        {
            await UpdateShippingAddressDetails(rxShippingAddressUpdate);
        }

        /// <summary>
        /// Sends the update built by the save handler or by the add flow. OK finishes the activity
        /// on success and only closes the alert on failure.
        /// </summary>
        private async System.Threading.Tasks.Task UpdateShippingAddressDetails(RxShippingAddressUpdate rxShippingAddressUpdate)
        {
            CTS = new CancellationTokenSource();
            var dataResp = await medicationCabinetSvc.UpdateRxShippingAddress(CTS.Token, rxShippingAddressUpdate);
            if (!CTS.IsCancellationRequested)
            {
                dataResp.OnSuccess(data => {
                    // Both sides are lowercased, so "SUCCESS", "Success" and "success" all count
                    // as success.
                    if (data.result != null && data.result.ToLower().Contains("Success".ToLower()))
                    {
                        ShowDialog("",
                           Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Update_RxShipping_Address_Success_Message"),
                           Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                    }
                    else
                    {
                        ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"),
                            Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                    }

                }).OnInvalidSession(() => {
                    MainApp.Me.HandleSessionExpired(Activity);
                });

                dataResp.OnError(ex => {
                    ShowDialog("", Localization.SharedLocalization.GetString("Epmp_TimeOutError"),
                        Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                });

            }
        }
        /// <summary>
        /// Checks the required fields in a fixed order and shows the message for the first one that
        /// is empty after trimming; for example, blank city and state together report only the
        /// city.
        /// </summary>
        private bool validateFields()
        {
            if (AddressEditTextOne.Text.Trim().Equals(""))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Address_Validity_Text"),
                               Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            else if (CityEditText.Text.Trim().Equals(""))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_City_Validity_Text"),
                               Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;

            }
            else if (StateEditText.Text.Trim().Equals(""))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_State_Validity_Text"),
                               Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false;
            }
            else if(ZipcodeEditText.Text.Trim().Equals(""))
            {
                ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Zipcode_Validity_Text"),
                               Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                return false; 
            }
            else
            return true;
        }

        /// <summary>
        /// Runs on every start, so the baseline and the field contents are rebuilt each time the
        /// fragment becomes visible.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            // Reports edit or add screen analytics depending on the mode.
            if (mActivity.CardIndex != -1)
                Analytics.TrackState("health4me:prescriptions:medicine cabinet:checkout:edit shipping address", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:checkout:edit shipping address"));
            else
                Analytics.TrackState("health4me:prescriptions:medicine cabinet:checkout:add shipping method", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:checkout:add shipping method"));

            CTS = new CancellationTokenSource();
            uiNonAccessible();
            // Cleared first so a failed fetch cannot leave a baseline from an earlier start.
            OldRxShippingAddresses=null;
            rxShippingAddresses = dataHolder.rxShippingAddress;
            if (rxShippingAddresses!=null)
            {
                // Cached data path: no network call; the baseline is cloned from the same
                // DataHolder list.
                OldRxShippingAddresses = ObjectUtils.Clone(dataHolder.rxShippingAddress);
                loadShippingAddressData();
            }
            else
            {
                await GetShippingAddressData();
            }

            DismissDialog();
        }

        /// <summary>
        /// Fetches the list when DataHolder has none. On success it sets both the current list and
        /// the baseline; on any failure it shows a retrieval error whose OK finishes the activity.
        /// </summary>
        private async System.Threading.Tasks.Task GetShippingAddressData()
        {
            CTS = new CancellationTokenSource();
            var dataResp = await medicationCabinetSvc.GetRxShippingAddress(CTS.Token);
            if (!CTS.IsCancellationRequested)
            {
                // Both a non-Ok status and a null response fall through to the error branch below.
                if (dataResp != null && dataResp.Status==ServiceResponseStatus.Ok)
                {
                    rxShippingAddresses = dataResp.Data;
                    if(rxShippingAddresses!=null)
                    {
                        OldRxShippingAddresses = ObjectUtils.Clone(rxShippingAddresses);
                        loadShippingAddressData();
                    }
                    else
                    {
                        ShowDialog("", Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingAddressRetrievalFail"),
                                    Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                    }
                 
                }
                else if (Activity != null)
                {
                    ShowDialog("", Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_ShippingAddressRetrievalFail"),
                                Localization.SharedLocalization.GetString("Common_OK"), GoBack, null, null);
                }
            }

        }
        void editText_BeforeTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// In edit mode, Save is enabled only while at least one trimmed field differs from the
        /// baseline; in add mode this does nothing.
        /// </summary>
        void editText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if(mActivity.CardIndex!=-1)
            {
                // A throwaway request used only for the comparison result; it still replaces the
                // shared request field.
                rxShippingAddressUpdate = new RxShippingAddressUpdate();

                if (CheckIfAddressDetailsUpdated(rxShippingAddressUpdate))
                {
                    SaveButton.Enabled = true;
                }
                else
                {
                    SaveButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Fills the fields only in edit mode. In add mode no listeners are attached, so Save stays
        /// enabled and never reacts to typing.
        /// </summary>
        private void loadShippingAddressData()
        {
            var cardIndex = mActivity.CardIndex;
            // Any exception here, such as an index past the end of the list, is swallowed and
            // leaves the form as it was.
            try
            {
                if (cardIndex != -1 && rxShippingAddresses.addresses[cardIndex] != null)
                {
                    AddressEditTextOne.Text = rxShippingAddresses.addresses[cardIndex].line1;
                    AddressEditTextTwo.Text = rxShippingAddresses.addresses[cardIndex].line2;
                    StateEditText.Text = rxShippingAddresses.addresses[cardIndex].state;
                    CityEditText.Text = rxShippingAddresses.addresses[cardIndex].city;
                    ZipcodeEditText.Text = rxShippingAddresses.addresses[cardIndex].postalCode;

                    // The switch is set before its handler is attached, so loading the stored
                    // state does not run the default-address checks.
                    if (rxShippingAddresses.addresses[cardIndex].isDefaultShippingAddress())
                    {
                        DefaultAddressSwitch.Checked = true;
                    }
                    else
                    {
                        DefaultAddressSwitch.Checked = false;
                    }
                    DefaultAddressSwitch.CheckedChange += DefaultAddressSwitch_CheckedChange;


                    // Text listeners are attached after the fields are filled, so the initial
                    // values do not fire AfterTextChanged.
                    AddressEditTextOne.BeforeTextChanged += editText_BeforeTextChanged;
                    AddressEditTextOne.AfterTextChanged += editText_AfterTextChanged;

                    AddressEditTextTwo.BeforeTextChanged += editText_BeforeTextChanged;
                    AddressEditTextTwo.AfterTextChanged += editText_AfterTextChanged;

                    StateEditText.BeforeTextChanged += editText_BeforeTextChanged;
                    StateEditText.AfterTextChanged += editText_AfterTextChanged;

                    CityEditText.BeforeTextChanged += editText_BeforeTextChanged;
                    CityEditText.AfterTextChanged += editText_AfterTextChanged;

                    ZipcodeEditText.BeforeTextChanged += editText_BeforeTextChanged;
                    ZipcodeEditText.AfterTextChanged += editText_AfterTextChanged;
                }
            }
            catch (Exception)
            {

            }


        }
        /// <summary>
        /// Compares each trimmed field with the baseline entry at CardIndex and writes only the
        /// differing values into the given request. It returns true if at least one differs. A null
        /// baseline value always counts as changed, because string.Equals(null) is false; an empty
        /// line two against a null stored line two enables Save.
        /// </summary>
        private bool CheckIfAddressDetailsUpdated(RxShippingAddressUpdate rxShippingAddressUpdate)
        {
            bool IsLine1Changed = false, IsLine2Changed = false, IsCityChanged = false, IsStateChanged = false, IsPostalChanged = false;


            if (!AddressEditTextOne.Text.Trim().Equals(OldRxShippingAddresses.addresses[mActivity.CardIndex].line1))
            {
                rxShippingAddressUpdate.line1 = AddressEditTextOne.Text.Trim();
                IsLine1Changed = true;
            }
     
            if (!AddressEditTextTwo.Text.Trim().Equals(OldRxShippingAddresses.addresses[mActivity.CardIndex].line2))
            {
                rxShippingAddressUpdate.line2 = AddressEditTextTwo.Text.Trim();
                IsLine2Changed = true;
            }
            if (!CityEditText.Text.Trim().Equals(OldRxShippingAddresses.addresses[mActivity.CardIndex].city))
            {
                rxShippingAddressUpdate.city = CityEditText.Text.Trim();
                IsCityChanged = true;
            }
            if (!StateEditText.Text.Trim().Equals(OldRxShippingAddresses.addresses[mActivity.CardIndex].state))
            {
                rxShippingAddressUpdate.state = StateEditText.Text.Trim();
                IsStateChanged = true;
            }
            if (!ZipcodeEditText.Text.Trim().Equals(OldRxShippingAddresses.addresses[mActivity.CardIndex].postalCode))
            {
                rxShippingAddressUpdate.postalCode = ZipcodeEditText.Text.Trim();
                IsPostalChanged = true;
            }

            if (IsLine1Changed || IsLine2Changed || IsCityChanged || IsStateChanged || IsPostalChanged)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Edit mode only: the current default address cannot be turned off, so the switch is
        /// forced back on and a message is shown.
        /// </summary>
        void DefaultAddressSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if(mActivity.CardIndex != -1)
            {
                // Reads the default flag from the current list rather than the baseline.
                if (rxShippingAddresses.addresses[mActivity.CardIndex].isDefaultShippingAddress())
                {
                    DefaultAddressSwitch.Checked = true;
                    ShowDialog("", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_delete_default_address_msg"), Localization.SharedLocalization.GetString("Common_OK"), OkAction, null, null);
                }
                else
                {
                    // Rebuilds the request so its usage flags match the new switch state. Save
                    // stays enabled while either the text or the default flag differs from the
                    // baseline.
                    rxShippingAddressUpdate = new RxShippingAddressUpdate();
                    //Taking the RX usags for all the addresses to know if there are any primary addresses
                    rxShippingAddressUpdate.rxUsages = OldRxShippingAddresses.addresses[mActivity.CardIndex].rxUsages;
                    bool IsAddressModified = CheckIfAddressDetailsUpdated(rxShippingAddressUpdate);
                    bool IsDefaultAddressModified = false;

                    // The same usage flag rule as the save handler, plus a record that the default
                    // choice changed.
                    if (DefaultAddressSwitch.Checked != OldRxShippingAddresses.addresses[mActivity.CardIndex].isDefaultShippingAddress())
                    {
                        IsDefaultAddressModified = true;
                        foreach (RxUsage item in rxShippingAddressUpdate.rxUsages)
                        {
                            if (item.type.Contains("Ship"))
                            {
                                if (DefaultAddressSwitch.Checked)
                                {
                                    item.isPrimary = "Y";
                                }
                                else
                                {
                                    item.isPrimary = "N";
                                }
                            }
                        }

                    }


                    if (IsAddressModified || IsDefaultAddressModified)
                    {
                        SaveButton.Enabled = true;
                    }
                    else
                    {
                        SaveButton.Enabled = false;
                    }

                }
            }
        }

        public override void OnStop()
        {
            base.OnStop();
        }
        /// <summary>
        /// Each call creates and shows a new indicator and replaces the reference, so DismissDialog
        /// can close only the latest one.
        /// </summary>
        private void uiNonAccessible()
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Common_Loading..."));
            loadingIndicatorDialog.Show();
        }
        private void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
                loadingIndicatorDialog.Dismiss();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps the activity passed to the constructor. Otherwise it casts the host, which
            // throws if the host is not an EditAddressActivity.
            mActivity = mActivity ?? (EditAddressActivity)Activity;
            SetHasOptionsMenu(true);
            // The toolbar title is set only for hosts of that base type, with edit or add wording
            // chosen by CardIndex.
            if (Activity is BaseActivityActionBarActivity)
            {
                if (mActivity.CardIndex != -1)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Edit_Address_Title"));
                }
                else
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Add_Address_Title"));

            }

            // The service is resolved here, so OnStart and the handlers rely on OnCreate having
            // run first.
            medicationCabinetSvc = CrossCarrier.App.Resolve<IMedicineCabinetService>();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar up button acts like the back button; the base result is still returned.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Activity.OnBackPressed();
            }

            return base.OnOptionsItemSelected(item);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated without attaching to the container, as a fragment's view should be.
            View view = inflater.Inflate(Resource.Layout.AddEditAddressfragment, container,false);

            AddressEditTextOne = (EditText)view.FindViewById(Resource.Id.first_add_shipping_method__label_hint);
            AddressEditTextTwo = (EditText)view.FindViewById(Resource.Id.second_add_shipping_method_label_hint);
            CityEditText = (EditText)view.FindViewById(Resource.Id.city_text);
            StateEditText = (EditText)view.FindViewById(Resource.Id.state_code);
            ZipcodeEditText = (EditText)view.FindViewById(Resource.Id.zip_code);

            DefaultAddressSwitch = (Switch)view.FindViewById(Resource.Id.default_checkbox);
            SaveButton = (Button)view.FindViewById(Resource.Id.SaveAddressButton);
            CancelButton = (Button)view.FindViewById(Resource.Id.CancelAddressButton);

            BrandManager.SetStandardPositiveButtonDrawable(SaveButton, Activity);
            BrandManager.SetStandardNegativeButtonDrawable(CancelButton, Activity);
            // In edit mode Save starts disabled until the text or switch handlers detect a change.
            if (mActivity.CardIndex != -1)
            {

              SaveButton.Enabled = false;
            }


            SaveButton.Click += SaveButton_Click;
            CancelButton.Click += CancelButton_Click;

            return view;
        }//onCreateView()

        /// <summary>
        /// Records the cancel action, then leaves the screen without saving.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Analytics.TrackAction("Add new shipping address actions",
                    AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet Edit address cancel", "Add new shipping address actions"));
            GoBack();
        }

        /// <summary>
        /// Closes any open alert before finishing, and skips finishing if the fragment is already
        /// detached.
        /// </summary>
        private void GoBack()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
            if (Activity != null)
            {
                Activity.Finish();
            }
        }

        /// <summary>
        /// Closes the alert only, leaving the user on the form.
        /// </summary>
        private void OkAction()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
            return;
        }

        /// <summary>
        /// Builds and shows an alert through AlertUtils and stores it in dialog so the button
        /// actions can dismiss it; a back press also dismisses it.
        /// </summary>
        private void ShowDialog(string title, string message, string buttonText, Action action1, string buttonText2, Action action2)
        {
            var builder = AlertUtils.ShowAlert(Activity, title, message, buttonText, action1, buttonText2, action2);
            builder.Create();
            dialog = builder.Show();
            dialog.SetCancelable(true);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Closes the loading indicator so it does not outlive the fragment, then drops the
            // reference.
            DismissDialog();
            loadingIndicatorDialog = null;
        }

   
    }
}
