/*
 * Builds the contact-us screen as an Android support fragment. On resume it may first look up a
 * pending scheduled call for the saved phone number. It then loads the contact-us configuration
 * list, either from a shared in-memory cache or from the service, and turns each entry into a
 * button, a support-number row or a stored value. SortedData orders the entries and
 * PopulateConfigurationViews dispatches them by name; the click handlers they wire read fields
 * those loaders filled, such as the call hours and the vision and dental text. Network calls share
 * one CancellationTokenSource field that OnStop and OnDestroy cancel, and each continuation checks
 * it before touching views. The uiHasAlreadyLoaded flag keeps the configuration from being added
 * twice to the same inflated view, and a broadcast receiver registered between OnResume and OnStop
 * stops the chat button's pulsing when the chat web view closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.DataHolder;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Model.SSO;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using static CrossCarrier.WebViewConstants;
using XamSvg;

using Android.Graphics;


using SupportSearchView = Android.Support.V7.Widget.SearchView;

using AlertDialog = Android.Support.V7.App.AlertDialog;

using Android.Support.V7.Widget;
using Android.Graphics.Drawables;
using Android.Hardware.Camera2;
using Android.Hardware.Camera2.Params;
using Android.Support.V4.Content;
using CrossCarrier.Droid.ContactUs;
using CrossCarrier.Constants;
using Android.Animation;


namespace CrossCarrier.Droid
{
    /// <summary>
    /// The chat handlers cast Activity to MainActivity, so those paths need that host; the toolbar
    /// title is only set when the host is a BaseActivityActionBarActivity.
    /// </summary>
    public class ContactFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Request code passed to RequestPermissions and matched in OnRequestPermissionsResult, so
        /// only the storage request leads to the PDF download.
        /// </summary>
        const int REQUEST_WRITE_EXTERNALSTORAGE = 1;

        /// <summary>
        /// Captured from Context in OnCreateView; the loaders and click handlers use it to build
        /// views and start activities.
        /// </summary>
        private Context context;

        /// <summary>
        /// The one tracked alert. ShowAlert, UrgentCall_ButtonClick, AttIntlCodeBtnLL_Click and the
        /// chat handler store their dialog here so DismissAlert and OnDestroy can close it, and
        /// each new alert replaces the reference to the previous one.
        /// </summary>
        private Android.App.AlertDialog dialog;

        private TextView contactusTitleTextView;

        private TextView contactUsDescription;

        /// <summary>
        /// Shown while LoadContactUsConfiguration runs and hidden when it resumes, whether it used
        /// the cache, succeeded, failed or was cancelled.
        /// </summary>
        private ProgressBar contactUsProgressIndicator;
        /// <summary>
        /// Receives the action buttons the Load methods append; it is hidden together with the
        /// title and description when no configuration can be shown.
        /// </summary>
        private LinearLayout buttonLinearLayout;
        /// <summary>
        /// Receives the support-number rows and the feedback link.
        /// </summary>
        private LinearLayout supportNumbersLinearLayout;

        /// <summary>
        /// The row is visible only while scheduledCallTextView has text; several methods recompute
        /// its visibility from that text rather than from hasScheduledCall.
        /// </summary>
        private LinearLayout scheduledCallDisplayLayout;
        private ImageButton scheduledCallCancelButton;
        private TextView scheduledCallTextView;

        /// <summary>
        /// Its text is set once in OnCreateView from the localized loading-error string.
        /// </summary>
        private TextView contactUsLoadingErrorTextView;

        /// <summary>
        /// Shown when the configuration request fails or returns no entries, together with the
        /// fallback application-support number from ContactUsConstants.
        /// </summary>
        private LinearLayout errorLayout;
        private TextView applicationSupportErrorTextView;

        /// <summary>
        /// LoadEasyConnect fills it with the available-hours string for users where IsCandSUser is
        /// true, and PopulateHeaderText makes it bold.
        /// </summary>
        private TextView contactUsTimeAvailability;

        /// <summary>
        /// Topics handed to the chat activity; it starts empty and is replaced only when a
        /// CLICKTOCHAT entry carries at least one topic.
        /// </summary>
        private List<string> chatTopicsList = new List<string>();
        /// <summary>
        /// Copied from the CLICKTOCHAT entry's chatAvailability; it dims the chat button and
        /// decides between the after-hours alert and the chat activity on tap.
        /// </summary>
        public bool IsChatAvailable { get; set; }

        /// <summary>
        /// Created by LoadClickToChat; the pulse animation and the close-web-view handler both
        /// recolor it, so they rely on that entry having been loaded.
        /// </summary>
        private ImageTextButton secureChatButton;

        /// <summary>
        /// Set by LoadScheduledCall and cleared by a successful cancel; passed to the talk-with-us
        /// and nurse-line activities.
        /// </summary>
        private bool hasScheduledCall;
        /// <summary>
        /// These four are set from the EasyConnect entry and read only when the call or callback
        /// button is tapped, so the last EasyConnect entry processed decides their values.
        /// </summary>
        private string callMeNowStartTime;
        private string callMeNowEndTime;
        private string callMeNowTimeZone;
        private string callMeNowDaysOfOperation;

        /// <summary>
        /// Vision keeps the raw DisplayName, while dental keeps a formatted hours string. Both are
        /// forwarded as extras by the call and callback buttons and stay null if their entries are
        /// absent.
        /// </summary>
        private string visionHours;
        private string dentalHours;

        /// <summary>
        /// Reset by each OnCreateView because the views are new. It is set once the configuration
        /// has been requested, so a later resume only resyncs the scheduled-call row instead of
        /// appending duplicate buttons.
        /// </summary>
        private bool uiHasAlreadyLoaded = false;
        /// <summary>
        /// Progress dialog for cancelling a call, downloading the PDF and signing in to chat;
        /// DismissDialog closes it only while it is showing.
        /// </summary>
        private AlertDialog loadingDialog;
        private IContactUsService _contactUsService;
        private IEasyConnectService _easyConnectService;
        private IATTIntlAccessCodesService _attIntlAccessCodesService;
        private ISSOService _ssoService;
        /// <summary>
        /// Shared by every network call: each call replaces it with a new source, and OnStop and
        /// OnDestroy cancel whichever one is current so that continuations skip their view updates.
        /// </summary>
        private System.Threading.CancellationTokenSource CTS;

        /// <summary>
        /// Entries of the current load, taken from the service response or from the DataHolder
        /// cache.
        /// </summary>
        List<ContactUsConfiguration> configurationObjects;

        //For animation
        ValueAnimator buttonAnimator;
        /// <summary>
        /// A new animator and evaluator are created on each StartButtonAnimation call;
        /// StopButtonAnimation cancels the most recent animator.
        /// </summary>
        ArgbEvaluator argbEvaluator;

        //For ChatWebView
        SecureChatBroadcastReceiver secureChatReceiver;
        /// <summary>
        /// Matches only the actionCloseWebView broadcast.
        /// </summary>
        IntentFilter secureChatFilter;
        /// <summary>
        /// Hours text from the CLICKTOCHAT entry, appended to the after-hours alert and passed to
        /// the chat activity; it stays null when the entry has no topics.
        /// </summary>
        string chatHours;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The services are resolved once per fragment instance, before OnCreateView and
            // OnResume use them.
            _contactUsService = App.Resolve<IContactUsService>();
            _easyConnectService = App.Resolve<IEasyConnectService>();
            _attIntlAccessCodesService = App.Resolve<IATTIntlAccessCodesService>();
            _ssoService = App.Resolve<ISSOService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The layout is inflated without a parent; at the end the container is emptied before
            // this view is returned.
            View view = inflater.Inflate(Resource.Layout.fragment_contact_us, null);

            context = Context;
            // New views start empty, so the configuration has to be populated again on the next
            // resume.
            uiHasAlreadyLoaded = false;

            contactusTitleTextView = (TextView)view.FindViewById(Resource.Id.contactus_title_textview);
            contactUsDescription = (TextView)view.FindViewById(Resource.Id.contact_us_top_desc_tv);

            contactUsProgressIndicator = (ProgressBar)view.FindViewById(Resource.Id.contact_us_progress_indicator);
            buttonLinearLayout = (LinearLayout)view.FindViewById(Resource.Id.contact_us_button_linear_layout);
            supportNumbersLinearLayout = (LinearLayout)view.FindViewById(Resource.Id.contact_us_support_numbers_linear_layout);

            scheduledCallDisplayLayout = (LinearLayout)view.FindViewById(Resource.Id.scheduled_call_display_layout);
            scheduledCallCancelButton = (ImageButton)view.FindViewById(Resource.Id.scheduled_call_cancel_button);
            scheduledCallTextView = (TextView)view.FindViewById(Resource.Id.scheduled_call_date_textview);

            contactUsTimeAvailability = (TextView)view.FindViewById(Resource.Id.contactus_timeavailability_textview);

            contactUsLoadingErrorTextView = (TextView)view.FindViewById(Resource.Id.ContactUs_LoadingErrorText);
            contactUsLoadingErrorTextView.Text = Localization.SharedLocalization.GetString("ContactUs_ErrorLoading");

            errorLayout = (LinearLayout)view.FindViewById(Resource.Id.errorLayout);
            applicationSupportErrorTextView = (TextView)view.FindViewById(Resource.Id.application_support_number_textview);

            // The receiver is created here but only registered in OnResume. On actionCloseWebView
            // it stops the pulse and puts the chat button back to its resting blue, which needs
            // secureChatButton to exist already.
            secureChatReceiver = new SecureChatBroadcastReceiver();
            secureChatFilter = new IntentFilter();
            secureChatFilter.AddAction("actionCloseWebView");
            secureChatReceiver.CloseWebviewEvent += delegate
            {
                StopButtonAnimation();
                secureChatButton.SetButtonBackgroundColor(Color.ParseColor("#005dac"));
            };

            // The toolbar title is set only when the host activity is that base type; other hosts
            // keep their own title.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ContactUs_Title"));
            }

            // The cancel control shows the minus SVG stretched to its bounds, and taps go to
            // CancelScheduledCall_Click.
            SvgBitmapDrawable deleteButton = SvgFactory.GetDrawable(context.Resources, Resource.Raw.minus_button);
            scheduledCallCancelButton.SetScaleType(ImageView.ScaleType.FitXy);
            scheduledCallCancelButton.SetImageDrawable(deleteButton);
            scheduledCallCancelButton.Click += CancelScheduledCall_Click;

            // Removes whatever the container held so that only this fragment's view remains in it.
            container.RemoveAllViews();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Records a screen-state analytics event each time the screen resumes.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:contact us", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:contact us"));

            // Registration is paired with the UnregisterReceiver call in OnStop.
            if (secureChatReceiver != null)
                Activity.RegisterReceiver(secureChatReceiver, secureChatFilter);

            // The variable holds the saved phone number. When one exists, the scheduled-call
            // lookup runs first and itself triggers the configuration load, so the two steps
            // happen in that order.
            String savedMemberId = SharedPreferencesUtil.GetSavedPhoneNumber(Activity);
            if (!String.IsNullOrEmpty(savedMemberId))
            {
                LoadScheduledCall(savedMemberId);
            }
            else
            {
                if (!uiHasAlreadyLoaded)
                {
                    // LoadContactUsConfiguration is async void and returns at its first await, so
                    // the flag is set before the fetch finishes. If that fetch is then cancelled,
                    // the method sets the flag back to false so the next resume retries.
                    LoadContactUsConfiguration();
                    uiHasAlreadyLoaded = true;
                }
                else
                {
                    // Already populated: only resync the scheduled-call row with its text, for
                    // example after a cancel cleared that text.
                    if (String.IsNullOrEmpty(scheduledCallTextView.Text))
                    {
                        scheduledCallDisplayLayout.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        scheduledCallDisplayLayout.Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            try
            {
                // Unregistering a receiver that isn't registered throws; the empty catch absorbs
                // that.
                Activity.UnregisterReceiver(secureChatReceiver);
            }
            catch (System.Exception e) { }

            // Cancelling makes pending continuations skip their view updates once the screen is no
            // longer visible.
            if (CTS != null)
                CTS.Cancel();
        }

        /// <summary>
        /// Looks up the scheduled call for the number and shows it when it is pending or in
        /// progress. It then loads the configuration the first time, or only resyncs the row
        /// afterwards.
        /// </summary>
        private async void LoadScheduledCall(string phoneNumber)
        {
            CTS = new CancellationTokenSource();
            var response = await _easyConnectService.GetScheduledCall(phoneNumber, CTS.Token);

            // After cancellation nothing below runs, including the configuration load.
            // uiHasAlreadyLoaded then keeps whatever value it had, so a first visit that was
            // stopped here retries on the next resume.
            if (!CTS.IsCancellationRequested)
            {
                if (response != null && response.Status == ServiceResponseStatus.Success)
                {
                    // A successful response without data or without a status leaves the row and
                    // hasScheduledCall unchanged.
                    if (response.Data != null && response.Data.CurrentStatus != null)
                    {
                        // The status is lowercased and its spaces removed, so "In Progress"
                        // becomes "inprogress" and "Pending" becomes "pending". Any other status
                        // hides the row.
                        var status = response.Data.CurrentStatus.ToLower().Replace(" ", "");

                        if (status.Equals("inprogress") || status.Equals("pending"))
                        {
                            string scheduledTime = response.Data.GetScheduledTimeString();
                            DisplayScheduledCall(scheduledTime);
                            hasScheduledCall = true;
                        }
                        else
                        {
                            scheduledCallDisplayLayout.Visibility = ViewStates.Gone;
                            hasScheduledCall = false;
                        }
                    }
                }
                else
                {
                    // A null or unsuccessful response is treated as having no scheduled call.
                    scheduledCallDisplayLayout.Visibility = ViewStates.Gone;
                    hasScheduledCall = false;
                }

                if (!uiHasAlreadyLoaded)
                {
                    LoadContactUsConfiguration();
                    uiHasAlreadyLoaded = true;
                }
                else
                {
                    if (String.IsNullOrEmpty(scheduledCallTextView.Text))
                    {
                        scheduledCallDisplayLayout.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        scheduledCallDisplayLayout.Visibility = ViewStates.Visible;
                    }
                }
            }
        }


        private void DisplayScheduledCall(string inTime)
        {
            // Empty input clears the text, which the visibility checks read as no scheduled call;
            // otherwise ContactUsUtilities formats the time for display.
            if (String.IsNullOrEmpty(inTime))
            {
                scheduledCallTextView.Text = "";
                return;
            }

            scheduledCallTextView.Text = ContactUsUtilities.DisplayScheduledDateString(inTime);
        }

        /// <summary>
        /// Cancels the scheduled call for the saved phone number behind a loading dialog. On
        /// success the row is hidden and its text cleared, so later resyncs keep it hidden.
        /// </summary>
        async void CancelScheduledCall_Click(object sender, EventArgs e)
        {
            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_CancellingScheduledCallLoadingMessage"));
            loadingDialog.Show();

            string phoneNumber = SharedPreferencesUtil.GetSavedPhoneNumber(Activity);

            CTS = new CancellationTokenSource();
            var response = await _easyConnectService.CancelScheduledCall(phoneNumber, CTS.Token);
            if (!CTS.IsCancellationRequested)
            {
                if (response != null && response.Status == ServiceResponseStatus.Success)
                {
                    scheduledCallDisplayLayout.Visibility = ViewStates.Gone;
                    scheduledCallTextView.Text = string.Empty;
                    hasScheduledCall = false;

                    // Activity is checked because the fragment may have been detached while the
                    // request was pending.
                    if (Activity != null)
                    {
                        Toast.MakeText(Context, Localization.SharedLocalization.GetString("ContactUs_CancelScheduledCallResult"), ToastLength.Short).Show();
                    }
                }
                else
                {
                    if (Activity != null)
                    {
                        ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("ContactUs_ErrorLoading"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert);
                    }
                }

            }

            // The loading dialog is dismissed on every path, including after cancellation.
            DismissDialog();
        }

        /// <summary>
        /// Uses the DataHolder cache when it has entries. Otherwise it fetches the list for the
        /// current configuration mode, caches it and populates the views, or shows the error layout
        /// with the fallback support number.
        /// </summary>
        private async void LoadContactUsConfiguration()
        {
            contactUsProgressIndicator.Visibility = ViewStates.Visible;

            ConfigurationMode configMode = Configuration.SharedConfiguration.GetConfigurationMode();

            // A null or empty cache triggers a fetch. An empty successful response is cached as
            // well, so the next load fetches again.
            if (DataHolder.DataHolder.Instance.ContactUsConfigurationList == null || DataHolder.DataHolder.Instance.ContactUsConfigurationList.Count == 0)
            {
                CTS = new CancellationTokenSource();
                var contactUsConfigResponse = await _contactUsService.GetContactUsConfiguration(configMode, CTS.Token);
                if (!CTS.IsCancellationRequested)
                {
                    if (contactUsConfigResponse != null && contactUsConfigResponse.Status == ServiceResponseStatus.Success)
                    {
                        errorLayout.Visibility = ViewStates.Gone;
                        configurationObjects = contactUsConfigResponse.Data;
                        // Stored in the shared DataHolder so that later instances of this screen
                        // skip the request.
                        DataHolder.DataHolder.Instance.ContactUsConfigurationList = configurationObjects;
                        if (contactUsConfigResponse.Data == null || contactUsConfigResponse.Data.Count == 0)
                        {
                            errorLayout.Visibility = ViewStates.Visible;
                            HideViews();
                            // The fallback text joins the constant's display name and number with
                            // a colon.
                            applicationSupportErrorTextView.Text = ContactUsConstants.ApplicationSupportNumber.DisplayName + ": " + ContactUsConstants.ApplicationSupportNumber.PhoneNumber;
                        }
                        else
                        {
                            ShowViews();
                            PopulateConfigurationViews();
                        }
                    }
                    else
                    {
                        errorLayout.Visibility = ViewStates.Visible;
                        HideViews();
                        applicationSupportErrorTextView.Text = ContactUsConstants.ApplicationSupportNumber.DisplayName + ": " + ContactUsConstants.ApplicationSupportNumber.PhoneNumber;
                    }
                }
                else
                {
                    // Cancelled before the response was used: clearing the flag lets the next
                    // resume run the load again.
                    uiHasAlreadyLoaded = false;
                }
            }
            else
            {
                // The cache path runs synchronously, so the views are populated before OnResume
                // sets uiHasAlreadyLoaded.
                ShowViews();

                configurationObjects = DataHolder.DataHolder.Instance.ContactUsConfigurationList;
                PopulateConfigurationViews();
            }

            contactUsProgressIndicator.Visibility = ViewStates.Gone;

            // The scheduled-call row is resynced with its text here because LoadScheduledCall may
            // have set that text before this load ran.
            if (String.IsNullOrEmpty(scheduledCallTextView.Text))
            {
                scheduledCallDisplayLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                scheduledCallDisplayLayout.Visibility = ViewStates.Visible;
            }
        }

        private void HideViews()
        {
            buttonLinearLayout.Visibility = ViewStates.Gone;
            contactUsDescription.Visibility = ViewStates.Gone;
            contactusTitleTextView.Visibility = ViewStates.Gone;
        }

        private void ShowViews()
        {
            buttonLinearLayout.Visibility = ViewStates.Visible;
            contactUsDescription.Visibility = ViewStates.Visible;
            contactusTitleTextView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Entries are handled in SortedData order and dispatched by exact, case-sensitive Name;
        /// unknown names are ignored. ApplicationSupport, PharmacySupport and BehavioralSupport all
        /// become support-number rows.
        /// </summary>
        private void PopulateConfigurationViews()
        {
            foreach (var item in SortedData(configurationObjects))
            {
                switch (item.Name)
                {
                    case "DisplayHeader":
                        PopulateHeaderText(item);
                        break;
                    case "EasyConnect":
                        LoadEasyConnect(item);
                        break;
                    case "EasyConnectScheduleCall":
                        LoadEasyConnectScheduleCall(item);
                        break;
                    case "Nurseline":
                        LoadNurseLine(item);
                        break;
                    case "SecureMessages":
                        // Secure-message entries are skipped completely when secure messaging is
                        // off in the shared configuration.
                        if (Configuration.SharedConfiguration.IsSecureMessagingOn())
                        {
                            LoadSecureMessage(item);
                        }
                        break;
                    case "CLICKTOCHAT":
                        LoadClickToChat(item);
                        break;
                    case "ServiceRequest":
                        LoadServiceRequest(item);
                        break;
                    case "ATTAccessCodes":
                        LoadAttRequest(item);
                        break;
                    case "ApplicationSupport":
                        LoadSupportNumber(item);
                        break;
                    case "PharmacySupport":
                        LoadSupportNumber(item);
                        break;
                    case "BehavioralSupport":
                        LoadSupportNumber(item);
                        break;
                    case "Feedback":
                        LoadFeedback(item);
                        break;
                    case "Vision":
                        LoadVision(item);
                        break;
                    // A MEMBERSUPPORT entry only stores the dental hours string; it adds no view.
                    case "MEMBERSUPPORT":
                        LoadDental(item);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs first because SortedData puts DisplayHeader at the front. It sets the description
        /// text that LoadEasyConnect later appends to, so a header processed afterwards would
        /// overwrite those additions.
        /// </summary>
        private void PopulateHeaderText(ContactUsConfiguration config)
        {
            Color headerTitleColor = BrandManager.GetFontColor();
            Color regularTextColor = Color.ParseColor("#4d4d4d");

            contactusTitleTextView.SetTextColor(headerTitleColor);
            contactUsDescription.SetTextColor(regularTextColor);

            contactusTitleTextView.Text = config.HeaderTitle;
            contactUsDescription.Text = config.DisplayName;
            contactUsTimeAvailability.SetTypeface(null, TypefaceStyle.Bold);

        }

        private void LoadSupportNumber(ContactUsConfiguration config)
        {
            // A row is added only when both the name and the number are present.
            if (config.DisplayName != null && config.PhoneNumber != null)
            {
                SupportNumberView supportNumberView = new SupportNumberView(context);
                supportNumberView.SetText(config.DisplayName, config.PhoneNumber);
                supportNumbersLinearLayout.AddView(supportNumberView);
            }
        }


        /// <summary>
        /// Builds the primary call button, and ContactType chooses its action. With easyconnect the
        /// button opens the talk-with-us screen. With direct it dials the number, after a
        /// confirmation dialog for global users. With any other type the button gets no click
        /// handler.
        /// </summary>
        private void LoadEasyConnect(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                ImageTextButton easyConnectButton = new ImageTextButton(context);
                easyConnectButton.AddBottomMarginToButton();
                easyConnectButton.BuildButtonUi(config.DisplayName, Resource.Raw.icon_schedule_call, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), Color.White);

                if (config.ContactType.Equals("easyconnect", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Copied to a local so the lambda captures this entry's number.
                    var tollFreeNumber = config.PhoneNumber;
                    easyConnectButton.Click += (sender, e) => TalkWithUsNowButton_Click(sender, e, tollFreeNumber);
                }
                else if (config.ContactType.Equals("direct", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (Configuration.SharedConfiguration.IsCandSUser())
                    {
                        contactUsDescription.Text += "\n" + Localization.SharedLocalization.GetString("ContactUs_CallNowAvailableLabel");

                        // "From" is appended only when start and end differ: 08:00 to 17:00 gets
                        // it, while equal times do not.
                        if (!config.startTime.Equals(config.endTime, System.StringComparison.OrdinalIgnoreCase))
                        {
                            contactUsDescription.Text += " " + Localization.SharedLocalization.GetString("Common_From");
                        }
                        contactUsTimeAvailability.Text = ContactUsUtilities.GetAvailableHoursString(config);
                    }

                    if (Configuration.SharedConfiguration.IsGlobalUser())
                    {
                        easyConnectButton.Click += (sender, e) => UrgentCall_ButtonClick(sender, e, config.PhoneNumber);
                    }
                    else
                    {
                        easyConnectButton.Click += (sender, e) => DirectCallButton_Click(sender, e, config.PhoneNumber);
                    }
                }

                buttonLinearLayout.AddView(easyConnectButton);

                // Saved for the talk-with-us and schedule-callback extras, which read them when
                // tapped.
                callMeNowStartTime = config.startTime;
                callMeNowEndTime = config.endTime;
                callMeNowTimeZone = config.timeZone;
                callMeNowDaysOfOperation = ContactUsUtilities.GetDaysOfOperationDisplayText(config.daysOfOperation);
                
                try
                {
                    // Global users also get the days of operation appended to the description.
                    if (Configuration.SharedConfiguration.IsGlobalUser())
                    {
                        contactUsDescription.Text += " " + callMeNowDaysOfOperation;
                    }
                }
                catch (System.Exception ex) { }
            }
        }

        private void LoadEasyConnectScheduleCall(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                ImageTextButton scheduleCallButton = new ImageTextButton(context);
                scheduleCallButton.AddBottomMarginToButton();
                scheduleCallButton.BuildButtonUi(config.DisplayName, Resource.Raw.write_a_note, Color.White, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"));

                // The number is captured per entry and becomes the tollFreeNumber extra of the
                // callback screen.
                var videophoneNumber = config.PhoneNumber;

                scheduleCallButton.Click += (sender, e) => ScheduleACallBackButton_Click(sender, e, videophoneNumber);

                buttonLinearLayout.AddView(scheduleCallButton);
            }
        }

        /// <summary>
        /// Builds the chat button even when the entry has no topics. Being unavailable only dims it
        /// to 30% opacity, so taps still reach clickToChatButton_Click, which then shows the
        /// after-hours alert.
        /// </summary>
        private void LoadClickToChat(ContactUsConfiguration config)
        {
            if (config.ClickToChatTopicsList != null && config.ClickToChatTopicsList.Count > 0)
            {
                chatTopicsList = config.ClickToChatTopicsList;
                chatHours = ContactUsUtilities.GetAvailableHoursString(config);
            }

            IsChatAvailable = config.chatAvailability;
            secureChatButton = new ImageTextButton(context);
            secureChatButton.AddBottomMarginToButton();
            secureChatButton.BuildButtonUi(Localization.SharedLocalization.GetString("ContactUs_ChatTitle"), Resource.Raw.icon_secure_chat, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), Color.White);

            if (!IsChatAvailable)
            {
                secureChatButton.Alpha = 0.3f;
            }
            else
            {
                secureChatButton.Alpha = 1f;
            }

            // If the chat web view is recorded as open, the button pulses until the close
            // broadcast arrives.
            if (SharedPreferencesUtil.IsSecureChatWebViewOpen(Activity))
            {
                //Start animation
                StartButtonAnimation();
            }

            // Both branches wire the same handler.
            if (config.Name.Equals("CLICKTOCHAT"))
                secureChatButton.Click += (sender, e) => clickToChatButton_Click(sender, e);
            else
                secureChatButton.Click += (sender, e) => clickToChatButton_Click(sender, e);

            buttonLinearLayout.AddView(secureChatButton);
        }

        private void LoadNurseLine(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                ImageTextButton nurseLineButton = new ImageTextButton(context);
                nurseLineButton.AddBottomMarginToButton();
                nurseLineButton.BuildButtonUi(config.DisplayName, Resource.Raw.icon_schedule_call, Color.ParseColor("#AF5612"), Color.ParseColor("#AF5612"), Color.White);

                // Captured per entry for the nurse-line screen's tollFreeNumber extra.
                var tollFreeNumber = config.PhoneNumber;

                nurseLineButton.Click += (sender, e) => TalkWithANurseButton_Click(sender, e, tollFreeNumber);
                buttonLinearLayout.AddView(nurseLineButton);
            }
        }

        private void LoadSecureMessage(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                ImageTextButton secureMessageButton = new ImageTextButton(context);
                secureMessageButton.AddBottomMarginToButton();
                secureMessageButton.BuildButtonUi(config.DisplayName, Resource.Raw.icon_email, Color.White, Color.ParseColor("#AF5612"), Color.ParseColor("#AF5612"));
                // This button opens the secure-messaging compose screen through
                // EmailUsButton_Click.
                secureMessageButton.Click += EmailUsButton_Click;

                buttonLinearLayout.AddView(secureMessageButton);
            }
        }

        private void LoadServiceRequest(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                ImageTextButton serviceRequestButton = new ImageTextButton(context);
                serviceRequestButton.AddBottomMarginToButton();
                serviceRequestButton.BuildButtonUi(config.DisplayName, Resource.Raw.icon_send_service_request, Color.ParseColor("#AF5612"), Color.ParseColor("#AF5612"), Color.White);
                // This button opens the service-request web page through
                // CreateServiceRequestButton_Click.
                serviceRequestButton.Click += CreateServiceRequestButton_Click;

                buttonLinearLayout.AddView(serviceRequestButton);
            }
        }

        private void LoadAttRequest(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                ImageTextButton attIntlCodeBtn = new ImageTextButton(context);
                attIntlCodeBtn.AddBottomMarginToButton();
                // This overload is called without an icon resource; the button opens the
                // view-or-download dialog.
                attIntlCodeBtn.BuildButtonUi(config.DisplayName, Color.White, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"));
                attIntlCodeBtn.Click += AttIntlCodeBtnLL_Click;

                buttonLinearLayout.AddView(attIntlCodeBtn);
            }
        }

        private void LoadFeedback(ContactUsConfiguration config)
        {
            // Adds link-styled text in which only the localized click-here phrase is tappable.
            if (config.DisplayName != null)
            {
                FontTextView feedbackLink = new FontTextView(context);
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                lp.TopMargin = (int)context.Resources.GetDimension(Resource.Dimension.middle_margin);
                feedbackLink.LayoutParameters = lp;
                SpannableString str = new SpannableString(config.DisplayName);
                try
                {
                    var feedbackLinkClickSpan = new StringClickableSpan();
                    feedbackLinkClickSpan.Click += FeedbackLink_Click;
                    // If the phrase starts at index 20 and is 10 characters long, the span covers
                    // 20 up to 30, exclusive. If the phrase is missing, IndexOf returns -1,
                    // SetSpan throws, and the text is shown without a link.
                    var startIndex = config.DisplayName.IndexOf(Localization.SharedLocalization.GetString("Common_ClickHere"), System.StringComparison.Ordinal);
                    var length = Localization.SharedLocalization.GetString("Common_ClickHere").Length;
                    str.SetSpan(feedbackLinkClickSpan, startIndex, startIndex + length, SpanTypes.ExclusiveExclusive);
                }
                catch (System.Exception e)
                {
                }

                feedbackLink.TextFormatted = str;
                // LinkMovementMethod is what delivers taps to the ClickableSpan.
                feedbackLink.MovementMethod = new LinkMovementMethod();
                feedbackLink.SetLinkTextColor(BrandManager.GetPrimaryColor());

                supportNumbersLinearLayout.AddView(feedbackLink);
            }
        }

        private void LoadVision(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                // Vision stores the display text as given, while dental (below) stores formatted
                // hours.
                visionHours = config.DisplayName;
            }
        }

        private void LoadDental(ContactUsConfiguration config)
        {
            if (config.DisplayName != null)
            {
                dentalHours = ContactUsUtilities.GetAvailableHoursString(config);
            }
        }

        /// <summary>
        /// Pulses the chat button between green and its resting blue. The ArgbEvaluator blends
        /// packed ARGB ints, and Reverse mode with infinite repeats makes it bounce until it is
        /// cancelled.
        /// </summary>
        public void StartButtonAnimation()
        {
            int colorFrom = (int)Android.Graphics.Color.ParseColor("#005dac");
            int colorTo = (int)Android.Graphics.Color.Green;

            buttonAnimator = new ValueAnimator();
            argbEvaluator = new ArgbEvaluator();
            buttonAnimator.SetEvaluator(argbEvaluator);
            buttonAnimator.SetObjectValues(colorTo, colorFrom);
            buttonAnimator.RepeatMode = ValueAnimatorRepeatMode.Reverse;
            buttonAnimator.RepeatCount = ValueAnimator.Infinite;
            // Each frame's int is turned into a hex string and parsed back into a Color for
            // SetButtonBackgroundColor.
            buttonAnimator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
            {
                //Convert integer color data to hex string color
                String hexColor = DisplayUtils.GetHexStringFromColorInt((int)e.Animation.AnimatedValue);
                secureChatButton.SetButtonBackgroundColor(Android.Graphics.Color.ParseColor(hexColor));
            };
            buttonAnimator.Start();
        }

        public void StopButtonAnimation()
        {
            // Cancels only the most recent animator; the close handler then restores the resting
            // color itself.
            if (buttonAnimator != null)
                buttonAnimator.Cancel();
        }

        void DirectCallButton_Click(object sender, EventArgs e, string phoneNumber)
        {

            // ActionDial opens the dialer with the number filled in and leaves placing the call to
            // the user.
            Intent intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + phoneNumber));
            context.StartActivity(intent);
        }

        private void UrgentCall_ButtonClick(object sender, EventArgs e, string phoneNumber)
        {
            // Confirms before dialing and shows the number with a leading plus. Call dials it, and
            // Cancel closes the dialog through DismissAlert.
            Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "Call",
                "+" + phoneNumber,
                "Call",
                delegate ()
                {
                    DirectCallButton_Click(sender, e, phoneNumber);
                },
                "Cancel",
                DismissAlert);


            builder.Create();
            // The shown dialog is kept so that DismissAlert can close it.
            dialog = builder.Show();

        }

        private void DismissAlert()
        {
            // Checks the dialog is still showing before dismissing it, so calling this when
            // nothing is open does nothing.
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        private void DismissDialog()
        {
            // Same guard for the progress dialog, so it is safe to call on every exit path.
            if (loadingDialog != null && loadingDialog.IsShowing)
            {
                loadingDialog.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            // Closes any dialog still showing and clears the references before the fragment goes
            // away, then cancels the pending request.
            DismissDialog();
            loadingDialog = null;

            DismissAlert();
            dialog = null;

            if (CTS != null)
                CTS.Cancel();

            base.OnDestroy();
        }

        private void TalkWithUsNowButton_Click(object sender, EventArgs e, string phoneNumber)
        {
            // Logs a start-event action labelled call me now before opening the screen.
            Com.Adobe.Mobile.Analytics.TrackAction("contact us start", AdobeAnalyticsHelper.CreateActionAnalyticsWithStartEvent(true, "health4me:contact us", "dordedex:health4me:contact us",
                                                                                                                                                           2, true, "call me now"));
            // Opens the talk-with-us screen with the hours, days, scheduled-call flag, toll-free
            // number and vision and dental text gathered while populating; values from entries
            // that are absent arrive as null.
            Intent intent = new Intent(context, typeof(TalkWithUsActivity));

            intent.PutExtra("hasScheduledCall", hasScheduledCall);
            intent.PutExtra("startTime", callMeNowStartTime);
            intent.PutExtra("endTime", callMeNowEndTime);
            intent.PutExtra("timeZone", callMeNowTimeZone);
            intent.PutExtra("daysOfOperation", callMeNowDaysOfOperation);
            intent.PutExtra("tollFreeNumber", phoneNumber);

            intent.PutExtra("vision", visionHours);
            intent.PutExtra("dental", dentalHours);

            context.StartActivity(intent);
        }

        private void ScheduleACallBackButton_Click(object sender, EventArgs e, string phoneNumber)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("contact us start", AdobeAnalyticsHelper.CreateActionAnalyticsWithStartEvent(true, "health4me:contact us", "dordedex:health4me:contact us",
                                                                                                                                                           2, true, "schedule a call back"));
            // Same extras as the talk-with-us screen minus hasScheduledCall; the number here comes
            // from the EasyConnectScheduleCall entry.
            Intent intent = new Intent(context, typeof(ScheduleCallBackActivity));

            intent.PutExtra("startTime", callMeNowStartTime);
            intent.PutExtra("endTime", callMeNowEndTime);
            intent.PutExtra("timeZone", callMeNowTimeZone);
            intent.PutExtra("daysOfOperation", callMeNowDaysOfOperation);
            intent.PutExtra("tollFreeNumber", phoneNumber);

            intent.PutExtra("vision", visionHours);
            intent.PutExtra("dental", dentalHours);

            context.StartActivity(intent);
        }

        private void TalkWithANurseButton_Click(object sender, EventArgs e, string tollFreeNumber)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("contact us start", AdobeAnalyticsHelper.CreateActionAnalyticsWithStartEvent(true, "health4me:contact us", "dordedex:health4me:contact us",
                                                                                                                                                           2, true, "NurseLine"));
            // Only the scheduled-call flag and the nurse line's own number are passed.
            Intent intent = new Intent(context, typeof(NurseLineActivity));

            intent.PutExtra("hasScheduledCall", hasScheduledCall);
            intent.PutExtra("tollFreeNumber", tollFreeNumber);

            context.StartActivity(intent);
        }

        private void EmailUsButton_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:contact us:email", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:contact us:email"));
            // Reads the current mailbox client's id, so a client must already be set when this
            // button is tapped.
            var appClient = Com.Synevan.Securemessaging.UI.Utilities.MailboxClientHolder.Instance.CurrentClient;

            Intent intent = new Intent(Context, typeof(CCSecureMessagingComposeActivity));
            intent.PutExtra("clientId", appClient.ClientId);
            intent.PutExtra("backButtonTitleStr", "Back to Contact Us");
            Context.StartActivity(intent);
        }

        private void CreateServiceRequestButton_Click(object sender, EventArgs e)
        {

            // The web-view activity receives the service-request URL built from the global
            // environment path and a fixed title.
            var url = EnvManager.Instance.GetGlobalUrlForPath(Global.GET_SERVICE_REQUEST);

            Intent intent = new Intent(context, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("GlobalMeWebViewURL", url);
            intent.PutExtra("WebViewTitle", "Service Request");

            context.StartActivity(intent);

        }

        private void AttIntlCodeBtnLL_Click(object sender, EventArgs e)
        {

            // Offers two routes: Download hands the URL to DownloadManager, and View saves the
            // file itself and opens it, after the storage permission check.
            Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "AT&T International Codes",
               "Would you like to view or download the report?",
                "Download",
                Download,
                "View",
                ViewPdf);

            builder.Create();
            dialog = builder.Show();
        }

        void Download()
        {
            // Hands the access-codes URL to the system DownloadManager, which downloads in the
            // background and posts a notification when done; this path does not check storage
            // permission.
            if (Activity != null)
            {
                DownloadManager downloadManager = (DownloadManager)global::Android.App.Application.Context.GetSystemService("download");
                DownloadManager.Request request = new DownloadManager.Request(Android.Net.Uri.Parse(EnvManager.Instance.Get_ATTIntl_Codes_URL()));
                request.SetNotificationVisibility(Android.App.DownloadVisibility.VisibleNotifyCompleted);
                request.SetTitle("ATTIntlAccessCodes.pdf");
                request.SetDescription("AT&T International Access Codes.");
                downloadManager.Enqueue(request);
                Toast.MakeText(Context, "Starting download", ToastLength.Short).Show();
            }

        }

        /// <summary>
        /// Downloads the codes through the service and writes the stream to the public Downloads
        /// folder. It then registers the file with DownloadManager so it shows in the downloads
        /// list, and opens it in a PDF viewer.
        /// </summary>
        async void DownloadAndViewPdf()
        {

            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Downloading Report");
            loadingDialog.Show();

            var response = await _attIntlAccessCodesService.DownloadCodes();

            try
            {
                response.OnSuccess(data =>
                {
                    try
                    {
                        System.IO.Stream filestream = data;
                        var documentName = "/ATTIntlAccessCodes.pdf";

                        // Creates the Downloads directory if it is missing so File.Create can
                        // succeed.
                        if (!global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).Exists())
                        {

                            global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).Mkdirs();
                        }
                        var fileName = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads) + documentName;
                        // The length is read before copying, so the stream must report one; this
                        // size goes to AddCompletedDownload.
                        long fileSize = data.Length;

                        using (var fileStream = System.IO.File.Create(fileName))
                        using (var reader = new System.IO.StreamReader(filestream))
                        {
                            filestream.CopyTo(fileStream);
                            fileStream.Flush();
                        }
                        DownloadManager manager = (DownloadManager)global::Android.App.Application.Context.GetSystemService("download");
                        // Registering the finished file with a visible notification makes it show
                        // in the system downloads list.
                        manager.AddCompletedDownload("ATTIntlAccessCodes.pdf", "AT&T International Access Codes.", true, "application/pdf",
                        fileName, fileSize, true);

                        Android.Net.Uri path = Android.Net.Uri.FromFile(new Java.IO.File(fileName));
                        Intent intent = new Intent(Intent.ActionView);
                        intent.SetDataAndType(path, "application/pdf");
                        // NewTask is set because the intent is started from the stored context
                        // rather than from an activity.
                        intent.SetFlags(ActivityFlags.NewTask);
                        if (Context != null)
                        {
                            try
                            {
                                // With no app able to show PDFs, StartActivity throws and a toast
                                // is shown instead.
                                context.StartActivity(intent);

                            }
                            catch (System.Exception e)
                            {
                                Toast.MakeText(Context, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ContactUs_PdfViewErrorMsg"), ToastLength.Short).Show();
                            }
                        }
                    }
                    catch(System.Exception ex)
                    {
                        // Any failure while writing or opening closes the progress dialog and
                        // shows the generic service error.
                        loadingDialog.Dismiss();
                        ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceErrorMsg"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert);
                    }

                }).OnInvalidSession(() =>
                {
                    // An invalid session is passed to the app-wide session-expired handling.
                    MainApp.Me.HandleSessionExpired(Activity);

                }).OnError(ex =>
                {
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"),
                           Localization.SharedLocalization.GetString("Common_ServiceErrorMsg"),
                           Localization.SharedLocalization.GetString("Common_OK"), DismissAlert);
                });

                // Dismisses the progress dialog after the response callbacks have run.
                DismissDialog();
            }
            catch(System.Exception e)
            {

            }

        }

        private void ViewPdf()
        {
            // Downloads only with write-storage permission; otherwise it asks, and
            // OnRequestPermissionsResult carries on with the download if the permission is
            // granted.
            if (!PermissionUtils.HasWriteExternalStoragePermission(Activity))
            {
                RequestWriteExternalStoragePermission();
                return;
            }
            DownloadAndViewPdf();
        }


        public void RequestWriteExternalStoragePermission()
        {

            RequestPermissions(
               new String[] { Android.Manifest.Permission.WriteExternalStorage },
               REQUEST_WRITE_EXTERNALSTORAGE
            );

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == REQUEST_WRITE_EXTERNALSTORAGE)
            {
                // Only a single granted result starts the download; a denial or an empty result
                // array shows the explanation alert.
                if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    DownloadAndViewPdf();
                    return;
                }
                ShowAlert(Activity,
                    "Requires permission",
                    "Requires permissions to download file to your device.",
                    "Ok",
                    DismissAlert);
            }
        }

        /// <summary>
        /// Shows the alert.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        /// <param name="positiveButtonText">Positive Button text.</param>
        /// <param name="positiveButtonClicked">Positive button click event.</param>
        /// <param name="negativeButtonText">Negative button text.</param>
        /// <param name="negativeButtonClicked">Negative button click event.</param>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText = null, Action negativeButtonClicked = null)
        {
            // The created dialog is stored in the shared field so DismissAlert and OnDestroy can
            // close it.
            Android.App.AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialog = builder.Create();
            dialog.Show();
        }

        private void FeedbackLink_Click(View view)
        {
            // Opens the feedback web page in the same web-view activity used for service requests.
            var url = EnvManager.Instance.GetGlobalUrlForPath(Global.GET_FEEDBACK_REQUEST);

            Intent intent = new Intent(context, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("GlobalMeWebViewURL", url);

            intent.PutExtra("WebViewTitle", "Feedback");

            context.StartActivity(intent);
        }

        /// <summary>
        /// If the chat web view isn't open, fetches a signed-in chat URL. When chat is available
        /// and a URL came back, it pushes a SecureChatFragment onto the back stack; if the web view
        /// is already open, it pushes one with an empty URL.
        /// </summary>
        async void SecureChatButton_Click(object sender, EventArgs e)
        {
            if (!SharedPreferencesUtil.IsSecureChatWebViewOpen(Activity))
            {
                CTS = new CancellationTokenSource();

                loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Authenticating...");

                var ssoResponse = await _ssoService.GetRevationUrl(CTS.Token);

                // The dialog is dismissed before the response is examined, so alerts shown below
                // are not covered by it.
                loadingDialog.Dismiss();

                ssoResponse.OnSuccess(data =>
                {
                    // Unavailable chat is reported before the URL is looked at, so a URL is only
                    // used when chat is available.
                    if (!ssoResponse.Data.IsChatAvailable())
                    {
                        ShowAlert(Activity, "", Localization.SharedLocalization.GetString("ContactUs_ChatUnavailableText"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert);
                    }
                    else if (ssoResponse.Data.HasChatUrl())
                    {
                        var chatUrl = ssoResponse.Data.GetChatUrl();

                        // Cancellation is checked so no fragment is pushed after the screen was
                        // stopped.
                        if (!CTS.IsCancellationRequested)
                        {
                            
                            SecureChatFragment newFragment = SecureChatFragment.NewInstance(chatUrl);
                            
                            ((MainActivity) this.Activity).ReplaceFragmentWithBackStack(newFragment);
                        }
                    }
                    else
                    {
                        if (!CTS.IsCancellationRequested)
                        {
                            ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceErrorMsg"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert);
                        }
                    }
                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(Activity);
                }).OnError(ex =>
                {
                    if (!CTS.IsCancellationRequested)
                    {
                        ShowAlert(Activity, "", Localization.SharedLocalization.GetString("ContactUs_ChatCannotAuthenticate"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert);
                    }
                });
            }
            else
            {
                SecureChatFragment newFragment = SecureChatFragment.NewInstance("");
                ((MainActivity)this.Activity).ReplaceFragmentWithBackStack(newFragment);
            }
        }

        public void clickToChatButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Unavailable chat logs an after-hours state and shows the unavailable message
                // followed by chatHours.
                if (!IsChatAvailable)
                {
                    Com.Adobe.Mobile.Analytics.TrackState("health4me:contact us:chat with us:after chat hours",
                                                     AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:contact us:chat with us:after chat hours"));

                    Android.App.AlertDialog.Builder builder =
                     AlertUtils.ShowAlert(context, string.Empty,
                                          Localization.SharedLocalization.GetString("ContactUs_SecureChatUnavailable")
                                          + " " + chatHours,
                                          "OK",
                                          DismissAlert);

                    builder.Create();
                    dialog = builder.Show();
                }
                else
                {
                    Com.Adobe.Mobile.Analytics.TrackState("health4me:contact us:chat with us", AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
                                                                                                                                            "health4me:contact us:chat with us"));

                    // The chat activity gets the topic list and hours collected from the
                    // CLICKTOCHAT entry.
                    Intent intent = new Intent((MainActivity)Activity, typeof(CrossCarrier.Droid.ContactUs.ClickToChatActivity));
                    intent.PutStringArrayListExtra("chat_topics", chatTopicsList);
                    intent.PutExtra("chat_hours", chatHours);
                    StartActivity(intent);
                }
            }
            catch (System.Exception exc)
            {
            }
        }

        /// <summary>
        /// Orders entries for PopulateConfigurationViews. The sort is stable, and false sorts
        /// before true in ThenBy. For non-global users DisplayHeader comes first and CLICKTOCHAT
        /// last, with the rest ordered by Name; for example DisplayHeader, EasyConnect, Nurseline,
        /// CLICKTOCHAT.
        /// </summary>
        static IOrderedEnumerable<ContactUsConfiguration> SortedData(List<ContactUsConfiguration> data)
        {
            if (!Configuration.SharedConfiguration.IsGlobalUser())
            {
                return data?.OrderByDescending(o => o.Name.ToUpper() == "DISPLAYHEADER")
                        .ThenBy(o => o.Name.ToUpper() == "CLICKTOCHAT")
                        .ThenBy(o => o.Name);
            }
            else
            {
                // Global users get DisplayHeader first, then other entries in their original
                // order, then NURSELINE, SERVICEREQUEST and ATTACCESSCODES last. The keys are
                // case-insensitive here even though the dispatch switch matches exact names.
                return data?.OrderByDescending(o => o.Name.ToUpper() == "DISPLAYHEADER")
                        .ThenBy(o => o.Name.ToUpper() == "ATTACCESSCODES")
                        .ThenBy(o => o.Name.ToUpper() == "SERVICEREQUEST")
                        .ThenBy(o => o.Name.ToUpper() == "NURSELINE");
            }
        }
    }

}
