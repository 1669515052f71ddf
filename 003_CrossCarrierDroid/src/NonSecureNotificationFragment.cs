/*
 * Shows the unauthenticated notifications screen as a searchable, pull-to-refresh list split into
 * three sections: managed-preference alerts, health information and benefits messages.
 * OnCreateView wires the views and calls GetData, which starts one or both service fetches
 * depending on two configuration flags and then hands off to PopulateNotificationList.
 * PopulateNotificationList waits for whichever fetch tasks exist and rebuilds the adapter. Each
 * fetch appends its wrapped items, or a placeholder per section for an empty or failed result, to
 * two shared lists. fullAlertList keeps everything, while fullAlertsFilteredList is what the
 * search narrows and the list displays.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using CrossCarrier;
using Android.Support.V7.App;
using CrossCarrier.Services;
using System.Threading.Tasks;
using CrossCarrier.Model;
using CrossCarrier.Enums;
using Newtonsoft.Json;
using System.Threading;
using Android.Text;
using CrossCarrier.Model.Configuration;
using Android.Support.V4.Widget;
using Com.Adobe.Mobile;
using Java.Lang;
using System.Linq;
using Android.Content;

namespace CrossCarrier.Droid
{
    public class NonSecureNotificationFragment : Fragment
    {
        View fragmentView;
        public RecyclerView notificationListRecyclerView;
        public EditText searchEditText;
        public AlertDialog loadingDialog;
        SwipeRefreshLayout swipeLayout;
        public NonSecureSectionedRecyclerAdapter notificationRecyclerViewAdapter;

        /// <summary>
        /// Every loaded entry, placeholders included; the search filter copies from it and a
        /// refresh clears it.
        /// </summary>
        List<NotificationListItemValue> fullAlertList;
        /// <summary>
        /// The entries currently shown. Fetches fill it in step with fullAlertList but with
        /// separate wrapper objects around the same items, and filter rebuilds it from
        /// fullAlertList.
        /// </summary>
        List<NotificationListItemValue> fullAlertsFilteredList;
        /// <summary>
        /// Maps each section title to its entries; it is rebuilt from fullAlertsFilteredList on
        /// every repopulation and handed to the adapter.
        /// </summary>
        Dictionary<string, List<NotificationListItemValue>> notificationListDictionary;

        IHealthInformationService healthInfoService;
        IManagedPreferenceService epmpService;

        List<LeadPromotionExtendedType> healthInfoList;
        List<LeadPromotionExtendedType> filterHealthInfo;
        List<LeadPromotionExtendedType> oonList;
        List<LeadPromotionExtendedType> filterOonList;
        List<PreferenceManagementAlertItem> epmpList;
        List<PreferenceManagementAlertItem> filterepmpList;

        /// <summary>
        /// Per-section totals of real items from the last fetch, passed to the adapter. Search
        /// filtering does not change them; epmpCount also drops by one for each snoozed alert.
        /// </summary>
        int healthInfoCount = 0;
        int epmpCount = 0;
        int oonCount = 0;

        /// <summary>
        /// Fetches awaited by PopulateNotificationList; a null task means that source was not
        /// started and is skipped.
        /// </summary>
        Task epmpTask;
        Task nbaTask;

        /// <summary>
        /// Replaced by each service call, so it refers only to the latest request's source; a
        /// request already running keeps the token it was given.
        /// </summary>
        private CancellationTokenSource CTS;

        /// <summary>
        /// Creates the collections once per fragment instance, so the fetch, filter and click
        /// handlers can append to them without null checks.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            fullAlertList = new List<NotificationListItemValue>();
            fullAlertsFilteredList = new List<NotificationListItemValue>();
            notificationListDictionary = new Dictionary<string, List<NotificationListItemValue>>();

            epmpList = new List<PreferenceManagementAlertItem>();
            healthInfoList = new List<LeadPromotionExtendedType>();
            oonList = new List<LeadPromotionExtendedType>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            fragmentView = inflater.Inflate(Resource.Layout.fragment_notifications, container, false);
            notificationListRecyclerView = (RecyclerView)fragmentView.FindViewById(Resource.Id.notificationListRecyclerView);
            searchEditText = (EditText)fragmentView.FindViewById(Resource.Id.inputSearchNotifications);
            swipeLayout = fragmentView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeContainerLayout);
            swipeLayout.SetColorSchemeColors(Resource.Color.uhcorange, Resource.Color.uhclightblue);
            swipeLayout.Refresh += SwipeLayout_Refresh;

            // Only the shared base activity exposes the toolbar setter; any other host leaves the
            // title unchanged.
            if (Activity is BaseActivityActionBarActivity activity)
            {
                activity.SetToolbarTitleAndContentDescription(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_Title"));
            }

            searchEditText.TextChanged += InputSearchOnTextChanged;

            healthInfoService = CrossCarrier.App.Resolve<IHealthInformationService>();
            epmpService = CrossCarrier.App.Resolve<IManagedPreferenceService>();

            // Not awaited, so the view is returned at once while the loading dialog covers the
            // fetch.
            GetData();

            // Reports the managed-preference page view when IsCandSUser is false and the feature
            // is enabled, whether or not notifications are on.
            if (!CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() && CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                Analytics.TrackState("dordedex:health4me:messages:epmp", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:messages:epmp"));
            }

            return fragmentView;
        }

        /// <summary>
        /// Shows the loading dialog and starts the fetches without awaiting them, so both can be in
        /// flight together. With notifications and managed preferences both on, both tasks start;
        /// with only one on, only its task starts; with both off, none starts and the list is built
        /// empty. The tasks are kept in fields so that PopulateNotificationList does all the
        /// awaiting.
        /// </summary>
        public async Task GetData()
        {
            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Loading");

            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() && CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                epmpTask = GetEPMPData();
                nbaTask = GetNBAData();
            }
            else if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() && !CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                nbaTask = GetNBAData();
            }
            else if (!CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsNotificationsOn() && CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn())
            {
                epmpTask = GetEPMPData();
            }

            // Not awaited; GetData returns as soon as this call reaches its first pending await.
            PopulateNotificationList();
        }

        /// <summary>
        /// Fetches managed-preference alerts and appends one EPMP entry per alert to both lists. A
        /// successful empty reply adds a single NoUnread placeholder, and a failed reply or missing
        /// data adds an APIError placeholder, so after a fetch the section has at least one row.
        /// epmpCount counts only real alerts.
        /// </summary>
        public async Task GetEPMPData()
        {
            // The previous source is dropped without being cancelled.
            CTS = null;
            CTS = new CancellationTokenSource();

            var get_epmp = await epmpService.GetAlerts(CTS.Token);

            if (get_epmp?.Data != null && get_epmp.Status == ServiceResponseStatus.Ok)
            {
                epmpList = get_epmp.Data.items;
                filterepmpList = new List<PreferenceManagementAlertItem>();

                if (epmpList?.Count > 0)
                {
                    for (int i = 0; i < epmpList.Count; i++)
                    {
                        // Two wrappers per alert: the click handler later removes the alert from
                        // fullAlertList by its wrapped item and from fullAlertsFilteredList by
                        // wrapper reference.
                        fullAlertList.Add(new NotificationListItemValue(epmpList[i], SectionType.EPMP));
                        fullAlertsFilteredList.Add(new NotificationListItemValue(epmpList[i], SectionType.EPMP));
                    }
                    epmpCount = epmpList.Count;
                }
                else
                {
                    NotificationListItemValue notification = new NotificationListItemValue();
                    notification.SectionType = SectionType.EPMP;
                    notification.ErrorType = ErrorType.NoUnread;
                    fullAlertList.Add(notification);
                    fullAlertsFilteredList.Add(notification);
                    epmpCount = 0;
                }
            }
            else
            {
                NotificationListItemValue notification = new NotificationListItemValue();
                notification.SectionType = SectionType.EPMP;
                notification.ErrorType = ErrorType.APIError;
                fullAlertList.Add(notification);
                fullAlertsFilteredList.Add(notification);
                epmpCount = 0;
            }
        }

        /// <summary>
        /// Fetches health information and sorts each entry by its lowercased nbaHoverBullet1 tag:
        /// nba, hen and msk go to the health-information (NBA) section, ehub goes to the benefits
        /// (OON) section, and any other tag is dropped. For example, tags HEN, ehub and promo give
        /// one NBA item, one OON item and nothing for promo. Each section then gets its items or a
        /// NoUnread placeholder, and a failed call gives both sections an APIError placeholder.
        /// </summary>
        public async Task GetNBAData()
        {
            CTS = null;
            CTS = new CancellationTokenSource();

            var get_nba = await healthInfoService.GetHealthInformation(CTS.Token);

            if (get_nba?.Data != null && get_nba != null && get_nba.Status == ServiceResponseStatus.Ok)
            {
                // Fresh lists for each fetch, so a refresh does not carry over entries from the
                // previous load.
                healthInfoList = new List<LeadPromotionExtendedType>();
                filterHealthInfo = new List<LeadPromotionExtendedType>();
                oonList = new List<LeadPromotionExtendedType>();
                filterOonList = new List<LeadPromotionExtendedType>();

                if (get_nba.Data.Count() > 0)
                {
                    foreach (var item in get_nba.Data)
                    {
                        foreach (var nba in item.LeadPromotionExtendedType)
                        {
                            if (nba.nbaHoverBullet1.ToLower() == "nba" || nba.nbaHoverBullet1.ToLower() == "hen" || nba.nbaHoverBullet1.ToLower() == "msk")
                            {
                                healthInfoList.Add(nba);
                            }
                            else if (nba.nbaHoverBullet1.ToLower() == "ehub")
                            {
                                oonList.Add(nba);
                            }
                        }
                    }
                }

                // The count covers only real items, so a section holding only its placeholder
                // reports zero.
                if (healthInfoList?.Count > 0)
                {
                    for (int i = 0; i < healthInfoList.Count; i++)
                    {
                        fullAlertList.Add(new NotificationListItemValue(healthInfoList[i], SectionType.NBA));
                        fullAlertsFilteredList.Add(new NotificationListItemValue(healthInfoList[i], SectionType.NBA));
                    }
                    healthInfoCount = healthInfoList.Count;
                }
                else
                {
                    NotificationListItemValue notification = new NotificationListItemValue();
                    notification.SectionType = SectionType.NBA;
                    notification.ErrorType = ErrorType.NoUnread;
                    fullAlertList.Add(notification);
                    fullAlertsFilteredList.Add(notification);
                    healthInfoCount = 0;
                }

                if (oonList?.Count > 0)
                {
                    for (int i = 0; i < oonList.Count; i++)
                    {
                        fullAlertList.Add(new NotificationListItemValue(oonList[i], SectionType.OON));
                        fullAlertsFilteredList.Add(new NotificationListItemValue(oonList[i], SectionType.OON));
                    }
                    oonCount = oonList.Count;
                }
                else
                {
                    NotificationListItemValue notification = new NotificationListItemValue();
                    notification.SectionType = SectionType.OON;
                    notification.ErrorType = ErrorType.NoUnread;
                    fullAlertList.Add(notification);
                    fullAlertsFilteredList.Add(notification);
                    oonCount = 0;
                }
            }
            else
            {
                NotificationListItemValue notification = new NotificationListItemValue();
                notification.SectionType = SectionType.NBA;
                notification.ErrorType = ErrorType.APIError;
                fullAlertList.Add(notification);
                fullAlertsFilteredList.Add(notification);
                healthInfoCount = 0;

                NotificationListItemValue notification1 = new NotificationListItemValue();
                notification1.SectionType = SectionType.OON;
                notification1.ErrorType = ErrorType.APIError;
                fullAlertList.Add(notification1);
                fullAlertsFilteredList.Add(notification1);
                oonCount = 0;
            }
        }

        /// <summary>
        /// Waits for any fetch still running, closes the loading dialog and rebuilds the whole
        /// list. The visible entries are grouped into sections, and a new adapter replaces the old
        /// one with the click handler and section totals attached. It also runs after every search
        /// change and after a snooze; once the stored tasks have finished, their awaits return at
        /// once. Being async void, it cannot be awaited by callers.
        /// </summary>
        public async void PopulateNotificationList()
        {
            if (epmpTask != null)
            {
                await epmpTask;
            }
            if (nbaTask != null)
            {
                await nbaTask;
            }
            if (loadingDialog != null)
            {
                loadingDialog.Dismiss();
            }

            // Built from the filtered list, so search results and snooze removals show here, while
            // the section totals come from the count fields.
            notificationListDictionary = GetSortedDictionary(fullAlertsFilteredList);

            notificationListRecyclerView.Visibility = ViewStates.Visible;

            notificationRecyclerViewAdapter = null;
            notificationRecyclerViewAdapter = new NonSecureSectionedRecyclerAdapter(Activity, notificationListDictionary);

            notificationListRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            notificationListRecyclerView.SetAdapter(notificationRecyclerViewAdapter);

            // The handler is attached to each new adapter; the previous adapter is simply
            // replaced.
            notificationRecyclerViewAdapter.NonHeaderCellClick += notificationRecyclerViewAdapter_NonHeaderCellClick;
            notificationRecyclerViewAdapter.HealthInfoCount = healthInfoCount;
            notificationRecyclerViewAdapter.EpmpCount = epmpCount;
            notificationRecyclerViewAdapter.OONCount = oonCount;

            notificationRecyclerViewAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Rebuilds fullAlertsFilteredList from fullAlertList using a lowercase Contains test:
        /// alerts match on name, and health and benefits items match on nbaEventDesc. An empty
        /// string restores every entry, placeholders included. Any other text drops the
        /// placeholders, because their notificationItem is null. For example, typing Flu keeps an
        /// NBA item described as Get your flu shot, and a section with no match is then left out of
        /// the list by GetSortedDictionary.
        /// </summary>
        public void filter(string charText)
        {
            charText = charText?.ToLower();

            fullAlertsFilteredList?.Clear();

            switch (charText)
            {
                case "":
                    {
                        fullAlertsFilteredList?.AddRange(fullAlertList);
                        break;
                    }
                default:
                    {
                        for (int i = 0; i < fullAlertList?.Count; i++)
                        {
                            if (fullAlertList[i]?.SectionType == SectionType.EPMP)
                            {
                                if (fullAlertList[i]?.notificationItem != null && (fullAlertList[i].notificationItem as PreferenceManagementAlertItem).name.ToLower().Contains(charText))
                                {
                                    fullAlertsFilteredList?.Add(fullAlertList[i]);
                                }
                            }
                            else if (fullAlertList[i]?.SectionType == SectionType.NBA || fullAlertList[i]?.SectionType == SectionType.OON)
                            {
                                if (fullAlertList[i]?.notificationItem != null && (fullAlertList[i].notificationItem as LeadPromotionExtendedType).nbaEventDesc.ToLower().Contains(charText))
                                {
                                    fullAlertsFilteredList?.Add(fullAlertList[i]);
                                }
                            }
                        }
                        break;
                    }
            }
            PopulateNotificationList();
        }

        /// <summary>
        /// Buckets entries by section and adds a section only when its bucket has entries, keyed by
        /// its localized title, in the order alerts, health information, benefits. Entries keep
        /// their input order, a null list gives an empty dictionary, and any other section type is
        /// ignored.
        /// </summary>
        public Dictionary<string, List<NotificationListItemValue>> GetSortedDictionary(List<NotificationListItemValue> fullList)
        {
            Dictionary<string, List<NotificationListItemValue>> SectionedDictionary = new Dictionary<string, List<NotificationListItemValue>>();

            List<NotificationListItemValue> epmpNotifications = new List<NotificationListItemValue>();
            List<NotificationListItemValue> healthInfoNotifications = new List<NotificationListItemValue>();
            List<NotificationListItemValue> oonNotifications = new List<NotificationListItemValue>();

            if (fullList != null)
            {
                foreach (var item in fullList)
                {
                    if (item.SectionType == SectionType.EPMP)
                    {
                        epmpNotifications.Add(item);
                    }
                    else if (item.SectionType == SectionType.NBA)
                    {
                        healthInfoNotifications.Add(item);
                    }
                    else if (item.SectionType == SectionType.OON)
                    {
                        oonNotifications.Add(item);
                    }
                }
            }

            if (epmpNotifications.Count > 0)
            {
                AddListToDictionary(SectionedDictionary, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_ViewEPMPSectionTitle"), epmpNotifications);
            }
            if (healthInfoNotifications.Count > 0)
            {
                AddListToDictionary(SectionedDictionary, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_ViewHealthInformationSectionTitle"), healthInfoNotifications);
            }
            if (oonNotifications.Count > 0)
            {
                AddListToDictionary(SectionedDictionary, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Notification_ViewImportantBenefitsInformationSectionTitle"), oonNotifications);
            }

            return SectionedDictionary;
        }

        /// <summary>
        /// Skips a key already present, so if two sections localize to the same title only the
        /// first is kept; a null dictionary is ignored.
        /// </summary>
        void AddListToDictionary(Dictionary<string, List<NotificationListItemValue>> dictionary, string key, List<NotificationListItemValue> list)
        {
            if (dictionary != null && !dictionary.ContainsKey(key))
            {
                dictionary.Add(key, list);
            }
        }

        /// <summary>
        /// Sends the alert's type value as the only entry in the snooze id list; the returned
        /// status is read but not acted on.
        /// </summary>
        async Task SnoozeEPMPAlert(NotificationListItemValue e)
        {
            List<string> alertIdsToSnooze = new List<string>();
            alertIdsToSnooze.Add((e.notificationItem as PreferenceManagementAlertItem).type);
            CTS = null;
            CTS = new CancellationTokenSource();

            var status = (await epmpService.SnoozeAlerts(CTS.Token, alertIdsToSnooze)).Status;
        }

        /// <summary>
        /// Re-filters on every text change once the lists exist, which rebuilds the whole adapter
        /// each time.
        /// </summary>
        void InputSearchOnTextChanged(object sender, TextChangedEventArgs args)
        {
            if (fullAlertsFilteredList != null && fullAlertList != null && searchEditText?.Text != null)
            {
                filter(searchEditText?.Text);
            }
        }

        /// <summary>
        /// Ignores placeholder rows, which carry NoUnread or APIError. For health and benefits
        /// items it records an analytics event chosen by the item's tag and tells the detail screen
        /// the section. For an alert it first awaits the snooze behind its own dialog, then removes
        /// the alert from both lists and repopulates. When the last alert goes (epmpCount 1 becomes
        /// 0), a NoUnread placeholder takes its place. In every case the item is then serialized
        /// and the detail activity is started.
        /// </summary>
        async void notificationRecyclerViewAdapter_NonHeaderCellClick(object sender, NotificationListItemValue e)
        {
            var item = e;

            if (item.ErrorType == ErrorType.None)
            {
                var intent = new Intent(Activity, typeof(NonSecureNotificationDetailActivity));

                if (item.SectionType == SectionType.NBA)
                {
                    if ((item.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (item.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
                    {
                        Analytics.TrackState("message selected", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:healthEnote:message selected", "dordedex:health4me:inbox:notifications"));
                    }
                    else if ((item.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "nba")
                    {
                        Analytics.TrackState("message selected", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:information4you:message selected", "dordedex:health4me:inbox:notifications"));
                    }

                    intent.PutExtra("sectionType", (int)SectionType.NBA);
                }
                else if (item.SectionType == SectionType.OON)
                {
                    if ((item.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
                    {
                        Analytics.TrackState("dordedex:health4me:inbox:notifications:oon:message selected", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:oon:message selected", "dordedex:health4me:inbox:notifications"));
                    }

                    intent.PutExtra("sectionType", (int)SectionType.OON);
                }
                else if (item.SectionType == SectionType.EPMP)
                {
                    intent.PutExtra("sectionType", (int)SectionType.EPMP);

                    var snoozeAlertDialog = AlertUtils.DisplayLoadingDialog(Activity, "Snoozing Alert");

                    await SnoozeEPMPAlert(e);
                    snoozeAlertDialog.Dismiss();

                    // fullAlertList may hold a different wrapper for this alert than the tapped
                    // one, so it is matched by wrapped item; the tapped wrapper comes from the
                    // visible list, so removing it by reference is enough there.
                    fullAlertList.RemoveAll(a => a.notificationItem == e.notificationItem);
                    fullAlertsFilteredList.Remove(e);
                    if (epmpCount == 1)
                    {
                        NotificationListItemValue snoozedEPMPAlert = new NotificationListItemValue();
                        snoozedEPMPAlert.SectionType = SectionType.EPMP;
                        snoozedEPMPAlert.ErrorType = ErrorType.NoUnread;
                        fullAlertList.Add(snoozedEPMPAlert);
                        fullAlertsFilteredList.Add(snoozedEPMPAlert);
                    }

                    epmpCount--;
                    PopulateNotificationList();
                }

                // The detail screen receives the whole wrapper as JSON: error type, section and
                // wrapped item.
                var itemJSON = JsonConvert.SerializeObject(item);
                intent.PutExtra("notificationListItemJson", itemJSON);
                Activity.StartActivity(intent);

            }
        }

        /// <summary>
        /// Stops the swipe spinner at once, because the loading dialog shows progress instead, then
        /// empties all three collections and reloads. Each fetch reassigns the counts of the
        /// sources it loads.
        /// </summary>
        void SwipeLayout_Refresh(object sender, System.EventArgs e)
        {
            swipeLayout.Refreshing = false;
            fullAlertList.Clear();
            fullAlertsFilteredList.Clear();
            notificationListDictionary.Clear();
            GetData();
        }
    }
}
