/*
 * Loads the user's contact preferences from the managed-preference service and shows the primary
 * email, home, mobile and work phones, a primary-contact picker and a read-only home address, then
 * sends edits back. OnStart stores the fetched data in the shared DataHolder as
 * ManagedPreferenceData, clones it into CopyManagedPreferenceData, and serializes a snapshot of
 * the clone as the baseline JSON. The text and spinner handlers write into the clone, re-serialize
 * it, and enable Save only when that JSON differs from the baseline. Save validates the fields,
 * then sends a request holding old/new pairs for the fields flagged as changed.
 */
using System;
using CrossCarrier.Model.EPMP;
using Newtonsoft.Json;
using Android.App;
using Android.Support.V4.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading;
using System.Threading.Tasks;
using CrossCarrier.Services;
using CrossCarrier.Model;
using System.Linq;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using Android.Text;
using Android.Content;
using System.Collections.Generic;
using TelephoneItem = CrossCarrier.Model.TelephoneItem;
using ElectronicContactItem = CrossCarrier.Model.ElectronicContactItem;
using Android.Views.InputMethods;
using CrossCarrier.Utilities;
using static CrossCarrier.Utilities.Format;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Fragment for the contact-information screen. OnCreate casts its host to ContactInfoActivity,
    /// so it must be placed in that activity. OnCreateView builds the views with placeholder
    /// content. OnStart fills them from the service and attaches the per-field edit handlers. Edits
    /// never touch ManagedPreferenceData directly: they go to the clone, and ManagedPreferenceData
    /// serves as the "old" side of an update.
    /// </summary>
    public class ContactInfoFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Host activity, cast in OnCreate. It is the context for the spinner adapters and the
        /// home-address popup, and it is finished after a successful save or a failed load.
        /// </summary>
        ContactInfoActivity activity;
        /// <summary>
        /// Token source for service calls. A new one is created in OnStart, in OnResume and before
        /// each update, and its token is handed to the service call at the moment the call is made.
        /// </summary>
        CancellationTokenSource CTS;
        /// <summary>
        /// Shared singleton. It holds ManagedPreferenceData (the values as last fetched) and
        /// CopyManagedPreferenceData (the clone that every edit handler mutates). Both survive this
        /// fragment.
        /// </summary>
        private DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;


        EditText emailAddressValue;
        EditText homePhoneValue;
        EditText mobilePhoneValue;
        EditText workPhoneValue;
        FontTextView updatingText;
        FontTextView homeAddressValue;
        FontTextView Contact_Info_Email_Label;
        FontTextView Contact_Info_Home_Phone_Label;
        FontTextView Contact_Info_Mobile_Label;
        FontTextView Contact_Info_Work_Label;
        FontTextView Contact_Info_Primary_Contact_Label;
        FontTextView Contact_Info_Home_Address_Label;
        FontTextView Contact_Info_Updatetext_Label;
        Spinner primaryContactSpinner;
        /// <summary>
        /// Text of the field being edited, captured just before a change. Email and all three phone
        /// fields write to this one field. The phone AfterTextChanged handlers compare its length
        /// with the new text to detect an appended character.
        /// </summary>
        string beforeText;
        FontButton contactInfoSaveBtn;
        List<string> primarycontactItems;
        ArrayAdapter<string> primarycontactSpinnerAdapter;
        public int telephoneAccessCode = -1;
        CrossCarrier.Services.IManagedPreferenceService managedPreferenceService;
        CrossCarrier.Model.ManagedPreferenceResponse managedPreferenceResponse;
        private ProgressBar loadingBar;
        Android.Support.V7.App.AlertDialog loadingIndicatorDialog;

        Dialog dialog;
        Button clearEmailValue;
        Button clearHomePhoneValue;
        Button clearMobilePhoneValue;
        Button clearWorkPhoneValue;

        public bool isEmail = false;
        public bool isHomephone = false;
        public bool isMobilephone = false;
        public bool isWorkphone = false;

        public View mainView;

        /// <summary>
        /// Baseline JSON of the clone, taken the first time OnStart loads data. While it is null,
        /// CheckIfContactInfoIsModified reports no change, so Save stays disabled.
        /// </summary>
        public string contactInfoJSON;
        /// <summary>
        /// JSON of the clone from the most recent change check. It is compared as a whole string
        /// with contactInfoJSON.
        /// </summary>
        public string updatedContactInfoJSON;

        /// <summary>
        /// Per-field change flags. Each one is reset and then set from a whole-form comparison in
        /// its own handler, and updateContactInfo(true) reads them to choose which action items to
        /// send.
        /// </summary>
        bool isEmailChanged;
        bool isHomePhoneChanged;
        bool isWorkPhoneChanged;
        bool isMobilePhoneChanged;
        /// <summary>
        /// Besides choosing whether the primary phone is sent, this flag tells
        /// UpdatePrimaryContactSpinner to keep the user's current selection instead of restoring
        /// the server's primary.
        /// </summary>
        bool isPrimaryContactChanged;
        /// <summary>
        /// Clone telephone item whose primary indicator was switched from "Y" to "N" when the user
        /// picked the "not specified" entry.
        /// </summary>
        TelephoneItem telePhoneItem_notSpecified;
        /// <summary>
        /// Clone telephone item that the last spinner selection marked primary ("Y").
        /// updateContactInfo sends it when isPrimaryContactChanged is set.
        /// </summary>
        TelephoneItem SpinnerTelePhoneItem;

        /// <summary>
        /// Runs before any view exists. It sets the toolbar title when the host supports it, stores
        /// the host and resolves the preference service that OnStart and Save depend on.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Activity is BaseActivityActionBarActivity)
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_ContactInformation"));

            // A direct cast, so hosting this fragment in any other activity type throws
            // InvalidCastException here.
            this.activity = (ContactInfoActivity)Activity;
            managedPreferenceService = App.Resolve<IManagedPreferenceService>();

        }
        /// <summary>
        /// Inflates the layout, binds every view and sets the localized labels. The fields stay
        /// empty until OnStart loads data, and the Save click is wired exactly once here.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ContactInfoFragment, container, false);
            mainView = view;
            updatingText = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Updatetext_Label);
            updatingText.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_Updating");


            Contact_Info_Email_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Email_Label);
            Contact_Info_Home_Phone_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Home_Phone_Label);
            Contact_Info_Mobile_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Mobile_Label);
            Contact_Info_Work_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Work_Label);
            Contact_Info_Primary_Contact_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Primary_Contact_Label);
            Contact_Info_Home_Address_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Home_Address_Label);
            Contact_Info_Updatetext_Label = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Updatetext_Label);

            clearEmailValue = view.FindViewById<Button>(Resource.Id.Clear_Email_Value_Button_ID);
            clearHomePhoneValue = view.FindViewById<Button>(Resource.Id.Clear_HomePhone_Value_Button_ID);
            clearMobilePhoneValue = view.FindViewById<Button>(Resource.Id.Clear_MobilePhone_Value_Button_ID);
            clearWorkPhoneValue = view.FindViewById<Button>(Resource.Id.Clear_WorkPhone_Value_Button_ID);

            loadingBar = view.FindViewById<ProgressBar>(Resource.Id.ContactInfoLoadingProgressBar);
            emailAddressValue = view.FindViewById<EditText>(Resource.Id.Contact_Info_Email_Value);
            homePhoneValue = view.FindViewById<EditText>(Resource.Id.Contact_Info_Home_Phone_Value);
            mobilePhoneValue = view.FindViewById<EditText>(Resource.Id.Contact_Info_Mobile_Phone_Value);
            workPhoneValue = view.FindViewById<EditText>(Resource.Id.Contact_Info_Work_Phone_Value);
            primaryContactSpinner = view.FindViewById<Spinner>(Resource.Id.Contact_Info_Primary_Contact_Value);
            homeAddressValue = view.FindViewById<FontTextView>(Resource.Id.Contact_Info_Home_Address_Value);
            contactInfoSaveBtn = view.FindViewById<FontButton>(Resource.Id.ContactInfoSaveButton);
            contactInfoSaveBtn.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Save");

            Contact_Info_Email_Label.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_EmailAddress");
            Contact_Info_Home_Phone_Label.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_HomePhone");
            Contact_Info_Mobile_Label.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_MobilePhone");
            Contact_Info_Work_Label.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_WorkPhone");
            Contact_Info_Primary_Contact_Label.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_PrimaryContactNumber");
            Contact_Info_Home_Address_Label.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_HomeAddress");
            // Must follow binding of primaryContactSpinner above, since the setup dereferences it.
            setupPrimaryContactSpinner();

            // Clear buttons start hidden. UpdateContactInfoToUI reveals them only for writable
            // ("W") fields that already have text.
            clearEmailValue.Visibility = ViewStates.Gone;
            clearHomePhoneValue.Visibility = ViewStates.Gone;
            clearMobilePhoneValue.Visibility = ViewStates.Gone;
            clearWorkPhoneValue.Visibility = ViewStates.Gone;
            // This is subscribed in OnCreateView, so if the view is recreated the handler is
            // attached to the new button.
            contactInfoSaveBtn.Click += SubmitOnSaveButtonClicked;

            return view;
        }
        /// <summary>
        /// Gives the spinner a single localized "not specified" entry and attaches the selection
        /// handler. UpdatePrimaryContactSpinner later replaces the list contents and the adapter,
        /// but the ItemSelected handler stays attached to the same spinner.
        /// </summary>
        void setupPrimaryContactSpinner()
        {
            primarycontactItems = new List<string>();
            primarycontactItems.Add(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_NotSpecified"));
            primaryContactSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_ItemSelected);
            primarycontactSpinnerAdapter = new ArrayAdapter<string>(this.activity, Resource.Layout.ContactInfoSpinnerLayout, primarycontactItems);
            primarycontactSpinnerAdapter.SetDropDownViewResource(Resource.Layout.ContactInfoSpinnerLayout);
            primaryContactSpinner.Adapter = primarycontactSpinnerAdapter;
            // Position 0 is the only entry at this point, so the picker starts at "not specified".
            primaryContactSpinner.SetSelection(0);
        }

        /// <summary>
        /// Runs when a picker entry is chosen. It maps the entry's label to a telephone
        /// communication code through the clone's PrimaryContactCode. A non-empty code marks the
        /// matching clone item primary. An empty code clears whichever clone item currently has
        /// "Y". A null code changes nothing. The whole form is then compared with the baseline to
        /// set Save and isPrimaryContactChanged.
        /// </summary>
        void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                Spinner spinner = (Spinner)sender;
                // The selected adapter item formatted as text. This is the displayed label, such
                // as the localized home-phone name, and it is what PrimaryContactCode receives.
                string toast = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
                // Before OnStart has cloned the data there is nothing to edit, so selections fired
                // during initial setup are ignored.
                if (dataHolder.CopyManagedPreferenceData != null)
                {
                    string primaryContactCode = dataHolder.CopyManagedPreferenceData.PrimaryContactCode(toast);
                    if (primaryContactCode != null)
                    {
                        if (!primaryContactCode.Equals(""))
                        {
                            // Looks up the clone item with the mapped code. If none matches, the
                            // next line throws and the empty catch at the end silently ends the
                            // handler, leaving Save unchanged.
                            SpinnerTelePhoneItem = dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == primaryContactCode);
                            // Only the chosen item is set to "Y". Any other clone item already
                            // marked "Y" keeps its indicator.
                            SpinnerTelePhoneItem.primaryTelephoneIndicator = "Y";
                            isPrimaryContactChanged = false;

                        }
                        else if (primaryContactCode.Equals(""))
                        {
                            // The "not specified" case: find the phone currently marked primary in
                            // the clone so its mark can be removed.
                            telePhoneItem_notSpecified = dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.primaryTelephoneIndicator == "Y");

                            if (telePhoneItem_notSpecified != null)
                            {
                                telePhoneItem_notSpecified.primaryTelephoneIndicator = "N";
                                isPrimaryContactChanged = false;
                            }
                        }
                        // The comparison covers the whole form, so this flag becomes true whenever
                        // any field differs from the baseline, not only when the primary phone
                        // does.
                        if (CheckIfContactInfoIsModified() == true)
                        {
                            contactInfoSaveBtn.Enabled = true;
                            isPrimaryContactChanged = true;
                        }
                        else
                        {
                            contactInfoSaveBtn.Enabled = false;
                            isPrimaryContactChanged = false;
                        }
                    }
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Save handler. It records an analytics action, then validates. Only when validation
        /// passes does it show a loading dialog, await the update and dismiss the dialog.
        /// Validation failures show their own alerts and return without a request.
        /// </summary>
        async void SubmitOnSaveButtonClicked(object sender, EventArgs e)
        {
            // Logged before validation, so taps that fail validation are counted too.
            Com.Adobe.Mobile.Analytics.TrackAction("epmp save", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:epmp:contact information:save", "dordedex:health4me:settings:contact information", null));

            if (ValidateFields())
            {
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog((Activity)Activity, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Loading..."));
                loadingIndicatorDialog.Show();
                // Awaited so the loading dialog stays up until the service replies. The reply's
                // alert may then appear over it until DismissDialog runs.
                await UpdateContactInfoData();
                DismissDialog();
            }
        }

        /// <summary>
        /// Sends the changed fields. Without ManagedPreferenceData (no successful load) nothing is
        /// sent. On an "OK" status the thank-you alert closes the activity when dismissed. An
        /// invalid session is handed to the app-wide session handler. Errors show a timeout message
        /// and keep the screen open.
        /// </summary>
        async Task UpdateContactInfoData()
        {
            if (dataHolder.ManagedPreferenceData != null)
            {
                UpdateContactDetails updateContactDetails = new UpdateContactDetails();
                // Mode true: only fields whose change flags are set become action items.
                updateContactDetails = updateContactInfo(updateContactDetails, true);
                string json = JsonConvert.SerializeObject(updateContactDetails, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

                // A new source for each save, so the update does not reuse the token of the
                // initial load.
                CTS = new CancellationTokenSource();
                (await managedPreferenceService.UpdateContactInfo(CTS.Token, updateContactDetails))
                    .OnSuccess(responseData =>
                    {
                        // A success callback with any other status shows nothing, and the screen
                        // stays as it was.
                        if (responseData.statusCode == "OK")
                        {
                            alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_ThankYou"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_InformationUpdate"), true);
                        }
                    })
                    .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
                    .OnError((ex) =>
                    {
                        // false keeps the screen open so the user can retry Save.
                        alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Error"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_TimeOutError"), false);
                    });
            }

        }

        /// <summary>
        /// Builds the request body in one of two modes. With isContactInfoTobeUpdated true it adds
        /// an action item only for flagged fields, pairing the server value (ManagedPreferenceData)
        /// as old with the clone value as new. With false it emits every clone item as both old and
        /// new, giving a full snapshot for change detection. Identity fields come from the
        /// original's userInfo. If the clone, the original or userInfo is null, the object is
        /// returned unfilled.
        /// </summary>
        UpdateContactDetails updateContactInfo(UpdateContactDetails updateContactDetails, bool isContactInfoTobeUpdated)
        {
            if (dataHolder.CopyManagedPreferenceData != null && dataHolder.ManagedPreferenceData != null && dataHolder.ManagedPreferenceData.userInfo != null)
            {
                updateContactDetails.id = dataHolder.ManagedPreferenceData.userInfo.id;
                updateContactDetails.callingAppName = dataHolder.ManagedPreferenceData.userInfo.appName;
                updateContactDetails.sysSourceCode = dataHolder.ManagedPreferenceData.userInfo.sysSourceCode;
                updateContactDetails.userId = dataHolder.ManagedPreferenceData.userInfo.userId;
                updateContactDetails.userType = dataHolder.ManagedPreferenceData.userInfo.userType;

                if (isContactInfoTobeUpdated)
                {
                    if (isEmailChanged)
                    {
                        // The primary email is the item marked "Y" in each list. Old comes from
                        // the server data and new from the clone.
                        ElectronicContactItem oldItem = dataHolder.ManagedPreferenceData.electronicContactItems.FirstOrDefault(cus => cus.primaryElectronicAddressIndicator == "Y");
                        ElectronicContactItem newItem = dataHolder.CopyManagedPreferenceData.electronicContactItems.FirstOrDefault(cus => cus.primaryElectronicAddressIndicator == "Y");
                        CreateElectronicAddressJSONObject(oldItem, newItem, updateContactDetails);
                    }
                }
                else
                {
                    // Snapshot mode: each electronic item is passed as both old and new, so the
                    // JSON reflects current clone values.
                    foreach (var electronicAddress in dataHolder.CopyManagedPreferenceData.electronicContactItems)
                    {
                        CreateElectronicAddressJSONObject(electronicAddress, electronicAddress, updateContactDetails);
                    }

                }

                if (isContactInfoTobeUpdated)
                {
                    // These two locals are reused by each phone block below. Every block reassigns
                    // them before use, so nothing carries over between blocks.
                    TelephoneItem NewTelePhoneItem = null;
                    TelephoneItem OldTelePhoneItem = null;
                    if (isHomePhoneChanged)
                    {
                        // Code "1" is the clone item the home-phone handler writes to.
                        NewTelePhoneItem = dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == "1");
                        // Strips the display punctuation from the clone item itself before
                        // sending, for example "(555)-123-4567" becomes "5551234567". The clone
                        // keeps the stripped value afterward.
                        NewTelePhoneItem.telephoneNumber = NewTelePhoneItem.telephoneNumber.Replace("(", "").Replace(")", "").Replace("-", "");
                        OldTelePhoneItem = dataHolder.ManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == "1");
                        if (NewTelePhoneItem != null && OldTelePhoneItem != null)
                        {
                            CreateTelephoneJSONObject(OldTelePhoneItem, NewTelePhoneItem, updateContactDetails);
                        }

                    }

                    if (isWorkPhoneChanged)
                    {
                        // Code "2" is the clone item the work-phone handler writes to. The same
                        // stripping follows.
                        NewTelePhoneItem = dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == "2");
                        NewTelePhoneItem.telephoneNumber = NewTelePhoneItem.telephoneNumber.Replace("(", "").Replace(")", "").Replace("-", "");
                        OldTelePhoneItem = dataHolder.ManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == "2");
                        if (NewTelePhoneItem != null && OldTelePhoneItem != null)
                        {
                            CreateTelephoneJSONObject(OldTelePhoneItem, NewTelePhoneItem, updateContactDetails);
                        }

                    }

                    if (isMobilePhoneChanged)
                    {
                        // Code "4" is the clone item the mobile-phone handler writes to. The same
                        // stripping follows.
                        NewTelePhoneItem = dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == "4");
                        NewTelePhoneItem.telephoneNumber = NewTelePhoneItem.telephoneNumber.Replace("(", "").Replace(")", "").Replace("-", "");
                        OldTelePhoneItem = dataHolder.ManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == "4");
                        if (NewTelePhoneItem != null && OldTelePhoneItem != null)
                        {
                            CreateTelephoneJSONObject(OldTelePhoneItem, NewTelePhoneItem, updateContactDetails);
                        }

                    }

                    // The phone chosen in the picker is sent with its old counterpart found by the
                    // same code. If that phone was also edited, a second action item for the same
                    // code is added.
                    if (isPrimaryContactChanged && SpinnerTelePhoneItem != null)
                    {
                        NewTelePhoneItem = SpinnerTelePhoneItem;
                        if (NewTelePhoneItem != null)
                        {
                            NewTelePhoneItem.telephoneNumber = NewTelePhoneItem.telephoneNumber.Replace("(", "").Replace(")", "").Replace("-", "");
                            OldTelePhoneItem = dataHolder.ManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == NewTelePhoneItem.communicationTypeCode.code);

                        }
                        else if (telePhoneItem_notSpecified != null)
                        {
                            NewTelePhoneItem = telePhoneItem_notSpecified;
                            OldTelePhoneItem = dataHolder.ManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode != null && item.communicationTypeCode.code == NewTelePhoneItem.communicationTypeCode.code);

                        }

                        if (NewTelePhoneItem != null && OldTelePhoneItem != null)
                        {
                            CreateTelephoneJSONObject(OldTelePhoneItem, NewTelePhoneItem, updateContactDetails);
                        }
                    }
                }
                else
                {
                    // Snapshot mode: each clone telephone item is emitted as both old and new.
                    foreach (var telephoneItem in dataHolder.CopyManagedPreferenceData.telephoneItems)
                    {
                        CreateTelephoneJSONObject(telephoneItem, telephoneItem, updateContactDetails);
                    }

                }
            }
            // Returns the same instance it received, whether filled or not.
            return updateContactDetails;
        }
        /// <summary>
        /// Turns one old/new electronic contact pair into an ActionItem appended to the request. It
        /// writes straight into nested objects, so the ActionItem and model constructors must
        /// create them, and both inputs need their nested code and description objects. The
        /// telephone lists are nulled so that, with null values ignored during serialization, they
        /// do not appear in the JSON.
        /// </summary>
        public void CreateElectronicAddressJSONObject(ElectronicContactItem OldItem, ElectronicContactItem NewItem, UpdateContactDetails updateContactDetails)
        {
            ActionItem actionItem = new ActionItem();
            CrossCarrier.Model.EPMP.ElectronicContactItem eItem = new CrossCarrier.Model.EPMP.ElectronicContactItem();
            CrossCarrier.Model.EPMP.ElectronicContactItem eItem2 = new CrossCarrier.Model.EPMP.ElectronicContactItem();
            actionItem.oldItem.OldTelephoneItems = null;
            actionItem.newItem.NewTelephoneItems = null;

            // Old and new are copied field by field into fresh EPMP model objects. Without null
            // checks, a missing nested object on either input throws here.
            eItem.communicationTypeCode.code = OldItem.communicationTypeCode.code;
            eItem.communicationTypeDescription.text = OldItem.communicationTypeDescription.text;
            eItem.electronicAddress = OldItem.electronicAddress;
            eItem.primaryElectronicAddressIndicator = OldItem.primaryElectronicAddressIndicator;
            eItem.electronicMessageFormatTypeCode.code = OldItem.electronicMessageFormatTypeCode.code;

            eItem2.communicationTypeCode.code = NewItem.communicationTypeCode.code;
            eItem2.communicationTypeDescription.text = NewItem.communicationTypeDescription.text;
            eItem2.electronicAddress = NewItem.electronicAddress;
            eItem2.primaryElectronicAddressIndicator = NewItem.primaryElectronicAddressIndicator;
            eItem2.electronicMessageFormatTypeCode.code = NewItem.electronicMessageFormatTypeCode.code;

            // A side whose address is null or empty is dropped entirely, so only the other side
            // appears in the JSON.
            if (eItem.electronicAddress != null && eItem.electronicAddress.Length > 0)
            {
                actionItem.oldItem.OldElectronicContactItems.Add(eItem);
            }
            else
            {
                actionItem.oldItem.OldElectronicContactItems = null;
                actionItem.oldItem = null;
            }
            if (eItem2.electronicAddress != null && eItem2.electronicAddress.Length > 0)
            {
                actionItem.newItem.NewElectronicContactItems.Add(eItem2);
            }
            else
            {
                actionItem.newItem.NewElectronicContactItems = null;
                actionItem.newItem = null;
            }
            // actionItem is created at the top and never reassigned to null, so every call appends
            // one item, even when both sides were dropped.
            if (actionItem != null)
            {
                updateContactDetails.actionItems.Add(actionItem);
            }
        }

        /// <summary>
        /// Telephone counterpart of CreateElectronicAddressJSONObject. Each field is copied only
        /// when non-null, so a missing value keeps whatever the fresh EPMP model holds. The
        /// electronic lists are nulled so they are omitted from the JSON, and a side with an empty
        /// or null number is dropped.
        /// </summary>
        public void CreateTelephoneJSONObject(TelephoneItem OldItem, TelephoneItem NewItem, UpdateContactDetails updateContactDetails)
        {

            CrossCarrier.Model.EPMP.TelephoneItem tItem = new CrossCarrier.Model.EPMP.TelephoneItem();
            CrossCarrier.Model.EPMP.TelephoneItem tItem2 = new CrossCarrier.Model.EPMP.TelephoneItem();
            ActionItem actionItem = new ActionItem();
            actionItem.oldItem.OldElectronicContactItems = null;
            actionItem.newItem.NewElectronicContactItems = null;
            // The nested communicationTypeCode and communicationTypeDescription objects are
            // dereferenced without checks. Only the values inside them are guarded.
            if (OldItem.communicationTypeCode.code != null)
            {
                tItem.communicationTypeCode.code = OldItem.communicationTypeCode.code;
            }
            if (NewItem.communicationTypeCode.code != null)
            {
                tItem2.communicationTypeCode.code = NewItem.communicationTypeCode.code;
            }

            if (OldItem.communicationTypeDescription.text != null)
            {
                tItem.communicationTypeDescription.text = OldItem.communicationTypeDescription.text;
            }
            if (NewItem.communicationTypeDescription.text != null)
            {
                tItem2.communicationTypeDescription.text = NewItem.communicationTypeDescription.text;
            }

            if (OldItem.primaryTelephoneIndicator != null)
            {
                tItem.primaryTelephoneIndicator = OldItem.primaryTelephoneIndicator;
            }
            if (NewItem.primaryTelephoneIndicator != null)
            {
                tItem2.primaryTelephoneIndicator = NewItem.primaryTelephoneIndicator;
            }

            if (OldItem.telephoneNumber != null)
            {
                tItem.telephoneNumber = OldItem.telephoneNumber;
            }
            if (NewItem.telephoneNumber != null)
            {
                tItem2.telephoneNumber = NewItem.telephoneNumber;
            }

            // Example: an old number "" drops the old side, so the request carries only the new
            // number for that code.
            if (tItem.telephoneNumber != null && tItem.telephoneNumber.Length > 0)
            {
                actionItem.oldItem.OldTelephoneItems.Add(tItem);
            }
            else
            {
                actionItem.oldItem.OldTelephoneItems = null;
                actionItem.oldItem = null;
            }
            if (tItem2.telephoneNumber != null && tItem2.telephoneNumber.Length > 0)
            {
                actionItem.newItem.NewTelephoneItems.Add(tItem2);
            }
            else
            {
                actionItem.newItem.NewTelephoneItems = null;
                actionItem.newItem = null;
            }
            // As in the electronic version, the check cannot fail here, so every call appends one
            // item.
            if (actionItem != null)
            {
                updateContactDetails.actionItems.Add(actionItem);
            }
        }

        /// <summary>
        /// Runs on each start. It shows a loading dialog, fetches preferences, and on success
        /// replaces the clone and fills the UI. The baseline JSON is captured only the first time,
        /// because later starts find it already set. The loading dialog is dismissed on both
        /// success and failure.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog((Activity)Activity, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Loading..."));
            loadingIndicatorDialog.Show();
            // GetContactInfoData reads this field when it starts, so the source must exist before
            // the call.
            CTS = new CancellationTokenSource();
            // Must finish before cloning, since the clone is taken from ManagedPreferenceData as
            // set by this call.
            await GetContactInfoData();

            if (dataHolder.ManagedPreferenceData != null)
            {
                dataHolder.CopyManagedPreferenceData = new ManagedPreferenceResponse();
                // Edits are written to the object returned by ObjectUtils.Clone, while
                // ManagedPreferenceData keeps the fetched values for the "old" side of updates.
                dataHolder.CopyManagedPreferenceData = ObjectUtils.Clone(dataHolder.ManagedPreferenceData);

                // Taken from the fresh clone before any edits, so the later comparisons measure
                // changes against what was loaded.
                if (this.contactInfoJSON == null)
                {
                    UpdateContactDetails updateContactDetails = new UpdateContactDetails();
                    updateContactDetails = updateContactInfo(updateContactDetails, false);
                    this.contactInfoJSON = JsonConvert.SerializeObject(updateContactDetails, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
                }

                // Field texts are set inside this call before their change handlers are attached.
                // On the first start, filling the fields therefore does not mark anything as
                // changed.
                UpdateContactInfoToUI();

            }
            // Runs even when ManagedPreferenceData stayed null after a failed fetch.
            DismissDialog();
            // Focus goes to a label, so no input field takes focus when the screen opens.
            Contact_Info_Email_Label.RequestFocus();
        }

        /// <summary>
        /// Fetches preferences with the current token. On success it stores the response both in
        /// the field and in DataHolder.ManagedPreferenceData. An invalid session goes to the app's
        /// session handler. Other errors show an alert whose OK button finishes the activity,
        /// because the screen cannot work without data.
        /// </summary>
        async Task GetContactInfoData()
        {
            (await managedPreferenceService.GetManagedPreference(CTS.Token))
            .OnSuccess(responseData =>
            {

                managedPreferenceResponse = responseData;
                dataHolder.ManagedPreferenceData = managedPreferenceResponse;
            })
            .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
            .OnError((ex) =>
            {
                alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Error"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_TimeOutError"), true);
            });
        }

        /// <summary>
        /// Reports whether the clone differs from the baseline. It serializes a snapshot of the
        /// clone (mode false) with nulls omitted and compares the string with contactInfoJSON.
        /// Example: after typing a home number, the clone's code "1" item holds the new text, the
        /// JSON differs, and the result is true. Retyping the loaded value restores equal JSON and
        /// gives false. As a side effect it refreshes updatedContactInfoJSON.
        /// </summary>
        public bool CheckIfContactInfoIsModified()
        {
            UpdateContactDetails updateContactDetails = new UpdateContactDetails();
            updateContactDetails = updateContactInfo(updateContactDetails, false);
            this.updatedContactInfoJSON = JsonConvert.SerializeObject(updateContactDetails, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            // No baseline yet (data not loaded) counts as unmodified.
            if (this.contactInfoJSON == null)
            {
                return false;
            }
            if (this.contactInfoJSON.Equals(this.updatedContactInfoJSON))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Shows a modal alert that outside touches and Back cannot dismiss. It is stored in the
        /// dialog field so that doNothing can dispose it. With closeThisActivity true, pressing OK
        /// also finishes the host activity.
        /// </summary>
        void alerUser(string title, string message, bool closeThisActivity)
        {
            var alertDialog = new AlertDialog.Builder(Activity);
            alertDialog.SetCancelable(false);
            alertDialog.SetTitle(title);
            alertDialog.SetMessage(message);
            alertDialog.SetPositiveButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {

                doNothing(closeThisActivity);
            });
            dialog = alertDialog.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }
        /// <summary>
        /// Disposes the dialog stored in the field and, if asked, finishes the activity. Only
        /// alerUser(string, string, bool) assigns that field. The other popups pass false and
        /// therefore only dispose whatever alert was last stored. When the field is null nothing
        /// happens, including no Finish.
        /// </summary>
        private void doNothing(bool closeThisActivity)
        {
            if (dialog != null)
            {
                dialog.Dispose();
                if (closeThisActivity && activity != null)
                {
                    activity.Finish();
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly. It dismisses only a loading dialog that exists and is showing.
        /// </summary>
        void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }

        /// <summary>
        /// Dismisses any loading dialog and drops the reference before teardown, so it does not
        /// outlive the fragment's window.
        /// </summary>
        public override void OnDestroy()
        {
            DismissDialog();
            loadingIndicatorDialog = null;
            base.OnDestroy();
        }
        /// <summary>
        /// Copies the original data into the fields and sets each field's access mode. "R" makes
        /// the field non-focusable, and a tap shows the read-only alert. "W" shows a clear button
        /// when there is text and attaches the edit handlers. Any other value leaves the field
        /// without handlers, so its edits are not tracked. Each handler is removed before it is
        /// added, so repeated OnStart calls leave one subscription.
        /// </summary>
        void UpdateContactInfoToUI()
        {

            if (dataHolder != null && dataHolder.ManagedPreferenceData != null)
            {
                if (dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress() != null)
                {
                    emailAddressValue.Text = dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress();
                }
                if (dataHolder.ManagedPreferenceData.GetHomePhoneNumber() != null)
                {
                    // Stored numbers are converted for display by
                    // StringUtils.ConvertTelPhoneValue, so the field text can differ from the raw
                    // server value.
                    homePhoneValue.Text = StringUtils.ConvertTelPhoneValue(dataHolder.ManagedPreferenceData.GetHomePhoneNumber());
                }

                if (dataHolder.ManagedPreferenceData.GetWorkPhoneNumber() != null)
                {
                    workPhoneValue.Text = StringUtils.ConvertTelPhoneValue(dataHolder.ManagedPreferenceData.GetWorkPhoneNumber());
                }

                if (dataHolder.ManagedPreferenceData.GetMobilePhoneNumber() != null)
                {
                    mobilePhoneValue.Text = StringUtils.ConvertTelPhoneValue(dataHolder.ManagedPreferenceData.GetMobilePhoneNumber());
                }

                // The address is display-only. Tapping it shows an explanatory popup instead of
                // allowing edits.
                homeAddressValue.Text = dataHolder.ManagedPreferenceData.GetAddressToDisplay();
                homeAddressValue.Click -= homeAddressValue_Click;
                homeAddressValue.Click += homeAddressValue_Click;

                if (dataHolder.ManagedPreferenceData.GetHomePhoneAccessType() == "R")
                {
                    homePhoneValue.Focusable = false;
                    homePhoneValue.Clickable = true;
                    homePhoneValue.Click -= DisplayReadOnlyTextFieldAlert;
                    homePhoneValue.Click += DisplayReadOnlyTextFieldAlert;
                }
                if (dataHolder.ManagedPreferenceData.GetWorkPhoneAccessType() == "R")
                {
                    workPhoneValue.Focusable = false;
                    workPhoneValue.Clickable = true;
                    workPhoneValue.Click -= DisplayReadOnlyTextFieldAlert;
                    workPhoneValue.Click += DisplayReadOnlyTextFieldAlert;
                }
                if (dataHolder.ManagedPreferenceData.GetMobilePhoneAccessType() == "R")
                {
                    mobilePhoneValue.Focusable = false;
                    mobilePhoneValue.Clickable = true;
                    mobilePhoneValue.Click -= DisplayReadOnlyTextFieldAlert;
                    mobilePhoneValue.Click += DisplayReadOnlyTextFieldAlert;
                }
                // The email field's access mode comes from GetAddressAccessType, not from a phone
                // accessor.
                if (dataHolder.ManagedPreferenceData.GetAddressAccessType() == "R")
                {
                    emailAddressValue.Focusable = false;
                    emailAddressValue.Clickable = true;
                    emailAddressValue.Click -= DisplayReadOnlyTextFieldAlert;
                    emailAddressValue.Click += DisplayReadOnlyTextFieldAlert;
                }

                // Rebuilt after the phone texts are set, because the picker lists only phones that
                // are not empty.
                UpdatePrimaryContactSpinner();

            }




            // This block sits outside the null check above, so it relies on ManagedPreferenceData
            // being set, which OnStart ensures before calling this method.
            if (dataHolder.ManagedPreferenceData.GetHomePhoneAccessType() == "W")
            {
                if (homePhoneValue.Text.Length > 0)
                {
                    clearHomePhoneValue.Visibility = ViewStates.Visible;
                }

                clearHomePhoneValue.Click -= ClearHomePhoneValueClicked;
                homePhoneValue.BeforeTextChanged -= PhoneNumberEditText_BeforeTextChanged;
                homePhoneValue.AfterTextChanged -= PhoneNumberEditText_AfterTextChanged;
                clearHomePhoneValue.Click += ClearHomePhoneValueClicked;
                homePhoneValue.BeforeTextChanged += PhoneNumberEditText_BeforeTextChanged;
                homePhoneValue.AfterTextChanged += PhoneNumberEditText_AfterTextChanged;
            }

            if (dataHolder.ManagedPreferenceData.GetAddressAccessType() == "W")
            {
                if (emailAddressValue.Text.Length > 0)
                {
                    clearEmailValue.Visibility = ViewStates.Visible;
                }

                clearEmailValue.Click -= ClearEmailValueClicked;
                emailAddressValue.BeforeTextChanged -= emailAddressValueEditText_BeforeTextChanged;
                emailAddressValue.AfterTextChanged -= emailAddressValueEditText_AfterTextChanged;
                clearEmailValue.Click += ClearEmailValueClicked;
                emailAddressValue.BeforeTextChanged += emailAddressValueEditText_BeforeTextChanged;
                emailAddressValue.AfterTextChanged += emailAddressValueEditText_AfterTextChanged;
            }

            if (dataHolder.ManagedPreferenceData.GetMobilePhoneAccessType() == "W")
            {
                if (mobilePhoneValue.Text.Length > 0)
                {
                    clearMobilePhoneValue.Visibility = ViewStates.Visible;
                }

                clearMobilePhoneValue.Click -= ClearMobilePhoneValueClicked;
                mobilePhoneValue.BeforeTextChanged -= mobilePhoneNumberEditText_BeforeTextChanged;
                mobilePhoneValue.AfterTextChanged -= mobilePhoneNumberEditText_AfterTextChanged;
                clearMobilePhoneValue.Click += ClearMobilePhoneValueClicked;
                mobilePhoneValue.BeforeTextChanged += mobilePhoneNumberEditText_BeforeTextChanged;
                mobilePhoneValue.AfterTextChanged += mobilePhoneNumberEditText_AfterTextChanged;
            }

            if (dataHolder.ManagedPreferenceData.GetWorkPhoneAccessType() == "W")
            {
                if (workPhoneValue.Text.Length > 0)
                {
                    clearWorkPhoneValue.Visibility = ViewStates.Visible;
                }

                clearWorkPhoneValue.Click -= ClearWorkPhoneValueClicked;
                workPhoneValue.BeforeTextChanged -= workPhoneNumberEditText_BeforeTextChanged;
                workPhoneValue.AfterTextChanged -= workPhoneNumberEditText_AfterTextChanged;
                clearWorkPhoneValue.Click += ClearWorkPhoneValueClicked;
                workPhoneValue.BeforeTextChanged += workPhoneNumberEditText_BeforeTextChanged;
                workPhoneValue.AfterTextChanged += workPhoneNumberEditText_AfterTextChanged;
            }

            // The Done key on the work phone, the last phone field, moves the user on to the
            // picker.
            workPhoneValue.EditorAction -= workPhoneValue_EditorAction;
            workPhoneValue.EditorAction += workPhoneValue_EditorAction;
        }

        /// <summary>
        /// On the IME Done action, hides the keyboard, makes the picker focusable, focuses it and
        /// opens its dropdown with PerformClick, then drops focus from the work field. Other
        /// actions are ignored.
        /// </summary>
        private void workPhoneValue_EditorAction(object sender, TextView.EditorActionEventArgs args)
        {
            if (args.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                AndroidCommonUtils.HideKeyboard(Activity);
                primaryContactSpinner.RequestFocus();
                primaryContactSpinner.Focusable = true;
                primaryContactSpinner.FocusableInTouchMode = true;
                primaryContactSpinner.PerformClick();
                workPhoneValue.ClearFocus();
            }
        }

        /// <summary>
        /// Opens the home-address information popup. The address cannot be edited here.
        /// </summary>
        void homeAddressValue_Click(object sender, EventArgs e)
        {
            SubmitHomeAddressPopup();
        }
        /// <summary>
        /// Runs the checks in order: email, home, mobile, work, primary contact. &amp;&amp;
        /// short-circuits, so the first failing check shows its alert and later ones do not run,
        /// which keeps one alert at a time.
        /// </summary>
        public bool ValidateFields()
        {
            bool validated = false;
            if (ValidateEmail(emailAddressValue) && ValidatehomePhoneNumber(homePhoneValue) && ValidatemobilePhoneNumber(mobilePhoneValue)
                                                 && ValidateworkPhoneNumber(workPhoneValue) && ValidatePrimaryContactNumber())
            {
                validated = true;
            }
            return validated;
        }

        /// <summary>
        /// Checks the server's primary contact label, not the current picker choice, against the
        /// localized phone names. If the phone that label names is now empty, it alerts, restores
        /// the server number into the field and the clone, and reverts the picker. Returns true for
        /// a non-empty matching phone or an empty label. Returns false with no alert when the label
        /// is null or matches no phone name.
        /// </summary>
        bool ValidatePrimaryContactNumber()
        {
            bool telephoneValidated = false;
            if (dataHolder.ManagedPreferenceData.GetPrimaryContactNumber() != null)
            {
                string primaryNumber = dataHolder.ManagedPreferenceData.GetPrimaryContactNumber();
                if (primaryNumber != null && primaryNumber != "")
                {

                    if (primaryNumber.Equals(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_HomePhone")))
                    {
                        if (homePhoneValue.Text.Trim() == "")
                        {
                            telephoneValidated = false;
                            alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_PrimaryPhoneRequired"), false);
                            // Restoring the field text re-runs its change handler when one is
                            // attached. The next lines then write the server number into the clone
                            // directly as well.
                            homePhoneValue.Text = StringUtils.ConvertTelPhoneValue(dataHolder.ManagedPreferenceData.GetHomePhoneNumber());

                            if (dataHolder.CopyManagedPreferenceData != null)
                            {
                                // Looks up the clone item by code without a null guard on
                                // communicationTypeCode, unlike the lookups in updateContactInfo.
                                dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode.code == "1").telephoneNumber = dataHolder.ManagedPreferenceData.GetHomePhoneNumber();
                            }
                            RevertPrimaryContactNumber();
                        }
                        else
                        {
                            telephoneValidated = true;

                        }
                    }
                    else if (primaryNumber.Equals(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_WorkPhone")))
                    {
                        if (workPhoneValue.Text.Trim() == "")
                        {
                            telephoneValidated = false;
                            alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_PrimaryPhoneRequired"), false);
                            workPhoneValue.Text = StringUtils.ConvertTelPhoneValue(dataHolder.ManagedPreferenceData.GetWorkPhoneNumber());
                            if (dataHolder.CopyManagedPreferenceData != null)
                            {
                                dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode.code == "2").telephoneNumber = dataHolder.ManagedPreferenceData.GetWorkPhoneNumber();
                            }
                            RevertPrimaryContactNumber();
                        }
                        else
                        {
                            telephoneValidated = true;

                        }
                    }
                    else if (primaryNumber.Equals(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_MobilePhone")))
                    {
                        if (mobilePhoneValue.Text.Trim() == "")
                        {
                            telephoneValidated = false;
                            alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_PrimaryPhoneRequired"), false);
                            mobilePhoneValue.Text = StringUtils.ConvertTelPhoneValue(dataHolder.ManagedPreferenceData.GetMobilePhoneNumber());
                            if (dataHolder.CopyManagedPreferenceData != null)
                            {
                                dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode.code == "4").telephoneNumber = dataHolder.ManagedPreferenceData.GetMobilePhoneNumber();
                            }
                            RevertPrimaryContactNumber();
                        }
                        else
                        {
                            telephoneValidated = true;

                        }
                    }
                }
                else
                {
                    telephoneValidated = true;
                }
            }

            return telephoneValidated;
        }

        /// <summary>
        /// Clears the picker's changed flag so the rebuild selects the server's primary, then
        /// recomputes Save from the whole-form comparison. It does not set isPrimaryContactChanged
        /// again from that result.
        /// </summary>
        private void RevertPrimaryContactNumber()
        {
            isPrimaryContactChanged = false;
            UpdatePrimaryContactSpinner();
            if (CheckIfContactInfoIsModified() == true)
            {
                contactInfoSaveBtn.Enabled = true;
            }
            else
            {
                contactInfoSaveBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Requires a non-empty value containing "@". For example "a@b" passes and "ab" fails. An
        /// empty value also restores the server's primary email into the field. Each failure shows
        /// its own alert.
        /// </summary>
        bool ValidateEmail(EditText editText)
        {
            bool validated;
            if (string.IsNullOrEmpty(editText.Text))
            {
                alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_RequiredEmail"), false);
                emailAddressValue.Text = dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress();

                validated = false;
            }
            else if (!editText.Text.Contains("@"))
            {
                alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_InvalidEmailAddress"), false);
                validated = false;

            }
            else
            {
                validated = true;
            }

            return validated;
        }


        /// <summary>
        /// An empty home number is allowed. Otherwise PhoneNumber.IsValid with false decides.
        /// Mobile and work use the same rule below with their own alert texts.
        /// </summary>
        bool ValidatehomePhoneNumber(EditText editText)
        {
            bool validated = true;
            if (!PhoneNumber.IsValid(editText.Text, false) && editText.Text != "")
            {
                alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_InvalidMobilePhoneNumber"), false);
                validated = false;
            }

            return validated;
        }
        bool ValidatemobilePhoneNumber(EditText editText)
        {
            bool validated = true;
            if (!PhoneNumber.IsValid(editText.Text, false) && editText.Text != "")
            {
                alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_InvalidMobilePhoneNumber"), false);
                validated = false;
            }

            return validated;
        }

        bool ValidateworkPhoneNumber(EditText editText)
        {
            bool validated = true;
            if (!PhoneNumber.IsValid(editText.Text, false) && editText.Text != "")
            {
                alerUser(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Information"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_InvalidWorkPhoneNumber"), false);
                validated = false;
            }

            return validated;
        }

        #region homephone

        /// <summary>
        /// Home-phone edit handler. It toggles the clear button, rebuilds the picker, and adds
        /// punctuation when a character is appended. It then writes the trimmed text into the
        /// clone's code "1" item and re-runs the whole-form comparison to set Save and
        /// isHomePhoneChanged.
        /// </summary>
        void PhoneNumberEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            clearHomePhoneValue.Visibility = ViewStates.Visible;

            // Rebuilt on each keystroke, so the home entry appears in the picker or disappears
            // from it as the field becomes non-empty or empty.
            UpdatePrimaryContactSpinner();


            if (homePhoneValue.Text.Length == 0)
            {
                clearHomePhoneValue.Visibility = ViewStates.Gone;
            }


            // Formatting applies only when text grew. Deletions and same-length replacements keep
            // the text as typed.
            if (beforeText.Length < homePhoneValue.Text.Length)
            {
                // A first character gets "(" in front, for example "5" becomes "(5".
                if (homePhoneValue.Text.Length == 1)
                {
                    if (!homePhoneValue.Text.Contains("("))
                    {
                        string HomePhoneNumber = homePhoneValue.Text.Insert(homePhoneValue.Text.Length - 1, "(");
                        homePhoneValue.Text = HomePhoneNumber;
                        homePhoneValue.SetSelection(homePhoneValue.Text.Length);
                    }
                }
                else if (beforeText.Length == 4)
                {
                    if (!beforeText.Contains(")"))
                    {
                        string HomePhoneNumber = homePhoneValue.Text.Insert(homePhoneValue.Text.Length - 1, ")");

                        homePhoneValue.Text = HomePhoneNumber;
                        homePhoneValue.SetSelection(homePhoneValue.Text.Length);
                    }
                }
                else if (beforeText.Length == 5 || beforeText.Length == 9)
                {
                    string HomePhoneNumber = homePhoneValue.Text.Insert(homePhoneValue.Text.Length - 1, "-");
                    homePhoneValue.Text = HomePhoneNumber;
                    homePhoneValue.SetSelection(homePhoneValue.Text.Length);
                }
                // Text that reaches 5 or 15 characters loses its last character, so 15 characters
                // are cut back to 14.
                if (homePhoneValue.Text.Length == 5 || homePhoneValue.Text.Length == 15)
                {
                    homePhoneValue.Text = homePhoneValue.Text.Remove(homePhoneValue.Text.Length - 1);
                    homePhoneValue.SetSelection(homePhoneValue.Text.Length);
                }
                else if (homePhoneValue.Text.Length == 0)
                {
                    clearHomePhoneValue.Visibility = ViewStates.Gone;
                }
            }

            // Reset first, then set from the comparison below. That comparison covers the whole
            // form, so this flag is true whenever anything differs from the baseline.
            isHomePhoneChanged = false;
            if (dataHolder.CopyManagedPreferenceData != null)
            {
                // The clone keeps the text as displayed, punctuation included.
                // updateContactInfo(true) strips it before sending.
                dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode.code == "1").telephoneNumber = ((EditText)sender).Text.Trim();
            }

            if (CheckIfContactInfoIsModified() == true)
            {
                contactInfoSaveBtn.Enabled = true;
                isHomePhoneChanged = true;
            }
            else
            {
                contactInfoSaveBtn.Enabled = false;
                isHomePhoneChanged = false;
            }
        }


        /// <summary>
        /// Clearing the text fires the same text-change handlers, so the clone, the picker and Save
        /// update through them.
        /// </summary>
        void ClearHomePhoneValueClicked(object sender, EventArgs e)
        {
            homePhoneValue.Text = "";
        }

        /// <summary>
        /// Shared with the other fields' before-change handlers. It records the pre-change text
        /// that AfterTextChanged compares against.
        /// </summary>
        void PhoneNumberEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            beforeText = ((EditText)sender).Text;
        }

        #endregion

        #region email
        /// <summary>
        /// Email edit handler. It toggles the clear button, writes the trimmed text into the
        /// clone's first electronic item, and sets Save and isEmailChanged from the whole-form
        /// comparison. No formatting is applied.
        /// </summary>
        void emailAddressValueEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            clearEmailValue.Visibility = ViewStates.Visible;

            if (((EditText)sender).Text.Length == 0)
            {
                clearEmailValue.Visibility = ViewStates.Gone;
            }


            isEmailChanged = false;
            if (dataHolder.CopyManagedPreferenceData != null)
            {
                // Writes to index 0. The save path reads the clone item marked "Y", so the edit is
                // sent only when that item is the first in the list.
                dataHolder.CopyManagedPreferenceData.electronicContactItems[0].electronicAddress = ((EditText)sender).Text.Trim();
            }


            if (CheckIfContactInfoIsModified() == true)
            {
                contactInfoSaveBtn.Enabled = true;
                isEmailChanged = true;
            }
            else
            {
                contactInfoSaveBtn.Enabled = false;
                isEmailChanged = false;
            }
        }

        /// <summary>
        /// Fires the email change handler, which records the empty value in the clone.
        /// </summary>
        void ClearEmailValueClicked(object sender, EventArgs e)
        {
            emailAddressValue.Text = "";
        }

        /// <summary>
        /// Stores the pre-change email text in the shared beforeText. The email handler itself does
        /// not read it.
        /// </summary>
        void emailAddressValueEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            beforeText = ((EditText)sender).Text;
        }

        #endregion

        #region mobilephone
        /// <summary>
        /// Mobile counterpart of the home-phone handler, using the same formatting rules. It writes
        /// to the clone's code "4" item and sets isMobilePhoneChanged.
        /// </summary>
        void mobilePhoneNumberEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            clearMobilePhoneValue.Visibility = ViewStates.Visible;

            // Keeps the mobile entry in the picker in step with whether the field has text.
            UpdatePrimaryContactSpinner();

            if (mobilePhoneValue.Text.Length == 0)
            {
                clearMobilePhoneValue.Visibility = ViewStates.Gone;
            }

            // The same length-based punctuation steps as the home field. See the worked examples
            // there.
            if (beforeText.Length < mobilePhoneValue.Text.Length)
            {
                if (mobilePhoneValue.Text.Length == 1)
                {
                    if (!mobilePhoneValue.Text.Contains("("))
                    {
                        string HomePhoneNumber = mobilePhoneValue.Text.Insert(mobilePhoneValue.Text.Length - 1, "(");
                        mobilePhoneValue.Text = HomePhoneNumber;
                        mobilePhoneValue.SetSelection(mobilePhoneValue.Text.Length);
                    }
                }
                else if (beforeText.Length == 4)
                {
                    if (!beforeText.Contains(")"))
                    {
                        string HomePhoneNumber = mobilePhoneValue.Text.Insert(mobilePhoneValue.Text.Length - 1, ")");
                        mobilePhoneValue.Text = HomePhoneNumber;
                        mobilePhoneValue.SetSelection(mobilePhoneValue.Text.Length);
                    }
                }
                else if (beforeText.Length == 5 || beforeText.Length == 9)
                {
                    string HomePhoneNumber = mobilePhoneValue.Text.Insert(mobilePhoneValue.Text.Length - 1, "-");
                    mobilePhoneValue.Text = HomePhoneNumber;
                    mobilePhoneValue.SetSelection(mobilePhoneValue.Text.Length);
                }
                if (mobilePhoneValue.Text.Length == 5 || mobilePhoneValue.Text.Length == 15)
                {
                    mobilePhoneValue.Text = mobilePhoneValue.Text.Remove(mobilePhoneValue.Text.Length - 1);
                    mobilePhoneValue.SetSelection(mobilePhoneValue.Text.Length);
                }
                else if (mobilePhoneValue.Text.Length == 0)
                {
                    clearMobilePhoneValue.Visibility = ViewStates.Gone;
                }
            }

            isMobilePhoneChanged = false;
            if (dataHolder.CopyManagedPreferenceData != null)
            {
                // Stored with punctuation, as for home. updateContactInfo(true) strips it when the
                // mobile flag is set.
                dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode.code == "4").telephoneNumber = ((EditText)sender).Text.Trim();
            }


            if (CheckIfContactInfoIsModified() == true)
            {
                contactInfoSaveBtn.Enabled = true;
                isMobilePhoneChanged = true;
            }
            else
            {
                contactInfoSaveBtn.Enabled = false;
                isMobilePhoneChanged = false;
            }
        }

        /// <summary>
        /// Fires the mobile change handler, which updates the clone, the picker and Save.
        /// </summary>
        void ClearMobilePhoneValueClicked(object sender, EventArgs e)
        {
            mobilePhoneValue.Text = "";
        }

        void mobilePhoneNumberEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            beforeText = ((EditText)sender).Text;
        }
        #endregion

        #region workphone
        /// <summary>
        /// Work-phone counterpart of the home-phone handler. It writes to the clone's code "2" item
        /// and sets isWorkPhoneChanged.
        /// </summary>
        void workPhoneNumberEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            clearWorkPhoneValue.Visibility = ViewStates.Visible;

            UpdatePrimaryContactSpinner();

            if (workPhoneValue.Text.Length == 0)
            {
                clearWorkPhoneValue.Visibility = ViewStates.Gone;
            }
            // The same length-based punctuation steps as the home field.
            if (beforeText.Length < workPhoneValue.Text.Length)
            {
                if (workPhoneValue.Text.Length == 1)
                {
                    if (!workPhoneValue.Text.Contains("("))
                    {
                        string HomePhoneNumber = workPhoneValue.Text.Insert(workPhoneValue.Text.Length - 1, "(");
                        workPhoneValue.Text = HomePhoneNumber;
                        workPhoneValue.SetSelection(workPhoneValue.Text.Length);
                    }
                }
                else if (beforeText.Length == 4)
                {
                    if (!beforeText.Contains(")"))
                    {
                        string HomePhoneNumber = workPhoneValue.Text.Insert(workPhoneValue.Text.Length - 1, ")");
                        workPhoneValue.Text = HomePhoneNumber;
                        workPhoneValue.SetSelection(workPhoneValue.Text.Length);
                    }
                }
                else if (beforeText.Length == 5 || beforeText.Length == 9)
                {
                    string HomePhoneNumber = workPhoneValue.Text.Insert(workPhoneValue.Text.Length - 1, "-");
                    workPhoneValue.Text = HomePhoneNumber;
                    workPhoneValue.SetSelection(workPhoneValue.Text.Length);
                }
                if (workPhoneValue.Text.Length == 5 || workPhoneValue.Text.Length == 15)
                {
                    workPhoneValue.Text = workPhoneValue.Text.Remove(workPhoneValue.Text.Length - 1);
                    workPhoneValue.SetSelection(workPhoneValue.Text.Length);
                }
                else if (workPhoneValue.Text.Length == 0)
                {
                    clearWorkPhoneValue.Visibility = ViewStates.Gone;
                }
            }
            isWorkPhoneChanged = false;
            if (dataHolder.CopyManagedPreferenceData != null)
            {
                // Stored with punctuation. updateContactInfo(true) strips it when the work flag is
                // set.
                dataHolder.CopyManagedPreferenceData.telephoneItems.FirstOrDefault(item => item.communicationTypeCode.code == "2").telephoneNumber = ((EditText)sender).Text.Trim();
            }
            if (CheckIfContactInfoIsModified() == true)
            {
                contactInfoSaveBtn.Enabled = true;
                isWorkPhoneChanged = true;
            }
            else
            {
                contactInfoSaveBtn.Enabled = false;
                isWorkPhoneChanged = false;
            }
        }

        /// <summary>
        /// Fires the work change handler, which updates the clone, the picker and Save.
        /// </summary>
        void ClearWorkPhoneValueClicked(object sender, EventArgs e)
        {
            workPhoneValue.Text = "";
        }

        void workPhoneNumberEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            beforeText = ((EditText)sender).Text;
        }
        #endregion

        /// <summary>
        /// Shows a modal information popup about the home address. The dialog is a local variable,
        /// so the OK button's doNothing(false) acts on the field dialog, not on this one.
        /// </summary>
        void SubmitHomeAddressPopup()
        {
            var alertDialog = new AlertDialog.Builder(activity);
            alertDialog.SetCancelable(false);
            alertDialog.SetTitle(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_HomeAddress"));
            alertDialog.SetMessage(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_HomeAddressDisplayInfo"));
            alertDialog.SetPositiveButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) =>
            {

                doNothing(false);
            });

            var dialog = (Dialog)alertDialog.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        /// <summary>
        /// The toolbar Home/Up item behaves like Back. Every item is still passed to the base
        /// implementation.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {

                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Records the screen view for analytics on each resume and creates a new token source.
        /// Calls already in progress keep the token they were given.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:contact information", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:contact information"));
            CTS = new CancellationTokenSource();
        }


        #region EROLL 157

        /// <summary>
        /// Parameterless popup telling the user about the missing email. Like the other info
        /// popups, it builds a local dialog and its OK button calls doNothing(false).
        /// </summary>
        void alerUser()
        {
            var alertDialog = new AlertDialog.Builder(Activity);
            alertDialog.SetCancelable(false);
            alertDialog.SetTitle(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_EmailAddress"));
            alertDialog.SetMessage(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Settings_DonthaveEmail"));
            alertDialog.SetPositiveButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                doNothing(false);
            });
            var dialog = (Dialog)alertDialog.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        /// <summary>
        /// Tap handler for fields whose access type is "R". It explains that the value cannot be
        /// updated here, and the field itself stays unchanged.
        /// </summary>
        void DisplayReadOnlyTextFieldAlert(object sender, EventArgs e)
        {
            var alertDialog = new AlertDialog.Builder(Activity);
            alertDialog.SetCancelable(false);
            alertDialog.SetTitle(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_Information"));
            alertDialog.SetMessage(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_ContactInfoCannotBeUpdateMessage"));
            alertDialog.SetPositiveButton(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                doNothing(false);
            });
            var dialog = (Dialog)alertDialog.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        /// <summary>
        /// Rebuilds the picker from the current field texts: a "not specified" entry, then home,
        /// mobile and work for each phone field that is not empty. A user choice is kept only while
        /// isPrimaryContactChanged is set and the choice is still listed. Otherwise the server's
        /// primary label is selected by text.
        /// </summary>
        void UpdatePrimaryContactSpinner()
        {
            if (primaryContactSpinner != null && primarycontactSpinnerAdapter != null && primarycontactItems != null)
            {
                ObjectUtils.Clone(primarycontactItems);
                // Read before Clear below, because clearing the list empties the adapter that
                // backs SelectedItem.
                string currentSelection = primaryContactSpinner.SelectedItem?.ToString();

                primarycontactItems.Clear();
                // This first entry is a literal string, while setupPrimaryContactSpinner uses the
                // localized "Epmp_NotSpecified" text. Either label reaches PrimaryContactCode
                // through spinner_ItemSelected.
                primarycontactItems.Add("Not Specified");

                if (homePhoneValue.Text.Trim() != "")
                {
                    primarycontactItems.Add(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_HomePhone"));
                }
                if (mobilePhoneValue.Text.Trim() != "")
                {
                    primarycontactItems.Add(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_MobilePhone"));
                }
                if (workPhoneValue.Text.Trim() != "")
                {
                    primarycontactItems.Add(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Epmp_WorkPhone"));
                }


                // A new adapter over the refilled list replaces the old one on each rebuild.
                primarycontactSpinnerAdapter = new ArrayAdapter<string>(this.activity, Resource.Layout.ContactInfoSpinnerLayout, primarycontactItems);

                primaryContactSpinner.Adapter = primarycontactSpinnerAdapter;
                primarycontactSpinnerAdapter.NotifyDataSetChanged();

                // Example: the user picked the work phone and then typed in the home field. The
                // flag is set and the work label is still listed, so the work phone stays
                // selected.
                if (isPrimaryContactChanged && currentSelection != null && primarycontactSpinnerAdapter.GetPosition(currentSelection) >= 0)
                {
                    primaryContactSpinner.SetSelection(primarycontactSpinnerAdapter.GetPosition(currentSelection));
                }
                else if (dataHolder.ManagedPreferenceData.GetPrimaryContactNumber() != null)
                {
                    string primaryNumber = dataHolder.ManagedPreferenceData.GetPrimaryContactNumber();
                    if (primaryNumber != null && primaryNumber != "")
                    {
                        // GetPosition returns -1 when the server's primary label is not in the
                        // list, for example when that phone's field is now empty. That -1 is
                        // passed to SetSelection.
                        int position = primarycontactSpinnerAdapter.GetPosition(primaryNumber.Trim());
                        primaryContactSpinner.SetSelection(position);
                    }
                    else
                        primaryContactSpinner.SetSelection(0);
                }
            }
        }
        #endregion EROLL 157
    }
}
