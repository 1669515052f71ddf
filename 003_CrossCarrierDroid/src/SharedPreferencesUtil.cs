/*
 * Keeps app flags, settings and small values as key/value pairs in the app's default shared
 * preferences, with one private string key constant per value. Each value has a getter and a
 * setter that work on the same key, and each getter falls back to its own default when the key is
 * missing. Methods that take a Context read through that context. The brand, user type, product
 * code, feature and GeUser helpers take no context and use MainApp.Me.ApplicationContext, so that
 * must be available before they run. Writes use Apply or Commit. Apply updates memory at once and
 * saves to disk in the background. Commit saves synchronously and returns whether it succeeded,
 * and several setters pass that result back.
 */
using System;
using Android.Content;
using Android.Preferences;
using System.Collections.Generic;

using Android.Content.PM;
using CrossCarrier.Enums;
using System.Linq;
using CrossCarrier.Model;

using Newtonsoft.Json;
using Autofac;

namespace CrossCarrier.Droid
{
    public static class SharedPreferencesUtil
    {
        /// <summary>
        /// These strings are the stored keys. Changing one leaves any value saved under the old key
        /// unread, so existing installs fall back to the getter's default.
        /// </summary>
        const string VERSION_CODE_KEY = "versionCodeKey";
        const string IS_USER_LOGGED_IN = "isUserLoggedIn";
        const string PHONE_NUMBER = "phoneNumber";
        const string IS_SAVE_PHONE_NUMBER_CHECKED = "isSavePhoneNumberChecked";
        const string DELETE_ID_CARDS = "isDeleteIDCards";
        const string IDCARDS_LAST_PULL_DATE = "lastSavedDate";
        const string GET_NEW_DATA = "getNewData";
        const string UPDATE_DATA_WITH_NEW_LOCATION = "updateDataWithNewLocation";
        const string IS_IN_NETWORK_CHECKED = "isInNetworkChecked";
        const string IS_TWENTYFOURHOUR_CHECKED = "isTwentyFourHourChecked";
        const string IS_NINETYDAYS_CHECKED = "isNinetyDaysChecked";
        const string IS_SPECIALTY_SEARCH_POPUP_ENABLED = "isSpecialtySearchPopupEnabled";
        const string IS_PUSH_NOTIFICATIONS_OPTED_IN = "isPushNotificationsOptedIn";
        const string IS_REQUEST_FROM_NOTIFICATION = "isFromNotification";
        const string IS_PUSH_NOTIFICATION_TOKEN_UPGRADED = "isPushNotificationTokenUpgradedToV2";
        const string IS_PUSH_NOTIFICATION_TOKEN_SENT_TO_SERVER = "isPushNotificationTokenSentToServer";
        const string PUSH_NOTIFICATION_TOKEN_VALUE_KEY = "pushNotificationToken";
        const string NOTIFICATION_NUMBER_KEY = "notificationNumber";
        const string IS_DEVICE_REGISTERED_WITH_BACKEND = "isDeviceResgisteredWithBackend";
        const string IS_DEVICE_INFO_SAVED_IN_BACKEND = "isDeviceInfoSavedInBackend";
        const string NON_SECURE_NOTIFICATION_KEY = "notificationkey";

        const string BRANDTYPE_KEY = "brandTypeKey";
        const string USERTYPE_KEY = "userTypeKey";
        const string FEATURETYPE_KEY = "featureTypeKey";
        const string PRODUCTTYPE_KEY = "productTypeKey";
        const string GEUSER_KEY = "geuserTypeKey";

        const string DISCLAIMER = "isDisclaimer";
        const string RAN_BEFORE = "ranBefore";
        const string IS_USER_UNAUTHENTICATED = "isUserUnauthenticated";
        const string SHOW_SESSION_TIMEOUT_DIALOG = "showSessionTimeoutDialog";

        const string HAS_SEEN_INSTRUCTIONS = "h4meInstructions";
        const string HAS_SEEN_MEDCAB_INSTRUCTIONS = "h4meMedCabInstructions";

        const string APP_RATING = "appRating";
        const string APP_RATING_DATETIME = "dateTimeAppRating";
        const string APP_LAUNCH_NUMBER = "appLaunchNumber";
        const string APP_RATING_HIDDEN = "isAppRatingHidden";
        const string APP_RATING_PREVIOUS_VERSION = "appRatingPreviousVersion";

        const string HAS_SEEN_DASHBOARD_OVERLAY = "h4meDashboardOverlay";
        const string HAS_SEEN_DASHBOARD_COVERAGEOVERLAY = "h4meDashboardCovergaeOverlay";
        const string IS_SECURE_CHAT_WEBVIEW_OPEN = "isSecureChatWebviewOpen";

        const string DORLEZO_SAVE_USERNAME_OPTION = "dorlezoSaveUsernameOption";
        const string DORLEZO_USERNAME = "dorlezoUsername";
        const string DORLEZO_ENCYPTED_PASSWORD = "dorlezoPassword";

        const string DORLEZO_USE_FINGERPRINT = "dorlezoUseFingerprint";

        const string ADD_CREDIT_CARD_TRANSACTION_ID = "transactionId";

        /// <summary>
        /// Every method goes through this, so all keys share the package's single default
        /// preferences file and must stay distinct.
        /// </summary>
        static ISharedPreferences GetAppSharedPreferences(Context context)
        {
            return PreferenceManager.GetDefaultSharedPreferences(context);
        }

        /// <summary>
        /// Compares the stored version code with the installed package's VersionCode from
        /// PackageManager; the stored value reads as 0 when nothing was saved. It writes only when
        /// the two differ: stored 12 with installed 13 saves 13, while stored 13 with installed 13
        /// writes nothing.
        /// </summary>
        public static void SaveAppVersionNumber(Context context)
        {
            var savedVersionCode = GetAppSharedPreferences(context).GetInt(VERSION_CODE_KEY, 0);
            int currentVersionCode = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;

            if (savedVersionCode == 0 || savedVersionCode != currentVersionCode)
            {
                GetAppSharedPreferences(context).Edit().PutInt(VERSION_CODE_KEY, currentVersionCode).Apply();
            }
        }

        /// <summary>
        /// Reads false until SetSessionTimeoutToBeShownFlag stores true.
        /// </summary>
        public static bool IsSessionTimeOutToBeShown(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(SHOW_SESSION_TIMEOUT_DIALOG, false);
        }

        public static void SetSessionTimeoutToBeShownFlag(Context context, bool value)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(SHOW_SESSION_TIMEOUT_DIALOG, value).Apply();
        }

        /// <summary>
        /// The brand is stored as the enum's int value and falls back to BrandType.CYTEVAN when
        /// nothing is saved. Renumbering the enum changes which member a saved int maps back to.
        /// </summary>
        public static BrandType GetBrandType()
        {
            return (BrandType)GetAppSharedPreferences(MainApp.Me.ApplicationContext).GetInt(BRANDTYPE_KEY, (int)BrandType.CYTEVAN);
        }

        public static void SaveBrandType(BrandType brandType)
        {
            GetAppSharedPreferences(MainApp.Me.ApplicationContext).Edit().PutInt(BRANDTYPE_KEY, (int)brandType).Apply();
        }

        /// <summary>
        /// Falls back to UserType.MEMBER when no value is stored.
        /// </summary>
        public static UserType GetUserType()
        {
            return (UserType)GetAppSharedPreferences(MainApp.Me.ApplicationContext).GetInt(USERTYPE_KEY, (int)UserType.MEMBER);
        }

        public static void SaveUserType(UserType userType)
        {
            GetAppSharedPreferences(MainApp.Me.ApplicationContext).Edit().PutInt(USERTYPE_KEY, (int)userType).Apply();
        }

        public static string GetProductCode()
        {
            return GetAppSharedPreferences(MainApp.Me.ApplicationContext).GetString(PRODUCTTYPE_KEY, string.Empty);
        }

        /// <summary>
        /// Null becomes an empty string, so GetProductCode returns empty both after a null save and
        /// when nothing was ever saved.
        /// </summary>
        public static void SaveProductCode(string productCode)
        {
            if (string.IsNullOrEmpty(productCode))
            {
                productCode = string.Empty;
            }
            GetAppSharedPreferences(MainApp.Me.ApplicationContext).Edit().PutString(PRODUCTTYPE_KEY, productCode).Apply();
        }

        /// <summary>
        /// Returns an empty list when nothing is stored. If the stored JSON deserializes to null,
        /// it returns null, since the loop is skipped. Matching entries are changed only in the
        /// returned objects, not in storage.
        /// </summary>
        public static List<Feature> GetFeatures()
        {
            var json = GetAppSharedPreferences(MainApp.Me.ApplicationContext).GetString(FEATURETYPE_KEY, string.Empty);
            List<Feature> features = new List<Feature>();
            if (!string.IsNullOrEmpty(json))
            {
                features = JsonConvert.DeserializeObject<List<Feature>>(json);
            }
            if (features != null && features.Count > 0)
            {
                foreach (var feature in features)
                {
                    // Lowercasing makes the match case-insensitive, so "INTERNATIONAL_CARE" and
                    // "International" both hit. The single sub-feature is rebuilt on each read and
                    // replaces any Features that were saved for that entry.
                    if (feature.FeatureCode.ToLower().Contains("international"))
                    {
						Feature subitem1 = new Feature(feature.FeatureCode, "Search By Location", string.Empty, string.Empty, true, "");
                        feature.Features = new List<Feature> { subitem1};
                    }
                }
            }
            return features;
        }
        /// <summary>
        /// Json.NET serializes the whole list under one key. Passing null stores the text "null",
        /// which GetFeatures then returns as null.
        /// </summary>
        public static void SaveFeatures(List<Feature> features)
        {
            var json = JsonConvert.SerializeObject(features);

            GetAppSharedPreferences(MainApp.Me.ApplicationContext).Edit().PutString(FEATURETYPE_KEY, json).Apply();
        }

        public static bool GetIsGeUser()
        {
            return GetAppSharedPreferences(MainApp.Me.ApplicationContext).GetBoolean(GEUSER_KEY, false);
        }

        public static void SaveIsGeUser(bool isGEUser)
        {
            GetAppSharedPreferences(MainApp.Me.ApplicationContext).Edit().PutBoolean(GEUSER_KEY, isGEUser).Apply();
        }

        public static bool IsSecureChatWebViewOpen(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_SECURE_CHAT_WEBVIEW_OPEN, false);
        }

        public static void SaveIsSecureChatWebviewOpen(Context context, bool isSecureChatWebViewOpen)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_SECURE_CHAT_WEBVIEW_OPEN, isSecureChatWebViewOpen).Apply();
        }

        public static bool IsPushNotificationsOptedIn(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_PUSH_NOTIFICATIONS_OPTED_IN, false);
        }

        public static void SetPushNotificationOptIn(Context context, bool isOptedIn)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_PUSH_NOTIFICATIONS_OPTED_IN, isOptedIn).Apply();
        }

        /// <summary>
        /// Reports whether the opt-in flag has ever been written. IsPushNotificationsOptedIn, by
        /// contrast, returns false both after an explicit opt-out and before any choice.
        /// </summary>
        public static bool IsPushNotificationOptInFlagSet(Context context)
        {
            return GetAppSharedPreferences(context).Contains(IS_PUSH_NOTIFICATIONS_OPTED_IN);
        }

        public static bool IsRequestFromPushNotifications(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_REQUEST_FROM_NOTIFICATION, false);
        }

        public static void SetIsRequestFromPushNotification(Context context, bool isFromNotificaton)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_REQUEST_FROM_NOTIFICATION, isFromNotificaton).Apply();
        }

        /// <summary>
        /// Defaults to false, so a fresh install reads as not upgraded until
        /// SetPushNotificationTokenUpgradedToV2(context, true) runs.
        /// </summary>
        public static bool IsPushNotificationTokenUpgradedToV2(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_PUSH_NOTIFICATION_TOKEN_UPGRADED, false);
        }

        public static void SetPushNotificationTokenUpgradedToV2(Context context, bool isUpgraded)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_PUSH_NOTIFICATION_TOKEN_UPGRADED, isUpgraded).Apply();
        }

        public static bool IsPushNotificationTokenSentToServer(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_PUSH_NOTIFICATION_TOKEN_SENT_TO_SERVER, false);
        }

        public static void SetPushNotificationSentToServerFlag(Context context, bool isSent)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_PUSH_NOTIFICATION_TOKEN_SENT_TO_SERVER, isSent).Apply();
        }

        public static void SetPushNotificationTokenValueInSharedPrefs(Context context, string token)
        {
            GetAppSharedPreferences(context).Edit().PutString(PUSH_NOTIFICATION_TOKEN_VALUE_KEY, token).Apply();
        }

        /// <summary>
        /// Returns an empty string when no token has been stored.
        /// </summary>
        public static string GetPushNotificationTokenValueFromSharedPrefs(Context context)
        {
            return GetAppSharedPreferences(context).GetString(PUSH_NOTIFICATION_TOKEN_VALUE_KEY, string.Empty);
        }

        /// <summary>
        /// Returns 0 when nothing is stored. This class only reads and writes the number, so any
        /// counting happens in the caller.
        /// </summary>
        public static int GetNotificationNumber(Context context)
        {
            return GetAppSharedPreferences(context).GetInt(NOTIFICATION_NUMBER_KEY, default(int));
        }

        public static void SetNotificationNumber(Context context, int notificationNumber)
        {
            GetAppSharedPreferences(context).Edit().PutInt(NOTIFICATION_NUMBER_KEY, notificationNumber).Apply();
        }

        public static void SetDeviceRegisteredWithBackendFlag(Context context, bool isRegistered)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_DEVICE_REGISTERED_WITH_BACKEND, isRegistered).Apply();
        }

        public static bool IsDeviceRegisteredWithBackend(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_DEVICE_REGISTERED_WITH_BACKEND, false);
        }

        public static void SetDeviceInfoSavedInBackend(Context context, bool isSaved)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_DEVICE_INFO_SAVED_IN_BACKEND, isSaved).Apply();
        }

        public static bool IsDeviceInfoSavedInBackend(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_DEVICE_INFO_SAVED_IN_BACKEND, false);
        }

        /// <summary>
        /// Returns true once the logged-in flag has been written at all, whatever its value. After
        /// SetUserLoggedInFlag(context, false) it still returns true, and it returns false only
        /// before the first write.
        /// </summary>
        public static bool IsUserLoggingFirstTime(Context context)
        {
            return GetAppSharedPreferences(context).Contains(IS_USER_LOGGED_IN);
        }

        public static bool IsUserLoggedIn(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(IS_USER_LOGGED_IN, false);
        }

        public static void SetUserLoggedInFlag(Context context, bool isLoggedIn)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_USER_LOGGED_IN, isLoggedIn).Apply();
        }

        /// <summary>
        /// Returns null when no number is saved. GetSavedPhoneNumber reads the same key but returns
        /// an empty string instead. DeletePhoneNumber writes an empty string rather than removing
        /// the key, so after a delete both getters return empty.
        /// </summary>
        public static string GetStoredPhoneNumber(Context context)
        {
            return GetAppSharedPreferences(context).GetString(PHONE_NUMBER, null);
        }

        public static void SavePhoneNumber(Context context, string phoneNumber)
        {
            GetAppSharedPreferences(context).Edit().PutString(PHONE_NUMBER, phoneNumber).Apply();
        }

        public static string GetSavedPhoneNumber(Context context)
        {
            return GetAppSharedPreferences(context).GetString(PHONE_NUMBER, string.Empty);
        }

        public static void DeletePhoneNumber(Context context)
        {
            GetAppSharedPreferences(context).Edit().PutString(PHONE_NUMBER, string.Empty).Apply();
        }

        public static bool IsSavePhoneNumberChecked(Context context)
        {
            // Defaults to true, so the option counts as checked until the user turns it off.
            return GetAppSharedPreferences(context).GetBoolean(IS_SAVE_PHONE_NUMBER_CHECKED, true);
        }

        public static void SavePhoneNumberChecked(Context context, bool isChecked)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_SAVE_PHONE_NUMBER_CHECKED, isChecked).Apply();
        }

        /// <summary>
        /// Commit writes before returning, and its result tells the caller whether the write
        /// succeeded. The value goes under DELETE_ID_CARDS, the key that both ID card getters below
        /// read.
        /// </summary>
        public static bool SaveIdCardPreference(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(DELETE_ID_CARDS, flag).Commit();
        }

        public static bool IsSaveIdCardPreferenceOn(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(DELETE_ID_CARDS, false);
        }

        /// <summary>
        /// True once any choice has been saved, true or false, which lets callers tell "never
        /// chosen" apart from "chose false".
        /// </summary>
        public static bool IsSaveIdCardPreferenceChosen(Context context)
        {
            return GetAppSharedPreferences(context).Contains(DELETE_ID_CARDS);
        }

        /// <summary>
        /// The date is kept as whatever string the caller passes, and nothing here parses it. An
        /// empty string means none has been saved.
        /// </summary>
        public static string GetLastPullDate(Context context)
        {
            return GetAppSharedPreferences(context).GetString(IDCARDS_LAST_PULL_DATE, string.Empty);
        }

        public static void SaveLastPullDate(Context context, string lastPullDate)
        {
            GetAppSharedPreferences(context).Edit().PutString(IDCARDS_LAST_PULL_DATE, lastPullDate).Apply();
        }

        /// <summary>
        /// Both flags go through one editor and a single Apply, so they are written together.
        /// </summary>
        public static void SaveSearchPreferences(Context context, bool getNewData, bool updateDataWithNewLocation)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(GET_NEW_DATA, getNewData)
                .PutBoolean(UPDATE_DATA_WITH_NEW_LOCATION, updateDataWithNewLocation)
                .Apply();
        }

        /// <summary>
        /// Returns two flags by position: index 0 is getNewData (default true) and index 1 is
        /// updateDataWithNewLocation (default false).
        /// </summary>
        public static List<bool> GetSearchPreferences(Context context)
        {
            List<bool> list = new List<bool>();
            var getNewData = GetAppSharedPreferences(context).GetBoolean(GET_NEW_DATA, true);
            var updateDataWithNewLocation = GetAppSharedPreferences(context).GetBoolean(UPDATE_DATA_WITH_NEW_LOCATION, false);
            list.Add(getNewData);
            list.Add(updateDataWithNewLocation);
            return list;
        }

        /// <summary>
        /// The parameter order here (in-network, ninety-day, twenty-four-hour) differs from the
        /// list order that GetPharmacySearchFilterPreferences returns.
        /// </summary>
        public static void SavePharmacySearchFilterPreferences(Context context, bool inNetworkChecked, bool ninetyDayRetailSelected, bool twentyFourHourPharmacySelected)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_IN_NETWORK_CHECKED, inNetworkChecked)
                .PutBoolean(IS_NINETYDAYS_CHECKED, ninetyDayRetailSelected)
                .PutBoolean(IS_TWENTYFOURHOUR_CHECKED, twentyFourHourPharmacySelected)
                .Apply();
        }

        public static void SetUserAsUnauthenticated(Context context, bool isUserUnauthenticated)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(IS_USER_UNAUTHENTICATED, isUserUnauthenticated).Apply();
        }

		public static bool GetIsUserUnauthenticated(Context context)
		{
			return GetAppSharedPreferences(context).GetBoolean(IS_USER_UNAUTHENTICATED, false);
		}

        /// <summary>
        /// Returns three flags by position: 0 is in-network (default true), 1 is twenty-four-hour
        /// (default false) and 2 is ninety-day (default false). For example, saving (true, true,
        /// false) reads back as [true, false, true].
        /// </summary>
        public static List<bool> GetPharmacySearchFilterPreferences(Context context)
        {
            List<bool> list = new List<bool>();
            var inNetworkChecked = GetAppSharedPreferences(context).GetBoolean(IS_IN_NETWORK_CHECKED, true);
            var twentyFourHourPharmacySelected = GetAppSharedPreferences(context).GetBoolean(IS_TWENTYFOURHOUR_CHECKED, false);
            var ninetyDayRetailSelected = GetAppSharedPreferences(context).GetBoolean(IS_NINETYDAYS_CHECKED, false);
            list.Add(inNetworkChecked);
            list.Add(twentyFourHourPharmacySelected);
            list.Add(ninetyDayRetailSelected);
            return list;
        }
        /// <summary>
        /// A null token is skipped and the stored value stays. Because only non-null tokens are
        /// written, GetNoftyAccessToken returns null only when nothing was ever saved.
        /// </summary>
        public static void SaveNoftyAccessToken(Context context, string token)
        {
            if (token != null)
                GetAppSharedPreferences(context).Edit().PutString(NON_SECURE_NOTIFICATION_KEY, token).Apply();
        }

        public static string GetNoftyAccessToken(Context context)
        {
            return GetAppSharedPreferences(context).GetString(NON_SECURE_NOTIFICATION_KEY, null);
        }

        /// <summary>
        /// This setter and the instruction, popup, overlay and Dorlezo setters below call Commit
        /// and return its success flag, so callers can check the write.
        /// </summary>
        public static bool setSaveDORDEDEXWestDisclaimerPreference(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(DISCLAIMER, flag).Commit();
        }

        public static bool getSaveDORDEDEXWestDisclaimerPreference(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(DISCLAIMER, false);
        }

        public static bool setInstructionPreference(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(HAS_SEEN_INSTRUCTIONS, flag).Commit();
        }

        public static bool setMedCabInstructionPreference(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(HAS_SEEN_MEDCAB_INSTRUCTIONS, flag).Commit();
        }

        /// <summary>
        /// Both instruction getters default to false and read as not seen until their setter stores
        /// true.
        /// </summary>
        public static bool getInstructionPreference(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(HAS_SEEN_INSTRUCTIONS, false);
        }

        public static bool getMedCabInstructionPreference(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(HAS_SEEN_MEDCAB_INSTRUCTIONS, false);
        }

        public static bool setDORDEDEXWestSearchSpecialtyPopupFlag(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(IS_SPECIALTY_SEARCH_POPUP_ENABLED, flag).Commit();
        }

        public static bool getDORDEDEXWestSearchSpecialtyPopupFlag(Context context)
        {
            // Defaults to true, so the popup flag reads as enabled until it is set to false.
            return GetAppSharedPreferences(context).GetBoolean(IS_SPECIALTY_SEARCH_POPUP_ENABLED, true);
        }

        /// <summary>
        /// This setter and the other rating and counter setters call Commit but discard its result,
        /// so a failed write is not reported to the caller.
        /// </summary>
        public static void setRating(Context context, string ratingvalue)
        {
            GetAppSharedPreferences(context).Edit().PutString(APP_RATING, ratingvalue).Commit();
        }

        public static string getRating(Context context)
        {
            return GetAppSharedPreferences(context).GetString(APP_RATING, "");
        }

        public static void setDateTimeRating(Context context, string hourtime)
        {
            GetAppSharedPreferences(context).Edit().PutString(APP_RATING_DATETIME, hourtime).Commit();
        }

        public static string getDateTimeRating(Context context)
        {
            return GetAppSharedPreferences(context).GetString(APP_RATING_DATETIME, "");
        }

        public static void setCounter(Context context, int count)
        {
            GetAppSharedPreferences(context).Edit().PutInt(APP_LAUNCH_NUMBER, count).Commit();
        }

        /// <summary>
        /// Returns 1, not 0, when no count has been saved yet.
        /// </summary>
        public static int getCounter(Context context)
        {
            return GetAppSharedPreferences(context).GetInt(APP_LAUNCH_NUMBER, 1);
        }

        public static void SetIsAppRatingHidden(Context context, bool hidden)
        {
            GetAppSharedPreferences(context).Edit().PutBoolean(APP_RATING_HIDDEN, hidden).Commit();
        }

        public static bool GetIsAppRatingHidden(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(APP_RATING_HIDDEN, false);
        }

        public static void SetPreviousAppRatingVersion(Context context, string version)
        {
            GetAppSharedPreferences(context).Edit().PutString(APP_RATING_PREVIOUS_VERSION, version).Commit();
        }

        /// <summary>
        /// Returns an empty string when no version has been saved.
        /// </summary>
        public static string GetPreviousAppRatingVersion(Context context)
        {
            return GetAppSharedPreferences(context).GetString(APP_RATING_PREVIOUS_VERSION, string.Empty);
        }

        public static bool setDashboardOverlayPreference(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(HAS_SEEN_DASHBOARD_OVERLAY, flag).Commit();
        }

        /// <summary>
        /// Both overlay getters default to false until their setter stores true.
        /// </summary>
        public static bool getDashboardOverlayPreference(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(HAS_SEEN_DASHBOARD_OVERLAY, false);
        }

        public static bool setDashboardCoverageOverlayPreference(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(HAS_SEEN_DASHBOARD_COVERAGEOVERLAY, flag).Commit();
        }

        public static bool getDashboardCoverageOverlayPreference(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(HAS_SEEN_DASHBOARD_COVERAGEOVERLAY, false);
        }

        /// <summary>
        /// The username and the password string are stored exactly as passed; this class applies no
        /// encoding to either value.
        /// </summary>
        public static bool setDorlezoSaveUsernameOption(Context context, bool flag)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(DORLEZO_SAVE_USERNAME_OPTION, flag).Commit();
        }

        /// <summary>
        /// Defaults to false, so the save-username option is off until it is set.
        /// </summary>
        public static bool getDorlezoSaveUsernameOption(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(DORLEZO_SAVE_USERNAME_OPTION, false);
        }

        public static bool setDorlezoUsername(Context context, string username)
        {
            return GetAppSharedPreferences(context).Edit().PutString(DORLEZO_USERNAME, username).Commit();
        }

        public static string getDorlezoUsername(Context context)
        {
            return GetAppSharedPreferences(context).GetString(DORLEZO_USERNAME, "");
        }

        public static bool setDorlezoEncryptedPassword(Context context, string encrypted)
        {
            return GetAppSharedPreferences(context).Edit().PutString(DORLEZO_ENCYPTED_PASSWORD, encrypted).Commit();
        }

        public static string getDorlezoEncryptedPassword(Context context)
        {
            return GetAppSharedPreferences(context).GetString(DORLEZO_ENCYPTED_PASSWORD, "");
        }

        public static bool setDorlezoUseFingerprint(Context context, bool useFingerprint)
        {
            return GetAppSharedPreferences(context).Edit().PutBoolean(DORLEZO_USE_FINGERPRINT, useFingerprint).Commit();
        }

        public static bool getDorlezoUseFingerprint(Context context)
        {
            return GetAppSharedPreferences(context).GetBoolean(DORLEZO_USE_FINGERPRINT, false);
        }

        /// <summary>
        /// getTransactionId returns an empty string when no id has been saved.
        /// </summary>
        public static void setTransactionId(Context context, string transactionId)
        {
            GetAppSharedPreferences(context).Edit().PutString(ADD_CREDIT_CARD_TRANSACTION_ID, transactionId).Commit();
        }

        public static string getTransactionId(Context context)
        {
            return GetAppSharedPreferences(context).GetString(ADD_CREDIT_CARD_TRANSACTION_ID, "");
        }
    }
}
