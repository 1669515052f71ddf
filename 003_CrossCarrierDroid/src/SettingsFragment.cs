/*
 * Builds the settings screen: it inflates the layout, fills every label from the shared
 * localization table, and shows, hides or wires rows according to configuration flags for the
 * current user type. Two switches hold stored preferences. The ID card switch writes its flag
 * locally and deletes saved cards when turned off. The push switch may first request the
 * phone-state permission, then registers the device with the push service and rolls the switch
 * back if the call fails. OnResume creates the cancellation source that the push calls read, and
 * OnDestroy cancels it and closes any loading dialog. Other rows open activities or a browser
 * through intents, some of them logging an analytics state first.
 */
using System;
using System.Threading;
using Android.OS;
using Android.Support.V7.App;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Synevan.Healthsafeid.Utilities;

using CrossCarrier.Services;
using CrossCarrier.Droid.Activities;
using CrossCarrier.Model.Configuration;


namespace CrossCarrier.Droid
{
    public class SettingsFragment : Android.App.Fragment
    {
        /// <summary>
        /// Created anew in OnResume and cancelled in OnDestroy. The push handlers read CTS.Token,
        /// so they rely on OnResume having run before the user can toggle a switch.
        /// </summary>
        CancellationTokenSource CTS;

        LinearLayout PrivacyPolicyBtn;
        LinearLayout TermsofUseBtn;
        LinearLayout HelpBtn;
        LinearLayout stateApprovalsLayout;

        /// <summary>
        /// Both switches get their stored state in OnCreateView before any handler is attached.
        /// </summary>
        Switch idCardSwitch;
        Switch pushNotificationSwitch;

        LinearLayout logoutLayout;

        /// <summary>
        /// Resolved once in OnCreate from the app container and used only by
        /// SendPushNotificationPreferenceToApi to register the device.
        /// </summary>
        IPushNotificationService pushService;
        /// <summary>
        /// Request code passed to RequestPermissions and matched again in
        /// OnRequestPermissionsResult; the two must stay equal for a grant to reach the push
        /// registration.
        /// </summary>
        public const int REQUEST_PHONE_STATE = 0;
        LinearLayout healthSafeIdSettingsLayout;

        LinearLayout enableTouchIDBtn;
        LinearLayout disclaimerBtn;

        LinearLayout dordedexWestPlanDisclosureLayout;
        LinearLayout preferencesLayout;
        LinearLayout contactInformationLayout;
        LinearLayout communicationPreferencesLayout;
        LinearLayout preferenceBillingShippingLayout;

        /// <summary>
        /// These four views are found and made visible only in the IsCandSUserNotIowa branch of
        /// OnCreateView; in every other case they stay null.
        /// </summary>
        View enableTouchID;
        View disclaimer;
        View dordedexWestPlanDisclosureView;
        View preferenceBillingTopLine;
        View preferenceCommunicationTopLine;

        /// <summary>
        /// Looked up with the same resource id as settingspagePlanDisclosureLabel, so both fields
        /// point at one view; it is assigned only when IsDORDEDEXWest is true.
        /// </summary>
        FontTextView dordedexWestPlanDisclosureTextView;
        FontTextView settingspageAccountLabel;
        FontTextView settingspageEnableNotifLabel;
        FontTextView settingspageEnableTouchIDLabel;
        FontTextView settingspageIDCardsOfflineLabel;
        FontTextView settingspageHealthSafeIDSettingsLabel;
        FontTextView settingspagePreferencesLabel;
        FontTextView settingspageContactInfoLabel;
        FontTextView settingspageBillingAndShippingLabel;
        FontTextView settingspageCommunicationPrefLabel;
        FontTextView settingspageAboutlabel;
        FontTextView settingspagePrivacyPolicyLabel;
        FontTextView settingspageTermsofUseLabel;
        FontTextView settingspagePlanDisclosureLabel;
        FontTextView settingspageDisclaimerLabel;
        FontTextView settingspageVersionLabel;
        FontTextView settingspageVersionValue;
        FontTextView settingspageHelpLabel;
        FontTextView settingspageAppSupportlabel;
        FontTextView settingspageAppSupportValue;
        FontTextView settingspageLogoutLabel;
        FontTextView stateApprovalLabel;
        FontTextView stateApprovalItem1;
        FontTextView stateApprovalItem2;
        FontTextView settingspageCustomizeDashboardLabel;

        /// <summary>
        /// Set while a push registration call is in flight; DismissDialog checks it for null and
        /// IsShowing, and OnDestroy clears it.
        /// </summary>
        Android.Support.V7.App.AlertDialog loadingDialog;
        /// <summary>
        /// Found with the same id as settingspageAppSupportValue, so both fields refer to one view.
        /// </summary>
        TextView applicationSupportValue;

        /// <summary>
        /// Runs before OnCreateView, so pushService is already resolved when the handlers wired
        /// there can fire. The toolbar title is set only when the host is a
        /// BaseActivityActionBarActivity; any other host keeps its own title.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localizations.Localization.SharedLocalization.GetString("Settings_Title"));
            }

            // Without this the fragment would not receive OnOptionsItemSelected, which handles the
            // Home button.
            SetHasOptionsMenu(true);

            pushService = CrossCarrier.App.Resolve<IPushNotificationService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the framework attaches the returned view to container
            // itself; passing container still lets its layout parameters apply.
            View view = inflater.Inflate(Resource.Layout.SettingsFragment, container, false);
            view.SetBackgroundColor(Color.White);
            logoutLayout = view.FindViewById<LinearLayout>(Resource.Id.logoutLayout);
            idCardSwitch = view.FindViewById<Switch>(Resource.Id.savedIdCardSwitch);
            healthSafeIdSettingsLayout = view.FindViewById<LinearLayout>(Resource.Id.healthSafeIdSettingsLayout);
            pushNotificationSwitch = view.FindViewById<Switch>(Resource.Id.pushNotificationSwitch);
            applicationSupportValue = view.FindViewById<TextView>(Resource.Id.applicationSupportValue);
            settingspageAccountLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageAccountLabel);
            settingspageEnableNotifLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageEnableNotifLabel);
            settingspageEnableTouchIDLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageEnableTouchIDLabel);
            settingspageIDCardsOfflineLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageIDCardsOfflineLabel);
            settingspageHealthSafeIDSettingsLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageHealthSafeIDSettingsLabel);
            settingspageCustomizeDashboardLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageCustomizeDashboardLabel);
            settingspagePreferencesLabel = view.FindViewById<FontTextView>(Resource.Id.settingspagePreferencesLabel);
            settingspageContactInfoLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageContactInfoLabel);
            settingspageBillingAndShippingLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageBillingAndShippingLabel);
            settingspageCommunicationPrefLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageCommunicationPrefLabel);
            settingspageAboutlabel = view.FindViewById<FontTextView>(Resource.Id.settingspageAboutlabel);
            settingspagePrivacyPolicyLabel = view.FindViewById<FontTextView>(Resource.Id.settingspagePrivacyPolicyLabel);
            settingspageTermsofUseLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageTermsofUseLabel);
            settingspagePlanDisclosureLabel = view.FindViewById<FontTextView>(Resource.Id.settingspagePlanDisclosureLabel);
            settingspageDisclaimerLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageDisclaimerLabel);
            settingspageVersionLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageVersionLabel);
            settingspageVersionValue = view.FindViewById<FontTextView>(Resource.Id.settingspageVersionValue);
            stateApprovalsLayout = view.FindViewById<LinearLayout>(Resource.Id.stateApprovalsLayout);
            stateApprovalLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageStateApprovalsLabel);
            stateApprovalItem1 = view.FindViewById<FontTextView>(Resource.Id.settingspageStateApprovalsItem1);
            stateApprovalItem2 = view.FindViewById<FontTextView>(Resource.Id.settingspageStateApprovalsItem2);
            settingspageHelpLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageHelpLabel);
            settingspageAppSupportlabel = view.FindViewById<FontTextView>(Resource.Id.applicationSupport);
            settingspageAppSupportValue = view.FindViewById<FontTextView>(Resource.Id.applicationSupportValue);
            settingspageLogoutLabel = view.FindViewById<FontTextView>(Resource.Id.settingspageLogoutLabel);
            preferenceBillingTopLine = view.FindViewById<View>(Resource.Id.preferenceBillingTopLine);
            preferenceCommunicationTopLine = view.FindViewById<View>(Resource.Id.preferenceCommunicationTopLine);
            
            // Every label text comes from a localization key, so visible wording changes in the
            // localization table, not here.
            settingspageAccountLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_PageAccount");
            settingspageEnableNotifLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_EnableNotifications");
            settingspageEnableTouchIDLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_EnableTouchID");
            settingspageIDCardsOfflineLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_IDcardsOffline");
            settingspageHealthSafeIDSettingsLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_HealthSafeID");
            settingspagePreferencesLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_Preferences");
            settingspageContactInfoLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_ContactInformation");
            settingspageBillingAndShippingLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_BillingAndShipping");
            settingspageCommunicationPrefLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_CommunicationPreferences");
            settingspageAboutlabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_About");
            settingspagePrivacyPolicyLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_PrivacyPolicy");
            settingspageTermsofUseLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_TermsOfUse");
            settingspagePlanDisclosureLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_PlanDisclosure");
            settingspageDisclaimerLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_Disclaimer");
            settingspageVersionLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_Version");
            stateApprovalLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_StateApprovalLabel");
            stateApprovalItem1.Text = Localizations.Localization.SharedLocalization.GetString("Settings_StateApprovalDordedex17066");
            stateApprovalItem2.Text = Localizations.Localization.SharedLocalization.GetString("Settings_StateApprovalDordedex18005");
            // Joins the localized app name, a space and the package VersionName; an app name "X"
            // with version name "5.0" shows "X 5.0".
            settingspageVersionValue.Text = Localizations.Localization.SharedLocalization.GetString("Common_AppName") + " " + Activity.PackageManager.GetPackageInfo(Activity.PackageName, 0).VersionName;
            settingspageHelpLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_ViewHelp");
            settingspageAppSupportlabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_AppSupport");
            settingspageAppSupportValue.Text = Localizations.Localization.SharedLocalization.GetString("Settings_AppSupportNumber");
            settingspageLogoutLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_Logout");

            // The three section headings get their label plus the localized heading word as
            // content description, so screen readers announce them as headings.
            settingspageAccountLabel.ContentDescription = Localizations.Localization.SharedLocalization.GetString("Settings_PageAccount") + " " + Localizations.Localization.SharedLocalization.GetString("Common_Heading");
            settingspagePreferencesLabel.ContentDescription = Localizations.Localization.SharedLocalization.GetString("Settings_Preferences") + " " + Localizations.Localization.SharedLocalization.GetString("Common_Heading");
            settingspageAboutlabel.ContentDescription = Localizations.Localization.SharedLocalization.GetString("Settings_About") + " " + Localizations.Localization.SharedLocalization.GetString("Common_Heading");
            pushNotificationSwitch.ContentDescription = Localizations.Localization.SharedLocalization.GetString("Settings_EnableNotifications");
            idCardSwitch.ContentDescription = Localizations.Localization.SharedLocalization.GetString("Settings_IDcardsOffline");

            // Stored values are applied before the handlers are attached. Attaching first would
            // fire the handlers whenever a stored value differs from the layout default, logging
            // analytics and, for the push switch, starting a registration call each time the view
            // is created.
            idCardSwitch.Checked = SharedPreferencesUtil.IsSaveIdCardPreferenceOn(Activity);
            pushNotificationSwitch.Checked = SharedPreferencesUtil.IsPushNotificationsOptedIn(Activity);
            idCardSwitch.CheckedChange += IdCardSwitch_CheckedChange;
            pushNotificationSwitch.CheckedChange += PushNotificationSwitch_CheckedChange;
            // SSO users have the row removed and get no click handler; all others open the
            // confirmation dialog in ShowAlertHSIDAuthUrl.
            if (UserUtils.Instance(Activity).IsSSOUser)
            {
                healthSafeIdSettingsLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                healthSafeIdSettingsLayout.Click += HealthSafeIdSettings_Click;
            }

            // The logout row is styled and wired for every user type.
            logoutLayout.Background = BrandManager.GetStandardBackgroundForWhiteView(Activity);
            logoutLayout.Click += LogoutTextView_Click;
            // Both branches find the same row; only the handler differs, choosing the global or
            // the regular terms extras.
            if (Configuration.SharedConfiguration.IsGlobalUser())
            {
                this.TermsofUseBtn = (LinearLayout)view.FindViewById(Resource.Id.termsofUseBtn);
                this.TermsofUseBtn.Enabled = true;
                this.TermsofUseBtn.Click += TermsofUseBtnGlobal_Click;
            }
            else
            {
                this.TermsofUseBtn = (LinearLayout)view.FindViewById(Resource.Id.termsofUseBtn);
                this.TermsofUseBtn.Enabled = true;
                this.TermsofUseBtn.Click += TermsofUseBtn_Click;
            }

            this.HelpBtn = (LinearLayout)view.FindViewById(Resource.Id.helpBtn);
            this.HelpBtn.Enabled = true;
            this.HelpBtn.Click += HelpBtn_Click;


            // All four preference rows are looked up for every user, so the two flag checks below
            // can hide them.
            preferencesLayout = (LinearLayout)view.FindViewById(Resource.Id.preferencesLayout);
            preferenceBillingShippingLayout = (LinearLayout)view.FindViewById(Resource.Id.preferenceBillingShippingLayout);
            contactInformationLayout = (LinearLayout)view.FindViewById(Resource.Id.contactInformationLayout);
            communicationPreferencesLayout = (LinearLayout)view.FindViewById(Resource.Id.communicationPreferencesLayout);

            // The two flags give four cases. Both on: section visible and all three rows
            // clickable. Managed only: billing row and its top line removed. Medicine cabinet
            // only: contact and communication rows and both top lines removed. Neither:
            // preferencesLayout keeps whatever visibility the layout defines.
            if (Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                preferencesLayout.Visibility = ViewStates.Visible;

                contactInformationLayout.Enabled = true;
                contactInformationLayout.Click += ContactInformationLayout_Click;

                communicationPreferencesLayout.Enabled = true;
                communicationPreferencesLayout.Click += CommunicationPreferencesLayout_Click;

                if (!Configuration.SharedConfiguration.IsMedicineCabinetOn())
                {
                    preferenceBillingShippingLayout.Visibility = ViewStates.Gone;
                    preferenceBillingTopLine.Visibility = ViewStates.Gone;
                }
            }

            // This block runs after the managed-preference block. Each block hides rows only when
            // the other flag is off, so neither undoes the other.
            if (Configuration.SharedConfiguration.IsMedicineCabinetOn())
            {
                preferencesLayout.Visibility = ViewStates.Visible;

                preferenceBillingShippingLayout.Enabled = true;
                preferenceBillingShippingLayout.Click += BillingAndShippingLayout_Click;

                if (!Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
                {
                    contactInformationLayout.Visibility = ViewStates.Gone;
                    communicationPreferencesLayout.Visibility = ViewStates.Gone;
                    preferenceBillingTopLine.Visibility = ViewStates.Gone;
                    preferenceCommunicationTopLine.Visibility = ViewStates.Gone;
                }
            }

            // This is an else-if chain, so the first matching predicate wins: a user for whom
            // IsStandardUser is true never reaches the later checks. When no predicate matches,
            // PrivacyPolicyBtn stays null and the privacy row gets no handler.
            if (Configuration.SharedConfiguration.IsStandardUser())
            {
                this.PrivacyPolicyBtn = (LinearLayout)view.FindViewById(Resource.Id.privacyPolicyBtn);
                this.PrivacyPolicyBtn.Enabled = true;
                this.PrivacyPolicyBtn.Click += PrivacyPolicyBtn_Click;
            }
            else if (Configuration.SharedConfiguration.IsGlobalUser())
            {
                this.PrivacyPolicyBtn = (LinearLayout)view.FindViewById(Resource.Id.privacyPolicyBtn);
                this.PrivacyPolicyBtn.Enabled = true;
                this.PrivacyPolicyBtn.Click += PrivacyPolicyBtnGlobal_Click;
            }
            else if (Configuration.SharedConfiguration.IsCandSUserNotIowa())
            {
                // Only this branch reveals the touch ID and disclaimer rows. Only the disclaimer
                // row gets a click handler, which opens launchDisclaimerWebView.
                enableTouchID = view.FindViewById<View>(Resource.Id.enableTouchID);
                enableTouchIDBtn = view.FindViewById<LinearLayout>(Resource.Id.enableTouchIDBtn);
                disclaimer = view.FindViewById<View>(Resource.Id.disclaimer);
                disclaimerBtn = view.FindViewById<LinearLayout>(Resource.Id.disclaimerBtn);

                enableTouchID.Visibility = ViewStates.Visible;
                enableTouchIDBtn.Visibility = ViewStates.Visible;
                disclaimer.Visibility = ViewStates.Visible;
                disclaimerBtn.Visibility = ViewStates.Visible;

                disclaimerBtn.Clickable = true;
                disclaimerBtn.Enabled = true;
                disclaimerBtn.Click += launchDisclaimerWebView;
                this.PrivacyPolicyBtn = (LinearLayout)view.FindViewById(Resource.Id.privacyPolicyBtn);
                this.PrivacyPolicyBtn.Enabled = true;
                this.PrivacyPolicyBtn.Click += PrivacyPolicyBtn_Click;
            }
            else if (Configuration.SharedConfiguration.IsCandSUserIowa())
            {
                this.PrivacyPolicyBtn = (LinearLayout)view.FindViewById(Resource.Id.privacyPolicyBtn);
                this.PrivacyPolicyBtn.Enabled = true;
                this.PrivacyPolicyBtn.Click += PrivacyPolicyBtn_Click;
            }
            else if (Configuration.SharedConfiguration.IsCandSUser())
            {
                this.PrivacyPolicyBtn = (LinearLayout)view.FindViewById(Resource.Id.privacyPolicyBtn);
                this.PrivacyPolicyBtn.Enabled = true;
                this.PrivacyPolicyBtn.Click += PrivacyPolicyBtn_Click;
            }

            // The plan disclosure layout and its divider are shown and wired only under
            // IsDORDEDEXWest; otherwise they keep their layout-defined visibility.
            if (Configuration.SharedConfiguration.IsDORDEDEXWest())
            {
                dordedexWestPlanDisclosureLayout = view.FindViewById<LinearLayout>(Resource.Id.Common_PlanDisclosureText);
                dordedexWestPlanDisclosureView = view.FindViewById<View>(Resource.Id.plandisclosureview);
                dordedexWestPlanDisclosureTextView = view.FindViewById<FontTextView>(Resource.Id.settingspagePlanDisclosureLabel);

                dordedexWestPlanDisclosureLayout.Visibility = ViewStates.Visible;
                dordedexWestPlanDisclosureView.Visibility = ViewStates.Visible;
                dordedexWestPlanDisclosureLayout.Click += DordedexWestPlanDisclosureTextView_Click;
            }

            // The state approval texts are set for every user above, but the layout is made
            // visible only when IsCandSUserMohnet is true.
            if (Configuration.SharedConfiguration.IsCandSUserMohnet())
            {
                stateApprovalsLayout.Visibility = ViewStates.Visible;
            }

            // Wired for every user, independent of the configuration flags above.
            this.settingspageCustomizeDashboardLabel.Click += SettingspageCustomizeDashboardLabel_Click;

            return view;
        }

        /// <summary>
        /// Home triggers the host's back handling. The method still returns base's result, so the
        /// item is not reported as consumed here.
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
        /// Opens CustomizeDashboardActivity with no extras. The three handlers below follow the
        /// same pattern, and each runs only if OnCreateView wired its row for the current flags.
        /// </summary>
        void SettingspageCustomizeDashboardLabel_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(CustomizeDashboardActivity));
            Activity.StartActivity(intent);
        }

        void ContactInformationLayout_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(ContactInfoActivity));
            Activity.StartActivity(intent);
        }

        void BillingAndShippingLayout_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(BillingActivity));
            Activity.StartActivity(intent);
        }

        void CommunicationPreferencesLayout_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(CommunicationPreferencesActivity));
            Activity.StartActivity(intent);
        }

        /// <summary>
        /// Sends a PlanDisclosure extra instead of the WebViewTitle and WebViewType extras used by
        /// the privacy and terms handlers.
        /// </summary>
        void DordedexWestPlanDisclosureTextView_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(Activity, typeof(PoliciesWebviewActivity));
            i.PutExtra("PlanDisclosure", "plandisclosure");
            Activity.StartActivity(i);
        }


        /// <summary>
        /// A fresh cancellation source on each resume gives later toggles a token that has not been
        /// cancelled; the settings page state is then logged to analytics.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            CTS = new System.Threading.CancellationTokenSource();
            new System.Collections.Generic.Dictionary<string, Java.Lang.Object>();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings"));
        }


        public override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Answers RequestPhoneStatePermisson. Registration proceeds only when there is exactly one
        /// result and it is Granted. A denial, or an empty result array, stores opt-in as false
        /// without calling the API.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            switch (requestCode)
            {
                case REQUEST_PHONE_STATE:
                    if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                        SendPushNotificationPreferenceToApi(CTS.Token, true);
                    else
                        SharedPreferencesUtil.SetPushNotificationOptIn(MainApp.Me.ApplicationContext, false);
                    break;
            }
        }

        /// <summary>
        /// The handler is async void because event handlers return void. Turning on stores true at
        /// once. Turning off first awaits deletion of all saved ID cards through IDCardFileUtils,
        /// and only then stores false, so the flag changes after the deletion call returns.
        /// </summary>
        async void IdCardSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("setting changes", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:settings", "dordedex:health4me:settings", "save id cards"));
            if (e.IsChecked == true)
            {
                SharedPreferencesUtil.SaveIdCardPreference(Activity, e.IsChecked);
            }
            else
            {
                await IDCardFileUtils.DeleteAllSavedIdCardsFromApi(Activity);
                SharedPreferencesUtil.SaveIdCardPreference(Activity, e.IsChecked);
            }
        }

        /// <summary>
        /// Turning on without the phone-state permission only requests it and leaves registration
        /// to OnRequestPermissionsResult. Turning on with the permission registers at once. Turning
        /// off always sends false; the else-if covers the only other bool value.
        /// </summary>
        void PushNotificationSwitch_CheckedChange(object sender,
            CompoundButton.CheckedChangeEventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("setting changes", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:settings", "push notifications", "save id cards"));
            if (e.IsChecked == true)
            {
                if (PermissionUtils.HasPhoneReadState(MainApp.Me.ApplicationContext) == false)
                {
                    RequestPhoneStatePermisson();
                }
                else 
                {
                    SendPushNotificationPreferenceToApi(CTS.Token, true);
                }
            }
            else if (e.IsChecked == false)
            {
                SendPushNotificationPreferenceToApi(CTS.Token, false);
            }
        }

        /// <summary>
        /// With a live Activity, the Firebase registration flag is reset and saved user data
        /// cleared first. MainApp.Me.Logout is called either way, even when Activity is null.
        /// </summary>
        void LogoutTextView_Click(object sender, EventArgs e)
        {
            if (Activity != null)
            {
                AppFirebaseIIDService.isRegisterDeviceRequestMade = false;
                UserUtils.Instance(Activity).ClearSavedData();
            }

            MainApp.Me.Logout(Activity);
        }

        /// <summary>
        /// Opens the policies web view with a title and the privacypolicy type.
        /// PrivacyPolicyBtnGlobal_Click logs the same state but starts the activity with no extras.
        /// </summary>
        public void PrivacyPolicyBtn_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:privacy", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:privacy"));
            Intent i = new Intent(Activity, typeof(PoliciesWebviewActivity));
            i.PutExtra("WebViewTitle", "Privacy Policy");
            i.PutExtra("WebViewType", "privacypolicy");
            Activity.StartActivity(i);
        }

        public void PrivacyPolicyBtnGlobal_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:privacy", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:privacy"));
            Intent i = new Intent(Activity, typeof(PoliciesWebviewActivity));
            Activity.StartActivity(i);
        }

        /// <summary>
        /// Sends three extras for the regular terms. TermsofUseBtnGlobal_Click sends the same title
        /// but the eula_global type and the global_terms value.
        /// </summary>
        public void TermsofUseBtn_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:terms of use", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:terms of use"));
            Intent i = new Intent(Activity, typeof(PoliciesWebviewActivity));
            i.PutExtra("WebViewTitle", "End User License Agreement");
            i.PutExtra("WebViewType", "eula");
            i.PutExtra("TermsofUse", "terms");
            Activity.StartActivity(i);
        }

        public void TermsofUseBtnGlobal_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:terms of use", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:terms of use"));
            Intent i = new Intent(Activity, typeof(PoliciesWebviewActivity));
            i.PutExtra("WebViewTitle", "End User License Agreement");
            i.PutExtra("WebViewType", "eula_global");
            i.PutExtra("TermsofUse", "global_terms");
            Activity.StartActivity(i);
        }

        /// <summary>
        /// CallingPage tells InstructionalActivity that it was opened from Settings.
        /// </summary>
        public void HelpBtn_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(Activity, typeof(InstructionalActivity));
            i.PutExtra("CallingPage", "Settings");
            Activity.StartActivity(i);
        }

        /// <summary>
        /// Two analytics states are logged, then only a confirmation dialog opens; leaving the app
        /// happens in GoAction after the user confirms.
        /// </summary>
        public void HealthSafeIdSettings_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:settings:health safe id", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:settings:health safe id"));
            Com.Adobe.Mobile.Analytics.TrackState("setting changes", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:settings:healthSafe id settings"));

            ShowAlertHSIDAuthUrl();
        }

        /// <summary>
        /// SetCancelable(false) means back presses and outside taps do not close the dialog, so the
        /// user must pick Continue or Cancel.
        /// </summary>
        private void ShowAlertHSIDAuthUrl()
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Activity);
            alert.SetMessage("To change your HealthSafe ID settings, you are leaving Health4Me and accessing HealthSafe ID settings in a web browser");
            alert.SetCancelable(false);
            alert.SetPositiveButton("Continue", (sender, e) =>
            {
                GoAction();
                return;
            });

            alert.SetNegativeButton("Cancel", (sender, e) =>
            {
                alert.Dispose();
                return;
            });

            Dialog dialog = alert.Show();
        }

        /// <summary>
        /// Starts an implicit view intent for the URL from EnvManager, so the system chooses the
        /// app that opens it. The intent is started through the fragment rather than through
        /// Activity.
        /// </summary>
        private void GoAction()
        {
            Intent intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(CrossCarrier.EnvManager.Instance.GetHSID2FactorAuthUrl()));
            StartActivity(intent);
        }

        /// <summary>
        /// Passes only a Disclaimer extra; reachable only when the IsCandSUserNotIowa branch wired
        /// the row.
        /// </summary>
        void launchDisclaimerWebView(object sender, EventArgs e)
        {
            Intent i = new Intent(Activity, typeof(PoliciesWebviewActivity));
            i.PutExtra("Disclaimer", "disclaimer");
            this.Activity.StartActivity(i);
        }

        /// <summary>
        /// Calls the API only when the stored opt-in differs from the requested value. For example,
        /// stored false and requested true shows the syncing dialog, reads the device id and push
        /// token, and registers with preferenceValue.ToString(), which is "True" or "False". When
        /// stored and requested values match, nothing happens and no dialog appears.
        /// </summary>
        async void SendPushNotificationPreferenceToApi(CancellationToken cToken, bool preferenceValue)
        {
            if (SharedPreferencesUtil.IsPushNotificationsOptedIn(MainApp.Me.ApplicationContext) != preferenceValue)
            {
                loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Syncing...");
                var deviceId = SystemAndConnectivityUtils.GetDeviceId(Activity);
                var devicePushToken = SharedPreferencesUtil.GetPushNotificationTokenValueFromSharedPrefs(Activity);
                ServiceResponse<string> serviceResponse = await pushService.RegisterDevice(CTS.Token, deviceId, devicePushToken, "ANDROID_GCM", preferenceValue.ToString());
                // On success the new value is stored. On failure or a null response, the switch is
                // flipped back unless cancellation was requested. When cancelled, the stored value
                // stays as it was and the UI is left alone.
                if (serviceResponse != null && serviceResponse.Status == ServiceResponseStatus.Success)
                    SharedPreferencesUtil.SetPushNotificationOptIn(MainApp.Me.ApplicationContext, preferenceValue);
                else if (!cToken.IsCancellationRequested)
                    UpdateUIAfterSendToken(preferenceValue);

                // Runs after the await on every path that reached the call, so the syncing dialog
                // opened above is closed.
                DismissDialog();
            }
        }

        /// <summary>
        /// Does nothing when no dialog was created or it is already closed, so OnDestroy can call
        /// it unconditionally.
        /// </summary>
        private void DismissDialog()
        {
            if (loadingDialog != null && loadingDialog.IsShowing)
            {
                loadingDialog.Dismiss();
            }
        }

        /// <summary>
        /// Cancelling first makes a late failing response skip UpdateUIAfterSendToken after the
        /// screen is gone. The null-conditional covers a fragment that was never resumed.
        /// </summary>
        public override void OnDestroy()
        {
            CTS?.Cancel();
            DismissDialog();
            loadingDialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// The handler is detached while the switch is reset, because setting Checked would
        /// otherwise fire PushNotificationSwitch_CheckedChange again and send the opposite value.
        /// For a failed true request, the switch returns to off, the network alert is shown, and
        /// the handler is reattached.
        /// </summary>
        private void UpdateUIAfterSendToken(bool preferenceValue)
        {
            this.pushNotificationSwitch.CheckedChange -= PushNotificationSwitch_CheckedChange;
            this.pushNotificationSwitch.Checked = !preferenceValue;
            AlertUtils.BuildAlert(this.Activity, "Couldn't update preference", "Please ensure you're connected to the network and try again", "OK", () => { }, null, null).Create().Show();
            this.pushNotificationSwitch.CheckedChange += PushNotificationSwitch_CheckedChange;
        }

        /// <summary>
        /// Uses REQUEST_PHONE_STATE so the result is routed to the matching case in
        /// OnRequestPermissionsResult.
        /// </summary>
        public void RequestPhoneStatePermisson()
        {
            this.RequestPermissions(new[] { Android.Manifest.Permission.ReadPhoneState }, REQUEST_PHONE_STATE);
        }

        /// <summary>
        /// Removes the account section from the given inflated view by making accountSettingsLayout
        /// Gone.
        /// </summary>
        private void HideAccountSettings(View view)
        {
            view.FindViewById<LinearLayout>(Resource.Id.accountSettingsLayout).Visibility = ViewStates.Gone;
        }
    }
}
