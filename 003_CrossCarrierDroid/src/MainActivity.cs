using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Support.V4.App;
using Android.Util;
using CrossCarrier;
using Firebase.Iid;
using CrossCarrier.Droid;
using System.Threading;
using CrossCarrier.Localizations;
using Android.Runtime;

using Android.Support.V4.Content;
using System.Timers;
using Android.Support.V7.Widget;
using System.Linq;
using Com.Synevan.Securemessaging.Component.Client;
using Com.Synevan.Securemessaging.Component.Session;
using Com.Synevan.Securemessaging.Exceptions;
using Com.Synevan.Securemessaging.UI.Activity;
using Com.Synevan.Securemessaging.UI.Fragment;
using Com.Synevan.Securemessaging.UI.Utilities;
using Com.Synevan.Securemessaging.UI.Views;
using Java.IO;
using Newtonsoft.Json;
using CardView = Android.Support.V7.Widget.CardView;
using CrossCarrier.DataHolder;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;

namespace CrossCarrier.Droid {
    [Activity(LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : BaseActivityActionBarActivity, ISecureMessagingActivity, IAppMailboxClientObserver, ISecureNotificationActivity {
        private System.Timers.Timer syncTimer;
        private Java.Lang.Runnable _runnable;
        private Handler _msgHandler = new Handler();
        private BottomTabsContainerFragment TabContainer { get; set; }
        public AppMailboxClient Client { get; set; }
        public int finalCount;
        private int secureMessagingCount = 0;

        private IManagedPreferenceService epmpService;
        CancellationTokenSource CTS;
        AdobeSecureMessagingTaggingBroadcastReceiver adobeSecureMessagingTaggingReceiver;

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_Home"));
            TabContainer = new BottomTabsContainerFragment();
            ReplaceFragment(TabContainer);
            epmpService = App.Resolve<IManagedPreferenceService>();

            Client = CreateClient();
            Microsoft.AppCenter.AppCenter.Start("<app-center-secret>", typeof(Microsoft.AppCenter.Analytics.Analytics) , typeof(Microsoft.AppCenter.Crashes.Crashes));

            adobeSecureMessagingTaggingReceiver = new AdobeSecureMessagingTaggingBroadcastReceiver();
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(adobeSecureMessagingTaggingReceiver, new IntentFilter("adobeAnalyticsSecureMessagingBroadcast"));
        }

        public void SetSelectedTab(int selectedIndex) {
            this.TabContainer.SetSelectedState(selectedIndex);
        }

        protected override void OnResume() {
            base.OnResume();

            if (this.CheckIfTokenExpired() < 30) {

                if (Configuration.SharedConfiguration.IsSecureMessagingOn() && Configuration.SharedConfiguration.IsNotCandSAndDorlezoUser()) {
                    //secure messaging is on and not C&S and not dorlezo
                    if (this.Client != null && this.Client.Mailbox != null) {
                        AppFolder folder = this.Client.Mailbox.GetFolderByType(AppFolder.FolderType.FolderTypeInbox);
                        secureMessagingCount = folder.UnreadMessages.Count;
                        if (!DataHolder.DataHolder.Instance.iPreferencemanagemetSelected) {
                            _runnable = new Java.Lang.Runnable(SetMessageTabUnreadCount);
                            _msgHandler.Post(_runnable);
                        }
                        this.Client.AddObserver(this);
                        SetUpSyncTimer(this.Client);
                    }
                }
                else if (!Configuration.SharedConfiguration.IsSecureMessagingOn()) {
                    if (Configuration.SharedConfiguration.IsNotificationsOn() || Configuration.SharedConfiguration.IsManagedPreferenceEnabledOn()) {
                        _runnable = new Java.Lang.Runnable(SetMessageTabUnreadCount);
                        _msgHandler.Post(_runnable);
                        SetUpSyncTimer(null);
                    }
                }

                HandleFromNotification(this.Intent);
            }
        }

        protected override void OnPause() {
            base.OnPause();
            if (this.Client != null) {
                this.Client.RemoveObserver(this);
                syncTimer.Stop();
                syncTimer.Close();
            }
        }

        public int CheckIfTokenExpired() {
            int countTime = 0;

            var preferences = Android.App.Application.Context.GetSharedPreferences("unknown_data", FileCreationMode.Private);
            if (preferences.GetString("expires_in", null) != null) {
                countTime = DateUtilities.MinutesBetween(preferences.GetString("expires_in", null));
            }
            return countTime;
        }
        protected override void OnDestroy() {
            try {
                LocalBroadcastManager.GetInstance(this).UnregisterReceiver(adobeSecureMessagingTaggingReceiver);
            } catch (Exception) {
            }
            base.OnDestroy();
        }

        public override bool OnCreateOptionsMenu(IMenu menu) {
            this.MenuInflater.Inflate(Resource.Menu.main_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {
            switch (item.ItemId) {
                case Resource.Id.menu_settings:
                    var settingsIntent = new Intent(this, typeof(SettingsActivity));
                    this.StartActivity(settingsIntent);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnNewIntent(Intent intent) {
            base.OnNewIntent(intent);
            HandleFromNotification(intent);
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment) {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, fragment);
            transaction.Commit();
        }

        public void SmReplaceFragment(Android.Support.V4.App.Fragment fragment, string name) {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, fragment);
            transaction.Commit();
        }

        public void ReplaceFragmentWithBackStack(Android.Support.V4.App.Fragment fragment) {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, fragment);
            transaction.AddToBackStack("secureChat");
            transaction.Commit();
        }

        public override void OnBackPressed() {
            //send user to home screen if they hit BACK
            Intent intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        private void HandleFromNotification(Intent intent) {
            bool showMessageFolder = false;
            if (intent.Extras != null) {
                showMessageFolder = intent.Extras.GetBoolean("fromNotificationIntent", false);
            }
            if (showMessageFolder && Configuration.SharedConfiguration.IsSecureMessagingOn() && this.TabContainer != null) {
                this.TabContainer.mTabLayout.GetTabAt(2).Select();
            }
        }

        public AppMailboxClient CreateClient() {

            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsSecureMessagingOn()) {
                H4mAuthenticationProvider authenticationProvider = new H4mAuthenticationProvider();
                AppMailboxClient client = new AppMailboxClient(authenticationProvider.Config.SenderMailbox, (ISessionConfiguration)authenticationProvider.Config);
                client.AuthenticatorProvider = authenticationProvider;
                client.AddObserver(this);
                MailboxClientHolder holder = MailboxClientHolder.Instance;
                holder.SaveClient(client);
                holder.CurrentClientId = client.ClientId;
                new SyncMailboxTask(client).Execute(System.Array.Empty<Java.Lang.Object>());
                this.SetUpSyncTimer(client);
                return client;
            }
            return null;
        }

        public void SetUpSyncTimer(AppMailboxClient client = null) {
            if (syncTimer != null) {
                syncTimer.Stop();
                syncTimer.Close();
            }
            syncTimer = new System.Timers.Timer();
            syncTimer.Interval = 120000; // time in milliseconds
            syncTimer.Elapsed += (sender, e) => this.SyncTimer_Elapsed(sender, e, client);
            syncTimer.Start();
        }

        private void SyncTimer_Elapsed(object sender, ElapsedEventArgs e, AppMailboxClient client) {
            if (client != null) {
                new SyncMailboxTask(client).Execute(System.Array.Empty<Java.Lang.Object>());
            }
        }

        public void SyncCompleted(AppMailboxClient mailbox) {
            if (Configuration.SharedConfiguration.IsSecureMessagingOn()) {
                AppFolder folder = mailbox.Mailbox.GetFolderByType(AppFolder.FolderType.FolderTypeInbox);
                secureMessagingCount = folder.UnreadMessages.Count;
            }
        }

        public void SyncFailed(string error) { }

        public async void SetMessageTabUnreadCount() {

            int epmpAlertCount = 0;
            CTS = null;
            CTS = new CancellationTokenSource();
            ServiceResponse<PreferenceManagementCountResponse> response = await epmpService.GetCounts(CTS.Token);
           
            response.OnSuccess((data) => {
                if ((response != null) && (response.Status == ServiceResponseStatus.Ok)) {
                       epmpAlertCount = int.Parse(response?.Data?.items[0]?.count);
                }
                else {
                        epmpAlertCount = 0;
                }
                finalCount = secureMessagingCount + epmpAlertCount;

                    //SecureMessaging features turned off in build.
                    if (TabContainer.mTabLayout == null) { return; }
               
                    SetCountOnMessageTabView(finalCount);
                    DataHolder.DataHolder.Instance.iPreferencemanagemetSelected = true;
            })
            .OnInvalidSession(() => {
                MainApp.Me.HandleSessionExpired(this);
            })
            .OnError((ex) => {
                });
        }

        public void SetCountOnMessageTabView(int count) {
            try {
                MessagesTabLayout layout = (MessagesTabLayout)TabContainer.mTabLayout.GetTabAt(2).CustomView;
                TextView tv = (TextView)layout.FindViewById(Resource.Id.messagesUnreadCountTextView);
                if (count == 0) {
                    tv.Visibility = ViewStates.Gone;
                } else {
                    tv.Visibility = ViewStates.Visible;
                    tv.Text = finalCount.ToString();
                    MessagesTabLayout.MessageCount = finalCount;
                    layout.Invalidate();
                }
            } catch (Exception) {
                //HARDEN AGAINST MISSING COUNTS
            }
        }

        public void SetTitle(string title) {
            SetToolbarTitleAndContentDescription(title);
        }

        public int GetNumberOfTabs() {
            return TabContainer.PAGE_COUNT;
        }

    }

    public class SyncMailboxTask : AsyncTask {
        private AppMailboxClient client;

        public SyncMailboxTask(AppMailboxClient client) {
            this.client = client;
        }

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params) {
            if (client != null) {
                try {
                    client.Sync();
                } catch (Java.Lang.Exception e) {
                    e.PrintStackTrace();
                }
            }
            return null;
        }
    }
}
