/*
 * Lets the member choose how one communication preference is delivered, either paperless email or
 * postal mail, and save that choice. The screen state passed to the constructor names the
 * preference. OnStart loads the shared managed-preference data, from DataHolder or the service,
 * finds the matching PreferenceDataItem, derives the current contact type and fills the labels.
 * Tapping the contact row opens CustomAlertDialogFragment, which calls back into updatePaperLess
 * or updateMailingAdress to change contactType and the save button. Saving builds an
 * UpdatePreferences request from the old and new list values plus user info, sends it, and reports
 * the outcome in a dialog that may finish the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text; 
using Android.Text.Method;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Droid.IHR;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Java.Lang; 
using Newtonsoft.Json;
using XamSvg;

namespace CrossCarrier.Droid
{
    public class CommunicationPrefsFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Created in OnStart on a fresh load and shared by the fetch and the save;
        /// UpdatePrefencesData reads CTS.Token, so a save depends on OnStart having run its load
        /// first.
        /// </summary>
        CancellationTokenSource CTS;
        /// <summary>
        /// Preference data is cached on the app-wide DataHolder singleton, so once it has been
        /// fetched, later instances of this screen reuse it without calling the service.
        /// </summary>
        DataHolder.DataHolder dataHolder = DataHolder.DataHolder.Instance;
        Context _Context;
        Activity _activity;
        int index = -1;
        /// <summary>
        /// The platform uses a parameterless constructor when it recreates a fragment; in that case
        /// _ScreenState stays empty and index stays -1.
        /// </summary>
        public CommunicationPrefsFragment()
        {
        }
        /// <summary>
        /// In OnStart, state is matched against each preferenceName ignoring case and surrounding
        /// spaces. It also names the analytics page until dataItem has been loaded.
        /// </summary>
        public CommunicationPrefsFragment(string state, int index)
        {
            _ScreenState = state;
            this.index = index;
        }
        public string _ScreenState = "";
        LinearLayout prefferedContactLayout;
        TextView userEmailLabel;
        TextView paperLessLabel;
        ImageView disclosureIndicatorImageView;
        SvgBitmapDrawable disclosureDrawable;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private Android.Support.V4.App.FragmentManager frgment;
        FontButton saveBtn;
        FontTextView benefitPlanLabel, planDocumentsTextview, documentsBenefitTextview, preferredContactLabel, saveSelectTextLabel;


        IManagedPreferenceService managedPreferenceService;

        List<CrossCarrier.Model.Preference> filteredPreferenceList;
        ManagedPreferenceResponse managedPreferenceResponse;
        PreferenceDataItem dataItem;
        ProgressBar loadingBar;
        public View mainView;
        /// <summary>
        /// This is the delivery type the user currently has picked on this screen. It is compared
        /// with the type stored in dataItem's listValues to decide whether saving would change
        /// anything.
        /// </summary>
        public PreferredContactType contactType;

        private Dialog dialog;
        /// <summary>
        /// Set in OnPause and cleared in OnResume and OnDestroy; OnStart reloads only while it is
        /// false, so returning from a pause does not fetch the data again.
        /// </summary>
        public bool isAppFromBackground;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Activity is BaseActivityActionBarActivity)
            {
                (Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Settings_Title"));
            }

            managedPreferenceService = App.Resolve<IManagedPreferenceService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.EPMP_Communication, container, false);
            mainView = view;
            // The cast means this fragment expects CommunicationPrefsActivity as its host; any
            // other host throws InvalidCastException here.
            _activity = (CommunicationPrefsActivity)Activity;
            initiateViews(view);
           
            prefferedContactLayout.Click += navigationArrow_Click;
            BrandManager.SetStandardPositiveButtonDrawable(saveBtn, Activity);
            // Save starts disabled, and updatePaperLess or updateMailingAdress enable it once a
            // contact type is shown.
            saveBtn.Enabled = false;
            saveBtn.Click += benifitsSave_Click;
            return view;
        }

        private void initiateViews(View view)
        {
            this.saveSelectTextLabel = view.FindViewById<FontTextView>(Resource.Id.saveSelectTextLabel);

            this.saveBtn = view.FindViewById<FontButton>(Resource.Id.saveBtn);
            this.benefitPlanLabel = view.FindViewById<FontTextView>(Resource.Id.benefitPlanLabel);
            this.planDocumentsTextview = view.FindViewById<FontTextView>(Resource.Id.planDocumentsTextview);

            this.documentsBenefitTextview = view.FindViewById<FontTextView>(Resource.Id.documentsBenefitTextview);
            this.preferredContactLabel = view.FindViewById<FontTextView>(Resource.Id.preferredContactLabel);
            this.paperLessLabel = view.FindViewById<TextView>(Resource.Id.paperLessLabel);
            this.prefferedContactLayout = view.FindViewById<LinearLayout>(Resource.Id.prefferedContactLayout);
            this.userEmailLabel = view.FindViewById<TextView>(Resource.Id.userEmailLabel);
            this.loadingBar = view.FindViewById<ProgressBar>(Resource.Id.loadingBar);

        }
     
        private void updateDatatoViews()
        {
         
            // Requires dataItem, which OnStart sets. The name is lower-cased and then title-cased
            // with the current culture, so "TAX DOCUMENTS" becomes "Tax Documents".
            benefitPlanLabel.Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(dataItem.preferenceName.ToLower());
            saveBtn.Text = Localization.SharedLocalization.GetString("Common_Save");
            // The show flags are compared with the exact string "true". Any other value, including
            // "True" or null, hides the text view.
            if (dataItem.showDisplayDesc == "true")
            {
                Html.FromHtml(dataItem.displayDescription);
                // Markup is stripped with a regex that removes anything between angle brackets and
                // every &nbsp;. For example, "<b>Plan</b> docs" becomes "Plan docs".
                var str = Regex.Replace(dataItem.displayDescription, "<[^>]+>|&nbsp;", "").Trim();
                planDocumentsTextview.Text = str;
            }
            else
            {
                planDocumentsTextview.Visibility = ViewStates.Gone;
            }

            if (dataItem.showHelpText == "true")
            {
                // Html.FromHtml interprets the tags, but ToString keeps only the plain text, so
                // bold, italics and links are not shown.
                Android.Text.ISpanned spanned = Html.FromHtml(dataItem.helpText);
                documentsBenefitTextview.Text = spanned.ToString();
            }
            else
            {
                documentsBenefitTextview.Visibility = ViewStates.Gone;
            }

            preferredContactLabel.Text = Localization.SharedLocalization.GetString("Settings_PrefferedContact");
        }
        /// <summary>
        /// Shows a blocking loading dialog, records an analytics action whose page name includes
        /// the preference name as stored, awaits the update and then dismisses the loading dialog.
        /// </summary>
        async void benifitsSave_Click(object sender, EventArgs e)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Epmp_UpdatingPreferences"));
            loadingIndicatorDialog.Show();
            string tagging_Page = GetEPMPTaggingPage(this.dataItem.preferenceName);

            string pageName = string.Format("health4me:epmp:{0}:save", dataItem.preferenceName);
            Com.Adobe.Mobile.Analytics.TrackAction("epmp save", AdobeAnalyticsHelper.CreateActionAnalytics(true, pageName.ToString(), tagging_Page, null));
            await UpdatePrefencesData();
            DismissDialog();
        }

        /// <summary>
        /// The name is lower-cased and checked for substrings in a fixed order, and the first match
        /// wins. For example, "Billing and Tax" contains "bill", so the billing page is returned
        /// before "tax" is ever checked. A name that matches none of them falls back to "epmp
        /// Save".
        /// </summary>
        private string GetEPMPTaggingPage(string preferenceName)
        {
            string taggingPage = "epmp Save";
            preferenceName = preferenceName.ToLower();
            if (preferenceName.Contains("benefit")) {
                taggingPage = "dordedex:health4me:settings:benefits and plans";
            }
            else if (preferenceName.Contains("bill")) {
                taggingPage = "dordedex:health4me:settings:billing and payments";
            }
            else if (preferenceName.Contains("tax")) {
                taggingPage = "dordedex:health4me:settings:tax documents";
            }
            else if (preferenceName.Contains("offer")) {
                taggingPage = "dordedex:health4me:settings:offers and programs";
            }
            else if (preferenceName.Contains("pharmacy")) {
                taggingPage = "dordedex:health4me:settings:pharmacy care information";
            }
            return taggingPage;
        }

        private void navigationArrow_Click(object sender, EventArgs e)
        {

            // This fragment is passed as the dialog's target so the dialog's buttons can call
            // updatePaperLess or updateMailingAdress here. The two text arguments are stored by
            // the dialog, but the labels it shows come from localization.
            var newFragment = CustomAlertDialogFragment.NewInstance("test", "test", this);
            newFragment.Show(this.FragmentManager, CustomAlertDialogFragment.TAG);


        }

        /// <summary>
        /// Shown only when the activity captured in OnCreateView is set. OK opens
        /// ContactInfoActivity, and Cancel passes false to doNothing, so the activity is not
        /// finished.
        /// </summary>
        private void alerUsernoEmail() {
            if (_activity != null) {
                var builder = new AlertDialog.Builder(_activity);
                builder.SetCancelable(false);
                builder.SetTitle(Localization.SharedLocalization.GetString("Settings_EmailAddress"));
                builder.SetMessage(Localization.SharedLocalization.GetString("Settings_DonthaveEmail"));

                builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"),
                                    (senderAlert, args) => {
                                        toContactInfo(true);
                                    });

                builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"),
                                    (senderAlert, args) => {
                                        doNothing(false);
                                    });

                var dialog = builder.Create();
                dialog.SetCanceledOnTouchOutside(false);

                dialog.Show();
            }
        }

        private void toContactInfo(bool v)
        {
            Intent contactInfoIntent = new Intent(Activity, typeof(ContactInfoActivity));
            Activity.StartActivity(contactInfoIntent);
        }
    
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The Up button becomes a back press, and the base handler still runs and supplies the
            // return value.
            if (item.ItemId == Android.Resource.Id.Home)
                Activity.OnBackPressed();
            return base.OnOptionsItemSelected(item);
        }

        public override void OnResume()
        {
            base.OnResume();

			// dataItem stays null until the asynchronous load in OnStart finishes, so on the first
			// resume the constructor's screen state supplies the analytics page name.
			string tagging_Page = GetEPMPTaggingPage(this.dataItem?.preferenceName ?? _ScreenState);
			Com.Adobe.Mobile.Analytics.TrackState(tagging_Page, AdobeAnalyticsHelper.CreateAnalyticDictionary(true, tagging_Page));

            isAppFromBackground = false;

        }
        private void DismissDialog()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }
        public override void OnDestroy()
        {
            // Any loading dialog still on screen is dismissed so it is not left attached to a
            // destroyed activity.
            DismissDialog();
            loadingIndicatorDialog = null;

            isAppFromBackground = false;
            base.OnDestroy();
        }
        /// <summary>
        /// Called from OnStart and from the picker dialog. Without a primary email, contactType is
        /// still set to PaperLess, but only the no-email alert is shown; the labels and the save
        /// button keep their previous state.
        /// </summary>
        public void updatePaperLess()
        {

            contactType = CrossCarrier.Enums.PreferredContactType.PaperLess;
            if (dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress() == null || dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress().Length == 0)
            {
                ShowNoEmailAlert();
                return;
            }

            paperLessLabel.Text = paperLessLabel.Text = Localization.SharedLocalization.GetString("Settings_Paperless"); 
            userEmailLabel.Text = dataHolder.ManagedPreferenceData.GetPrimaryEmailAddress();
            saveSelectTextLabel.Visibility = ViewStates.Visible;
            // When there is consent text, it is rendered as HTML, and LinkMovementMethod makes its
            // links tappable.
            if (dataItem.consentText != null)
            {
                saveSelectTextLabel.Visibility = ViewStates.Visible;
                Android.Text.ISpanned spanned = Html.FromHtml(dataItem.consentText);
                saveSelectTextLabel.TextFormatted = spanned;
                saveSelectTextLabel.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
            // If the chosen type differs from the stored one, save becomes clickable with the
            // highlight colour. If it matches, the button stays enabled but is not clickable and
            // turns grey.
            if (this.contactType != dataItem.GetPreferredContactType(this.dataItem.listValues))
            {
                saveBtn.Enabled = true;
                saveBtn.Clickable = true;
                saveBtn.SetBackgroundColor(Android.Graphics.Color.ParseColor("#196dcf"));
            }
            else
            {
                saveBtn.Enabled = true;
                saveBtn.Clickable = false;
                saveBtn.SetBackgroundColor(Android.Graphics.Color.LightGray);
            }
        }

        private void ShowNoEmailAlert()
        {
            alerUsernoEmail();
        }

        /// <summary>
        /// Unlike the paperless path, nothing is checked first: the display address is shown as is,
        /// and the consent text is hidden.
        /// </summary>
        public void updateMailingAdress()
        {
            paperLessLabel.Text = Localization.SharedLocalization.GetString("Settings_Mail");
            userEmailLabel.Text = dataHolder.ManagedPreferenceData.GetAddressToDisplay();
            saveSelectTextLabel.Visibility = ViewStates.Gone;
            this.contactType = CrossCarrier.Enums.PreferredContactType.PostalMail;
            // Uses the same save-button rule as updatePaperLess, with PostalMail compared against
            // the stored type.
            if (this.contactType != dataItem.GetPreferredContactType(this.dataItem.listValues))
            {
                saveBtn.Enabled = true;
                saveBtn.Clickable = true;
                saveBtn.SetBackgroundColor(Android.Graphics.Color.ParseColor("#196dcf"));
            }
            else
            {
                saveBtn.Enabled = true;
                saveBtn.Clickable = false;
                saveBtn.SetBackgroundColor(Android.Graphics.Color.LightGray);
            }

        }

        public override void OnPause()
        {
            base.OnPause();
            this.isAppFromBackground = true;
        }
     
        /// <summary>
        /// async void lifecycle override: the rest of the load runs after the awaits, once the
        /// platform has already gone on to OnResume.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();
            if (!isAppFromBackground)
            {
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Common_Loading..."));
                loadingIndicatorDialog.Show();
                CTS = new CancellationTokenSource();

                await GetPreferencesListData();
                // If the fetch failed or the session was invalid, the cache is still null, so only
                // the loading dialog is removed and the labels stay unfilled.
                if (dataHolder.ManagedPreferenceData == null)
                {
                    DismissDialog();
                    return;
                }
                filteredPreferenceList = dataHolder.ManagedPreferenceData.GetPreferences();
                if (filteredPreferenceList != null)
                {
                    // Looks through every preference's data items for the one whose name equals
                    // _ScreenState, ignoring case and outer spaces. For example, the state " Tax
                    // Documents " matches "tax documents".
                    for (int prefIndex = 0; prefIndex < filteredPreferenceList.Count; prefIndex++)
                    {
                        if (filteredPreferenceList[prefIndex].preferenceDataItems != null)
                        {
                            for (int prefDataIndex = 0; prefDataIndex < filteredPreferenceList[prefIndex].preferenceDataItems.Count; prefDataIndex++)
                            {
                                PreferenceDataItem dataItem = filteredPreferenceList[prefIndex].preferenceDataItems[prefDataIndex];
                                if (_ScreenState.Trim().ToLower().Equals(dataItem.preferenceName.Trim().ToLower()))
                                {
                                    this.dataItem = dataHolder.ManagedPreferenceData.preferences[prefIndex].preferenceDataItems[prefDataIndex];
                                    break;
                                }

                            }
                        }

                    }
                    // The stored contact type picks the starting view: PaperLess goes through
                    // updatePaperLess, which can raise the no-email alert, and any other type
                    // shows the mailing address.
                    this.contactType = this.dataItem.GetPreferredContactType(this.dataItem.listValues);
                    if (this.contactType == CrossCarrier.Enums.PreferredContactType.PaperLess)
                    {
                        updatePaperLess();

                    }
                    else
                    {
                        updateMailingAdress();
                        saveSelectTextLabel.Visibility = ViewStates.Gone;
                    }
                }
            
                updateDatatoViews();
                DismissDialog();
            }
        }

        /// <summary>
        /// Treats the change as a swap between two list values. When the user picked PostalMail,
        /// the old value is the "EM" entry; otherwise it is the "PM" entry. The new value is the
        /// first entry whose type code differs from the old one.
        /// </summary>
        async Task UpdatePrefencesData()
        {
            if (dataHolder.ManagedPreferenceData != null)
            {
                UpdatePreferences behavior = new UpdatePreferences();
                ObjectUtils.InitProperties(behavior);
                ListValue OldListValue = null;
                if (this.contactType == PreferredContactType.PostalMail)
                {
                    OldListValue = dataItem.listValues.FirstOrDefault(item => item.consumerPreferenceTypeCode == "EM");
                }
                else {
                    OldListValue = dataItem.listValues.FirstOrDefault(item => item.consumerPreferenceTypeCode == "PM");
                }
                ObjectUtils.CopyPropertyValues(dataItem.listValues.FirstOrDefault(item => item.consumerPreferenceTypeCode.Equals(OldListValue.consumerPreferenceTypeCode) == false), behavior.newItem);

                // The new item is always marked active with "Y" before it is sent.
                behavior.newItem.activeStatusIndicator = "Y";
                ObjectUtils.CopyPropertyValues(OldListValue, behavior.oldItem);
                ObjectUtils.CopyPropertyValues(dataHolder.ManagedPreferenceData.userInfo, behavior.userInfo);
                // Only a switch from "PM" to "EM" records the consent text id as the elect
                // indicator; the reverse switch leaves that field as it was copied.
                if (behavior.oldItem.communicationTypeCode.code == "PM" && behavior.newItem.communicationTypeCode.code == "EM") {
                    behavior.newItem.individualPreferenceElectIndicator = this.dataItem?.consentTextId;
                }
                var request = JsonConvert.SerializeObject(behavior);
                var preferencesResponse = await managedPreferenceService.UpdatePreferences(CTS.Token, behavior);
                preferencesResponse.OnSuccess(responseData =>
                {
                    // On success, the thank-you dialog passes true, so tapping OK finishes the
                    // activity.
                    alerUser(Localization.SharedLocalization.GetString("Common_ThankYou"), Localization.SharedLocalization.GetString("Settings_InformationUpdate"), true);

                })
                   .OnInvalidSession(() =>
                   {
                       MainApp.Me.HandleSessionExpired(Activity);
                   })
                    .OnError(ex =>
                    {
                        // A failed save passes false, so the screen stays open after OK.
                        alerUser(Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Epmp_TimeOutError"),false);
                    });

            }
        }

        /// <summary>
        /// Calls the service only when DataHolder has no data yet. The success handler stores the
        /// response in managedPreferenceResponse, which is then copied into the cache. After an
        /// error or an invalid session the field keeps its earlier value, which is null for a new
        /// fragment, and the method returns that cache's preferences or null.
        /// </summary>
        async Task<List<CrossCarrier.Model.Preference>> GetPreferencesListData()
        {
            if (this.dataHolder.ManagedPreferenceData == null)
            {
                var returnGetPrefereceData = await managedPreferenceService.GetManagedPreference(CTS.Token);
                returnGetPrefereceData.OnSuccess(responseData =>
                {
                    this.managedPreferenceResponse = responseData;
                })
                    .OnInvalidSession(() =>
                    {
                        MainApp.Me.HandleSessionExpired(Activity);
                    })
                    .OnError(ex =>
                    {
                        // A failed load passes true, so tapping OK finishes the activity.
                        alerUser(Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Epmp_TimeOutError"),true);
                    });
                this.dataHolder.ManagedPreferenceData = managedPreferenceResponse;

            }
            return this.dataHolder.ManagedPreferenceData?.preferences;
        }

		/// <summary>
		/// The dialog is kept in the dialog field so doNothing can dispose of it; OK forwards
		/// closeThisActivity unchanged.
		/// </summary>
		private void alerUser(string title, string message, bool closeThisActivity)
        {
            var builder = new AlertDialog.Builder(Activity);
            builder.SetCancelable(false);
            builder.SetTitle(title);
            builder.SetMessage(message);

            builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"),
                                (senderAlert, args) => {
                                    doNothing(closeThisActivity);
                                });

            dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);

            dialog.Show();
        }

        /// <summary>
        /// Disposes of the last dialog built by alerUser and, when asked, finishes the host
        /// activity. If alerUser has never created a dialog, nothing happens, even when
        /// closeThisActivity is true.
        /// </summary>
        private void doNothing(bool closeThisActivity)
        {
            if (dialog != null)
            {
                dialog.Dispose();
                if (closeThisActivity) {
                    Activity.Finish();
                }
            }
        }

    }

}
