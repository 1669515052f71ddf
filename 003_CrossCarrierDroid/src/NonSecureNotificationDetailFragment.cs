/*
 * Shows the detail screen for one notification of the NBA, OON or EPMP section and turns the
 * user's button choices into a status update sent to a health information service. NewInstance
 * packs the section and the item's JSON into the fragment arguments. OnCreate reads them back and
 * rebuilds the item's payload as the concrete type for that section. OnCreateView fills the labels
 * and wires click handlers by section and by the payload's nbaHoverBullet1 value. Handlers set the
 * shared offerStatus before showing an alert, so OKButtonCalled and CancelButtonCalled can later
 * switch on it to decide what to send and what to track.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.App;
using Android.Content;
using CrossCarrier.Services;
using System.Threading;
using CrossCarrier.Enums;
using Android.Support.V7.App;
using Newtonsoft.Json;
using Android.Text.Method;
using Android.Text;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using System.Text.RegularExpressions;

namespace CrossCarrier.Droid
{
    public class NonSecureNotificationDetailFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Root view inflated in OnCreateView; every text view and button below is looked up from
        /// it.
        /// </summary>
        View fragMentView = null;
        TextView dateTextView = null;
        TextView titleTextView = null;
        TextView descrpTextView = null;
        TextView linkTextView = null;
        /// <summary>
        /// Second link, hidden in OnCreateView by default; only the OON branch makes it visible and
        /// wires it to WasThisHelpful_Click.
        /// </summary>
        TextView linkTextView2 = null;
        Button leftButton = null;
        Button rightButton = null;
        /// <summary>
        /// Resolved in OnCreateView and used only by OKButtonCalled, so it must be set before any
        /// button can be clicked.
        /// </summary>
        IHealthInformationService healthInformationSvc;
        /// <summary>
        /// The alert most recently shown by a click handler or by DisplayErrorAlert; DismissAlert
        /// closes it and OnDestroy clears it.
        /// </summary>
        Android.App.AlertDialog dialog;
        /// <summary>
        /// Written by each offer click handler just before its alert is shown or its request is
        /// sent; OKButtonCalled and CancelButtonCalled read it when the alert's callback fires, so
        /// it must be set before Show is called.
        /// </summary>
        public HealthInfoOfferStatus offerStatus;
        /// <summary>
        /// Deserialized from the fragment arguments; OnCreate then replaces its notificationItem
        /// with the concrete payload type that every later cast in this class expects.
        /// </summary>
        public NotificationListItemValue notifyItem { get; set; }
      
        /// <summary>
        /// Read from the arguments in OnCreate; selects the branch in OnCreateView, while OnCreate
        /// branches on notifyItem.SectionType, so the two must agree for the casts to succeed.
        /// </summary>
        SectionType sectionType;
        /// <summary>
        /// A new source is created for each request in OKButtonCalled, and its token is passed to
        /// the service.
        /// </summary>
        CancellationTokenSource CTS;
        /// <summary>
        /// Created in OnCreateView, shown before each request, and dismissed in OnStart, after each
        /// response and in OnDestroy.
        /// </summary>
        public Android.Support.V7.App.AlertDialog loadingDialog;

        /// <summary>
        /// Stores the section as an int and the item as a JSON string in a Bundle. Only NBA, OON
        /// and EPMP are written; for any other section the key is absent, and Bundle.GetInt in
        /// OnCreate then returns its default of 0.
        /// </summary>
        public static NonSecureNotificationDetailFragment NewInstance(SectionType inSectionType,  string inNotificationListItemJson)
        {
            var fragment = new NonSecureNotificationDetailFragment();
            var args = new Bundle();
            if (inSectionType == SectionType.NBA)
            {
                args.PutInt("sectionType", (int) inSectionType);
            }
            else if (inSectionType == SectionType.OON)
            {
                args.PutInt("sectionType", (int) inSectionType);
            }
            else if(inSectionType == SectionType.EPMP)
            {
                args.PutInt("sectionType", (int) inSectionType);
            }
            // The item travels as a string because a Bundle stores primitive values and strings;
            // OnCreate deserializes it back.
            args.PutString("notificationListItemJson", inNotificationListItemJson);
            fragment.Arguments = args;
            return fragment;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The enum travels as an int in the Bundle, so it is cast back here.
            this.sectionType = (SectionType)this.Arguments.GetInt("sectionType");
            notifyItem = JsonConvert.DeserializeObject<NotificationListItemValue>(this.Arguments.GetString("notificationListItemJson"), (new JsonSerializerSettings() { Error = (sender, args) => { } }));

            // Round-trips the loosely typed payload through JSON so it can be rebuilt as
            // LeadPromotionExtendedType or PreferenceManagementAlertItem; every later "as" or cast
            // on notificationItem depends on this replacement.
            String jsonString = JsonConvert.SerializeObject(notifyItem.notificationItem);

            if (notifyItem.SectionType == SectionType.NBA || notifyItem.SectionType == SectionType.OON)
            {
                var hfi = JsonConvert.DeserializeObject<LeadPromotionExtendedType>(jsonString, (new JsonSerializerSettings() { Error = (sender, args) => { } }));
                notifyItem.notificationItem = hfi;

                // OON and NBA items share the payload type but report different analytics screen
                // states.
                if (notifyItem.SectionType == SectionType.OON)
                    Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:alerts:your provider may be out of network", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:alerts:your provider may be out of network"));
                else
                    Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:messages:health information 4 you detail", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:messages:epmp detail"));

            }
            else if (notifyItem.SectionType == SectionType.EPMP)
            {
                Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:messages:epmp detail", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:messages:epmp detail"));

                // EPMP payloads become PreferenceManagementAlertItem; of the handlers, only
                // UpdateButton_Click reads it.
                var pref = JsonConvert.DeserializeObject<PreferenceManagementAlertItem>(jsonString, (new JsonSerializerSettings() { Error = (sender, args) => { } }));
                notifyItem.notificationItem = pref;
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            healthInformationSvc = App.Resolve<IHealthInformationService>();

            fragMentView = inflater.Inflate(Resource.Layout.NotificationDetailLayout, container, false);

            dateTextView = (TextView)fragMentView.FindViewById(Resource.Id.notificationDateTextView);
            titleTextView = (TextView)fragMentView.FindViewById(Resource.Id.notificationTitleTextView);
            descrpTextView = (TextView)fragMentView.FindViewById(Resource.Id.notificationDescrpTextView);
            linkTextView = (TextView)fragMentView.FindViewById(Resource.Id.notificationAskMeLater);
            linkTextView2 = (TextView)fragMentView.FindViewById(Resource.Id.notificationAskMeLater2);
            leftButton = (Button)fragMentView.FindViewById(Resource.Id.notLeftButton);
            rightButton = (Button)fragMentView.FindViewById(Resource.Id.notRightButton);
            linkTextView2.Visibility = ViewStates.Gone;

            // Handlers call Show on this dialog before a request; OnStart dismisses it if it is
            // showing.
            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, "Loading");

            if (sectionType == SectionType.NBA)
            {
                if (Activity is BaseActivityActionBarActivity activity)
                {
                    activity.SetToolbarTitleAndContentDescription(notifyItem.Label);
                }
               
                // The title is the text before the first ':' of nbaEventDesc, so "Checkup: due
                // soon" gives "Checkup"; with no ':' the whole text is used, and a null
                // nbaEventDesc gives a null title.
                string[] titleStrings = ((LeadPromotionExtendedType)notifyItem.notificationItem)?.nbaEventDesc?.ToString().Split(':');
                titleTextView.Text = titleStrings?[0];
                // The NBA description is parsed as HTML, and LinkMovementMethod makes its links
                // clickable; the OON branch assigns the same field as plain text.
                ISpanned htmlAsSpanned = Html.FromHtml(((LeadPromotionExtendedType)notifyItem.notificationItem)?.nbaHoverDesc);
                descrpTextView.TextFormatted = htmlAsSpanned;
                descrpTextView.MovementMethod = LinkMovementMethod.Instance;
                Com.Adobe.Mobile.Analytics.TrackAction("nba real appeal", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:information4you:NBA Real Appeal", "dordedex:health4me:inbox:notifications:health4information4you"));
               
                // The start date of effectiveDate is turned into a string and reformatted by
                // GetDateinMonthandDate.
                dateTextView.Text = GetDateinMonthandDate(((LeadPromotionExtendedType)notifyItem.notificationItem)?.effectiveDate.startDate.ToString());


                // Wrapping the localized label in <u> makes Html.FromHtml render it underlined,
                // like a link.
                string askMeLaterString = "<u>" + Localization.SharedLocalization.GetString("Notification_AskMeLaterLabel") + "</u>";
                linkTextView.TextFormatted = Html.FromHtml(askMeLaterString);
                linkTextView.Click += AskMeLater_Click;

                leftButton.Text = Localization.SharedLocalization.GetString("Notification_NotInterestedLabel");
                BrandManager.SetStandardNegativeButtonDrawable(this.leftButton, Activity);
                leftButton.Click += NotInterested_Click;

                // Only the label depends on nbaHoverBullet1, compared in lower case; "hen" and
                // "msk" get the follow-up label, and every value still leads to TellMeMore_Click.
                if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
                {
                    rightButton.Text = Localization.SharedLocalization.GetString("Notification_IllFollowUp");
                }
                else
                {
                    rightButton.Text = Localization.SharedLocalization.GetString("Notification_TellMeMore");
                }

                rightButton.Click += TellMeMore_Click;
                BrandManager.SetStandardPositiveButtonDrawable(rightButton, Activity);
                rightButton.SetTextColor(Android.Graphics.Color.White);

                // Called after all texts are set, in each of the three branches.
                SetFontColor();
            }
            else
            if (sectionType == SectionType.OON)
            {
                if (Activity is BaseActivityActionBarActivity activity)
                {
                    activity.SetToolbarTitleAndContentDescription(notifyItem.Label);
                }
                string[] titleStrings = ((LeadPromotionExtendedType)notifyItem.notificationItem)?.nbaEventDesc?.ToString().Split(':');
                titleTextView.Text = titleStrings?[0];
                descrpTextView.Text = ((LeadPromotionExtendedType)notifyItem.notificationItem)?.nbaHoverDesc;
                dateTextView.Text = GetDateinMonthandDate(((LeadPromotionExtendedType)notifyItem.notificationItem)?.effectiveDate.startDate.ToString());


                string askMeLaterString = "<u>" + Localization.SharedLocalization.GetString("Notification_AskMeLaterLabel") + "</u>";
                linkTextView.TextFormatted = Html.FromHtml(askMeLaterString);
                linkTextView.Click += AskMeLater_Click;

                string wasThisHelpfulString = "<u>" + Localization.SharedLocalization.GetString("Notification_OONWasThisHelpful") + "</u>";
                linkTextView2.TextFormatted = Html.FromHtml(wasThisHelpfulString);
                linkTextView2.Click += WasThisHelpful_Click;
                linkTextView2.Visibility = ViewStates.Visible;

                leftButton.Text = Localization.SharedLocalization.GetString("Notification_OONNotInterestedLabel");
                BrandManager.SetStandardNegativeButtonDrawable(this.leftButton, Activity);
                leftButton.Click += NotInterested_Click;

                // Unlike NBA, OON has three outcomes: "hen" or "msk" and any other value send a
                // request through TellMeMore_Click, while "ehub" opens provider search with no
                // request.
                if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
                {
                    rightButton.Text = Localization.SharedLocalization.GetString("Notification_IllFollowUp");
                    rightButton.Click += TellMeMore_Click;
                }
                else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
                {
                    rightButton.Text = Localization.SharedLocalization.GetString("Notification_OONSearchProviders");
                    rightButton.Click += SearchProviders_Click;
                }
                else
                {
                    rightButton.Text = Localization.SharedLocalization.GetString("Notification_TellMeMore");
                    rightButton.Click += TellMeMore_Click;
                }
                BrandManager.SetStandardPositiveButtonDrawable(rightButton, Activity);
                rightButton.SetTextColor(Android.Graphics.Color.White);

                SetFontColor();
            }
            else if (sectionType == SectionType.EPMP)
            {
                if (Activity is BaseActivityActionBarActivity activity)
                {
                    activity.SetToolbarTitleAndContentDescription(notifyItem.Label);
                }

                // EPMP items use name and description, show a fixed localized date text, and hide
                // the ask-me-later link.
                titleTextView.Text = ((PreferenceManagementAlertItem)notifyItem.notificationItem)?.name?.ToString();
                descrpTextView.Text = ((PreferenceManagementAlertItem)notifyItem.notificationItem)?.description?.ToString();
                dateTextView.Text = Localization.SharedLocalization.GetString("Notification_ViewMessageDate");
                linkTextView.Visibility = ViewStates.Gone;


                leftButton.Text = Localization.SharedLocalization.GetString("Common_Cancel");
                BrandManager.SetStandardNegativeButtonDrawable(this.leftButton, Activity);
                // EPMP buttons never touch offerStatus or the service: Cancel closes the activity
                // and Update opens a settings screen.
                leftButton.Click += CancelButton_Click;

                rightButton.Text = Localization.SharedLocalization.GetString("Common_Update");
                BrandManager.SetStandardPositiveButtonDrawable(rightButton, Activity);
                rightButton.SetTextColor(Android.Graphics.Color.White);
                rightButton.Click += UpdateButton_Click;

                SetFontColor();
            }

            return fragMentView;
        }

        /// <summary>
        /// Applies brand colors to the labels; both link views get the link color even while
        /// hidden, so a view that later becomes visible already has it.
        /// </summary>
        void SetFontColor()
        {
            Android.Graphics.Color fontColor = BrandManager.GetFontColor();
            Android.Graphics.Color secondaryFontColor = BrandManager.GetSecondaryFontColor();
            dateTextView.SetTextColor(fontColor);
            titleTextView.SetTextColor(fontColor);
            descrpTextView.SetTextColor(secondaryFontColor);
            linkTextView.SetTextColor(BrandManager.GetLinkColor());
            linkTextView2.SetTextColor(BrandManager.GetLinkColor());
        }
        /// <summary>
        /// Closes any loading dialog still showing whenever the fragment becomes visible, including
        /// the one made in OnCreateView.
        /// </summary>
        public override void OnStart ()
        {
            DismissDialog();
            base.OnStart();
        }

        void DismissAlert()
        {
            if ((dialog != null) && (dialog.IsShowing))
            {
                dialog.Dismiss();
            }
        }

        void DismissDialog()
        {
            if ((loadingDialog != null) && (loadingDialog.IsShowing))
            {
                loadingDialog.Dismiss();
            }
        }
        /// <summary>
        /// Dismisses and then drops both dialogs so that neither stays open or referenced after the
        /// fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            DismissDialog();
            loadingDialog = null;
            DismissAlert();
            dialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Parses the text with Convert.ToDateTime under the current culture and formats it as a
        /// two-digit day, the full month name and a four-digit year, separated as in "dd MMMM,
        /// yyyy".
        /// </summary>
        public string GetDateinMonthandDate(string str)
        {
            DateTime dt = Convert.ToDateTime(str);

            return dt.ToString("dd MMMM, yyyy");
        }

        /// <summary>
        /// Tracks an action chosen by nbaHoverBullet1 ("hen"/"msk", "nba" or "ehub"; other values
        /// track nothing), then asks for confirmation. OK leads to AlertOKButtonPressed and an
        /// ASKME request, while Cancel only tracks.
        /// </summary>
        void AskMeLater_Click(object sender, System.EventArgs e)
        {

            if((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
            {
                Com.Adobe.Mobile.Analytics.TrackAction("remind me later", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:healthEnote:remind me later", "dordedex:health4me:inbox:notifications:healthEnote"));
            }
            else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "nba")
            {
                Com.Adobe.Mobile.Analytics.TrackAction("remind me later", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:information4you:remind me later", "dordedex:health4me:inbox:notifications:health4information4you"));
            }
            else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
            {
                Com.Adobe.Mobile.Analytics.TrackAction("remind me later", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:remind me later", "dordedex:health4me:alerts:your provider may be out of network"));
            }
            var builder = AlertUtils.ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Notification_AskMeLaterLabel"),
                                 Localization.SharedLocalization.GetString("Notification_OONAskMeLaterMessage"),
                                 Localization.SharedLocalization.GetString("Common_OK"), AlertOKButtonPressed,
                                 Localization.SharedLocalization.GetString("Common_Cancel"), AlertCancelButtonPressed);
            builder.Create();
            // Set before Show so that either alert callback sees ASKME.
            offerStatus = HealthInfoOfferStatus.ASKME;

            dialog = builder.Show();
        }

        /// <summary>
        /// Here the button order is reversed: "No" is wired to the cancel callback and "Yes" to the
        /// OK callback. With WAS_THIS_HELPFUL set, "Yes" sends no request in OKButtonCalled and
        /// only tracks the answer.
        /// </summary>
        void WasThisHelpful_Click(object sender, System.EventArgs e)
        {
            if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
            {
                Com.Adobe.Mobile.Analytics.TrackAction("was this helpful", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:was this helpful?", "dordedex:health4me:alerts:your provider may be out of network"));
            }
            var builder = AlertUtils.ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Notification_OONWasThisHelpful"),
                                Localization.SharedLocalization.GetString("Notification_OONWasThisHelpfulMessage"),
                                Localization.SharedLocalization.GetString("Common_No"), AlertCancelButtonPressed,
                                Localization.SharedLocalization.GetString("Common_Yes"), AlertOKButtonPressed);
            builder.Create();
            offerStatus = HealthInfoOfferStatus.WAS_THIS_HELPFUL;

            dialog = builder.Show();
        }

        /// <summary>
        /// The title and message depend on nbaHoverBullet1; for a value other than "hen", "msk",
        /// "nba" or "ehub", both stay empty strings, and the alert is shown anyway.
        /// </summary>
        void NotInterested_Click(object sender, System.EventArgs e)
        {
            var alertTitle = "";
            var alertMessage = "";
 
            if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
            {
                alertTitle = Localization.SharedLocalization.GetString("Notification_NotInterestedLabel");
                alertMessage = Localization.SharedLocalization.GetString("Notification_OptOutMessageHealthyNotes");

                Com.Adobe.Mobile.Analytics.TrackAction("no thank you", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:healthEnote:no thank you", "dordedex:health4me:inbox:notifications:healthEnote"));
            }
            else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "nba")
            {
                alertTitle = Localization.SharedLocalization.GetString("Notification_NotInterestedLabel");
                alertMessage = Localization.SharedLocalization.GetString("Notification_OptOutMessage");

                Com.Adobe.Mobile.Analytics.TrackAction("no thank you", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:information4you:no thank you", "dordedex:health4me:inbox:notifications:health4information4you"));
            }
			else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
			{
				alertTitle = Localization.SharedLocalization.GetString("Notification_OONNotInterestedLabel");
				alertMessage = Localization.SharedLocalization.GetString("Notification_OptOutMessageOON");

				Com.Adobe.Mobile.Analytics.TrackAction("not interested", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:not interested", "dordedex:health4me:alerts:your provider may be out of network"));
			}

            var builder = AlertUtils.ShowAlert(this.Activity, alertTitle,
                                            alertMessage,
                                            Localization.SharedLocalization.GetString("Common_OK"), AlertOKButtonPressed,
                                            Localization.SharedLocalization.GetString("Common_Cancel"), AlertCancelButtonPressed);
            builder.Create();
            // OK then sends NOTINTERESTED with nbaBlacklistDaysNoInterest; Cancel sends nothing.
            offerStatus = HealthInfoOfferStatus.NOTINTERESTED;

            dialog = builder.Show();
        }

        /// <summary>
        /// Unlike the other offer buttons, this one asks for no confirmation: it sets TELLMEMORE,
        /// shows the loading dialog and calls OKButtonCalled directly.
        /// </summary>
        void TellMeMore_Click(object sender, System.EventArgs e)
        {
            if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
            {
                Com.Adobe.Mobile.Analytics.TrackAction("I'll follow up", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:healthEnote:I'll follow up!", "dordedex:health4me:inbox:notifications:healthEnote"));

            }
            else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "nba")
            {
                Com.Adobe.Mobile.Analytics.TrackAction("tell me more", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:inbox:notifications:information4you:Tell Me More", "dordedex:health4me:inbox:notifications:health4information4you"));
            }

            offerStatus = HealthInfoOfferStatus.TELLMEMORE;

            loadingDialog.Show();
            OKButtonCalled();
        }

        /// <summary>
        /// Opens provider search with a flag marking that the user came from a notification; no
        /// request is sent and offerStatus is left unchanged.
        /// </summary>
        void SearchProviders_Click(object sender, System.EventArgs e)
        {
            var intent = new Intent(Activity, typeof(MainSearchActivity));
            intent.PutExtra("isUserComingFromNotification", true);
            StartActivity(intent);
        }

        /// <summary>
        /// Public because it is passed as an alert callback. It closes the alert and shows the
        /// loading dialog before the request starts; for WAS_THIS_HELPFUL, OKButtonCalled dismisses
        /// that dialog at once.
        /// </summary>
        public void AlertOKButtonPressed()
        {
            DismissAlert();
            loadingDialog.Show();
            OKButtonCalled();
        }

        /// <summary>
        /// Cancel never sends a request. DisplayErrorAlert also wires its single OK button here, so
        /// dismissing an error runs CancelButtonCalled with the status of the request that failed.
        /// </summary>
        public void AlertCancelButtonPressed()
        {
            DismissAlert();
            CancelButtonCalled();
        }

        /// <summary>
        /// Only "ehub" items produce tracking here; TELLMEMORE, NOACTION_I_LL_FOLLOW_UP and other
        /// statuses fall to default and do nothing.
        /// </summary>
        void CancelButtonCalled()
        {
            switch (offerStatus)
            {
                case HealthInfoOfferStatus.NOTINTERESTED:
                case HealthInfoOfferStatus.NOACTION_NOT_INTERESTED:
                    if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
					{
						Com.Adobe.Mobile.Analytics.TrackAction("not interested", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:not interested:cancel", "dordedex:health4me:alerts:your provider may be out of network"));

					}
					break;
                case HealthInfoOfferStatus.ASKME:
                case HealthInfoOfferStatus.NOACTION_ASK_ME_LATER:
                    if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
					{
						Com.Adobe.Mobile.Analytics.TrackAction("remind me later", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:ask me later:cancel", "dordedex:health4me:alerts:your provider may be out of network"));

					}
					break;
                case HealthInfoOfferStatus.WAS_THIS_HELPFUL:
                    if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
					{
						Com.Adobe.Mobile.Analytics.TrackAction("was this helpful", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:was this helpful:no", "dordedex:health4me:alerts:your provider may be out of network"));


					}
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the action for the current offerStatus. Each request branch creates a fresh token
        /// source and sends the status name with the matching blacklist-days field: NoInterest,
        /// MaybeLater or TellMeMore. Being async void, it returns to its caller at the first await,
        /// and the response is handled after the call completes.
        /// </summary>
        async void OKButtonCalled()
        {
            switch (offerStatus)
            {
                case HealthInfoOfferStatus.NOTINTERESTED:
                case HealthInfoOfferStatus.NOACTION_NOT_INTERESTED:
                    {
                        CTS = null;
                        CTS = new CancellationTokenSource();
                        // offerStatus.ToString() yields the enum member name, for example
                        // "NOTINTERESTED", which becomes the request's offerStatus text.
                        var updateResponse = await healthInformationSvc.UpdateHealthInformation(CTS.Token, FormatRequestParams(offerStatus.ToString(), (notifyItem.notificationItem as LeadPromotionExtendedType).nbaBlacklistDaysNoInterest));
                        // If the fragment was detached while waiting, it stops here before
                        // touching Activity, which also skips the tracking below.
                        if (Activity == null)
                            break;

                        // A null response and a non-Ok status are both handled as failure: the
                        // loading dialog closes and the error alert is shown.
                        if ((updateResponse != null) && (updateResponse.Status == Services.ServiceResponseStatus.Ok))
                        {
                            DismissDialog();
                            Activity.Finish();
                        }
                        else
                        {
                            DismissDialog();
                            DisplayErrorAlert();
                        }
                        // Tracking runs after success or failure alike, once the activity may
                        // already be finishing.
                        if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
						{
							Com.Adobe.Mobile.Analytics.TrackAction("not interested", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:not interested:ok", "dordedex:health4me:alerts:your provider may be out of network"));

						}
						break;
                    }
                case HealthInfoOfferStatus.ASKME:
                case HealthInfoOfferStatus.NOACTION_ASK_ME_LATER:
                    {
                        CTS = null;
                        CTS = new CancellationTokenSource();

                        // Same flow as the not-interested branch, but with
                        // nbaBlacklistDaysMaybeLater as the number of days.
                        var updateResponse = await healthInformationSvc.UpdateHealthInformation(CTS.Token, FormatRequestParams(offerStatus.ToString(), (notifyItem.notificationItem as LeadPromotionExtendedType).nbaBlacklistDaysMaybeLater));
                        if (Activity == null)
                            break;

                        if ((updateResponse != null) && (updateResponse.Status == Services.ServiceResponseStatus.Ok))
                        {
                            DismissDialog();
                            Activity.Finish();
                        }
                        else
                        {
                            DismissDialog();
                            DisplayErrorAlert();
                        }

                        if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
						{
							Com.Adobe.Mobile.Analytics.TrackAction("remind me later", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:ask me later:ok", "dordedex:health4me:alerts:your provider may be out of network"));

						}
						break;
                    }
                case HealthInfoOfferStatus.TELLMEMORE:
                case HealthInfoOfferStatus.NOACTION_I_LL_FOLLOW_UP:
                    {
                        CTS = null;
                        CTS = new CancellationTokenSource();

                        // TELLMEMORE uses nbaBlacklistDaysTellMeMore; what happens next on success
                        // depends on nbaHoverBullet1.
                        var updateResponse = await healthInformationSvc.UpdateHealthInformation(CTS.Token, FormatRequestParams(offerStatus.ToString(), (notifyItem.notificationItem as LeadPromotionExtendedType).nbaBlacklistDaysTellMeMore));
                        if (Activity == null)
                            break;
                        if ((updateResponse != null) && (updateResponse.Status == Services.ServiceResponseStatus.Ok))
                        {
                            DismissDialog();

                            // On success, "nba" opens TalkWithUsActivity with a comment, "hen" or
                            // "msk" finish the activity, and any other value only closes the
                            // loading dialog and stays on screen.
                            if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "nba")
                            {                                
                                var intent = new Intent(Activity, typeof(TalkWithUsActivity));
                                intent.PutExtra("type1", "Advocate");
                                // Joins nbaEventDesc and nbaRuleCode with a space, then removes
                                // each character that is not a letter, digit, space, comma or
                                // period; "Checkup: due! R12" becomes "Checkup due R12".
                                string strippedComment = Regex.Replace(string.Format("{0} {1}", (notifyItem.notificationItem as LeadPromotionExtendedType).nbaEventDesc, (notifyItem.notificationItem as LeadPromotionExtendedType).nbaRuleCode), @"[^0-9A-Za-z ,.]", "");
                                intent.PutExtra("EasyConnectComment", strippedComment);
                                StartActivity(intent);
                            }
                            else if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "hen" || (notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "msk")
                            {
                                Activity.Finish();
                            }
                        }
                        else
                        {

                            DismissDialog();
                            DisplayErrorAlert();
                        }
                        break;
                    }
                // No request for this status: both dialogs close, and only "ehub" items track the
                // "yes" answer.
                case HealthInfoOfferStatus.WAS_THIS_HELPFUL:
                    DismissDialog();
                    DismissAlert();
                    if ((notifyItem.notificationItem as LeadPromotionExtendedType).nbaHoverBullet1.ToLower() == "ehub")
					{
						Com.Adobe.Mobile.Analytics.TrackAction("was this helpful", AdobeAnalyticsHelper.CreateActionAnalytics(true, "dordedex:health4me:alert - your provider may be out of network:was this helpful:yes", "dordedex:health4me:alerts:your provider may be out of network"));

					}
					break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Tracks the action, then routes by the payload's type with case-sensitive comparisons:
        /// "NPS" or "GP" open CommunicationPreferencesActivity, "IEA" opens ContactInfoActivity,
        /// and any other value only tracks.
        /// </summary>
        void UpdateButton_Click(object sender, System.EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("epmp go to settings", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:epmp goto settings", "dordedex:health4me:messages:epmp detail"));

            if ((notifyItem.notificationItem as PreferenceManagementAlertItem).type == "NPS" || (notifyItem.notificationItem as PreferenceManagementAlertItem).type == "GP")
            {
                var intent = new Intent(Activity, typeof(CommunicationPreferencesActivity));
                Activity.StartActivity(intent);
            }
            else if ((notifyItem.notificationItem as PreferenceManagementAlertItem).type == "IEA")
            {
                var intent = new Intent(Activity, typeof(ContactInfoActivity));
                Activity.StartActivity(intent);
            }
        }

        /// <summary>
        /// Tracks the cancel and closes the host activity, leaving the detail screen.
        /// </summary>
        void CancelButton_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("epmp cancel", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:epmp Cancel", "dordedex:health4me:messages:epmp detail"));

            Activity.Finish();
        }

        /// <summary>
        /// Shows a one-button error alert whose OK runs AlertCancelButtonPressed; storing it in
        /// dialog lets DismissAlert and OnDestroy close it.
        /// </summary>
        void DisplayErrorAlert()
        {
            var builder = AlertUtils.ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Common_Error"),
                                            Localization.SharedLocalization.GetString("Common_TechnicalDifficulties"),
                                            Localization.SharedLocalization.GetString("Common_OK"), AlertCancelButtonPressed, null, null);
            builder.Create();

            dialog = builder.Show();
        }

        /// <summary>
        /// Copies the offer's identifiers from the LeadPromotionExtendedType payload, so it is only
        /// meaningful for NBA and OON items. mdmPersonId fills both personId and mdmPersonId, and
        /// the status and blacklist days come from the caller.
        /// </summary>
        UpdateLeadPromotionObject FormatRequestParams(string offerStatusValue, string blackListDays)
        {
            var request = new UpdateLeadPromotionObject
            {
                offerCode = (notifyItem.notificationItem as LeadPromotionExtendedType).offerCode,
                treatmentCode = (notifyItem.notificationItem as LeadPromotionExtendedType).treatmentCode,
                eventDesc = (notifyItem.notificationItem as LeadPromotionExtendedType).nbaEventDesc,
                personId = (notifyItem.notificationItem as LeadPromotionExtendedType).mdmPersonId,
                opportunityTypeCD = (notifyItem.notificationItem as LeadPromotionExtendedType).opportunityTypeCode,
                blacklistDays = blackListDays,
                offerStatus = offerStatusValue,
                 srcMemberId = ((LeadPromotionExtendedType)notifyItem.notificationItem)?.srcMemberId,
                    srcMemberIdType = ((LeadPromotionExtendedType)notifyItem.notificationItem)?.srcMemberIdType,
                    mdmPersonId = ((LeadPromotionExtendedType)notifyItem.notificationItem)?.mdmPersonId,
                    memberIdType =((LeadPromotionExtendedType)notifyItem.notificationItem)?.memberIdType,
                sourceCd= ((LeadPromotionExtendedType)notifyItem.notificationItem)?.sourceCode,
                mbrOppId= ((LeadPromotionExtendedType)notifyItem.notificationItem)?.memberOppId
            };

            return request;
        }
    }
}
