/*
 * Lets the user ask for a phone callback. It shows support hours for the chosen coverage reason,
 * formats a typed phone number, and submits the request through IEasyConnectService, adding the
 * street address of the device location when one can be found. A tap on the button or the keyboard
 * action goes to ValidateAndCallPhoneNumber. That method may first cancel an already scheduled
 * call, ask for location permission or ask for GPS settings. The permission and settings results
 * come back through OnRequestPermissionsResult and OnActivityResult, which then go on to
 * CallTalkWithUsApi and SubmitEasyConnectCall. OnLocationUpdate fills currentLocation while this
 * runs, and OnDestroy cancels CTS so that pending requests stop touching the UI.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using static CrossCarrier.Utilities.Format;
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V4.Content;
using System.Timers;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Implements UserLocationChangeListener so the LocationUtilities created in OnCreate can push
    /// fixes into OnLocationUpdate.
    /// </summary>
    public class TalkWithUsFragment : Android.Support.V4.App.Fragment, UserLocationChangeListener
    {
        /// <summary>
        /// Request code shared by the permission request and the settings result. Both
        /// OnRequestPermissionsResult and OnActivityResult compare against this same value 0.
        /// </summary>
        private const int REQUEST_LOCATION = 0;
        /// <summary>
        /// One token for the fragment's whole lifetime, cancelled in OnDestroy. Every await checks
        /// it before touching views or dialogs.
        /// </summary>
        CancellationTokenSource CTS = new CancellationTokenSource();
        /// <summary>
        /// Only the most recent alert from ShowAlert, so DismissAlert can close that one alone.
        /// </summary>
        Android.App.AlertDialog dialog;
        TextView talkWithUsTitle;
        TextView talkWithUsTitleTextLine1;
        TextView talkWithUsTitleTextLine2;
        TextView availabilityTextView;
        TextView phoneNumberLabel;
        TextView reasonLabelTextview;
        Button talkWithUsCallMeButton;
        EditText phoneNumberEditText;
        Spinner reasonValueSpinner;
        LocationUtilities locationUtilities;
        Android.Locations.Location currentLocation;
        /// <summary>
        /// One-shot, one-second timer used by CallTalkWithUsApi to poll for a location fix. cnt
        /// counts its ticks.
        /// </summary>
        private System.Timers.Timer timer;
        private int cnt = 0;
        /// <summary>
        /// Extras read from the launching intent. When type1 is non-empty, SubmitEasyConnectCall
        /// sends it and the comment instead of the plan derived from the reason.
        /// </summary>
        string _type1FromNotification;
        string _commentFromNotification;
        /// <summary>
        /// Set from outside before the UI is used. When true, submitting first offers to cancel the
        /// existing call.
        /// </summary>
        public bool HasCallScheduled { get; set; }
        /// <summary>
        /// StartTime and EndTime are date-time strings parsed with DateTime.Parse or TryParse.
        /// VisionHours and DentalHours are ready-made text appended after a label.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string TimeZone { get; set; }
        public string DaysOfOperation { get; set; }
        public string TollFreeNumber { get; set; }
        public string VisionHours { get; set; }
        public string DentalHours { get; set; }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Service and location helper are created here, before OnCreateView, because the
            // handlers wired there use both.
            easyConnectSvc = CrossCarrier.App.Resolve<IEasyConnectService>();
            locationUtilities = new LocationUtilities(Activity, this);
        }

        /// <summary>
        /// Text captured by BeforeTextChanged. AfterTextChanged compares lengths against it to tell
        /// typing from deleting.
        /// </summary>
        string beforeText;

        Android.Support.V7.App.AlertDialog loadingDialog;
        IEasyConnectService easyConnectSvc;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
        Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.talk_with_us_layout, container, false);

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ContactUs_CallMeNow"));
            }

            // GetStringExtra gives null when the extra is absent, which selects the
            // non-notification branch of SubmitEasyConnectCall.
            _type1FromNotification = Activity.Intent.GetStringExtra ("type1");
            _commentFromNotification = Activity.Intent.GetStringExtra ("EasyConnectComment");
                
            talkWithUsTitle = (TextView)view.FindViewById(Resource.Id.talk_with_us_now_title);
            talkWithUsTitleTextLine1 = (TextView)view.FindViewById(Resource.Id.talk_with_us_title_text_line_1);
            talkWithUsTitleTextLine2 = (TextView)view.FindViewById(Resource.Id.talk_with_us_title_text_line_2);
            availabilityTextView = (TextView)view.FindViewById(Resource.Id.availabilityTextView);
            phoneNumberLabel = (TextView)view.FindViewById(Resource.Id.phoneNumberLabel);
            phoneNumberEditText = (EditText)view.FindViewById(Resource.Id.phoneNumberEditText);
            talkWithUsCallMeButton = (Button)view.FindViewById(Resource.Id.talkWithUsCallMeButton);
            reasonLabelTextview = (TextView)view.FindViewById(Resource.Id.reasonLabelTextview);
            reasonValueSpinner = (Spinner)view.FindViewById(Resource.Id.reasonValueSpinner);

            // Must run after every FindViewById above, since it writes to all of these views.
            setupUI();

            // Handlers are attached after setupUI, so the initial text and adapter set there do
            // not go through them.
            phoneNumberEditText.BeforeTextChanged += new EventHandler<Android.Text.TextChangedEventArgs>(PhoneNumberEditText_BeforeTextChanged);
            phoneNumberEditText.AfterTextChanged += new EventHandler<Android.Text.AfterTextChangedEventArgs>(PhoneNumberEditText_AfterTextChanged);
            phoneNumberEditText.EditorAction += PhoneNumberEditText_EditorAction;

           

            reasonValueSpinner.ItemSelected += ReasonSelected;

            return view;
        }

        /// <summary>
        /// Refreshes the availability line whenever the spinner selection changes.
        /// </summary>
        void ReasonSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var hoursString = GetHoursForSelectedReason();
            this.availabilityTextView.Text = hoursString;
        }

        /// <summary>
        /// With zero or one enabled reason, the result is the plain combined hours with no label.
        /// With several reasons, the result is the labelled hours for the selected reason. A null
        /// or unknown selection falls back to medical hours.
        /// </summary>
        string GetHoursForSelectedReason()
        {
            var hoursString = string.Empty;
            if (GetReasonValues().Count <= 1)
            {
                DateTime startDate, endDate;
                // TryParse leaves DateTime.MinValue on failure, so unparseable times still reach
                // GetAvailableHoursString instead of throwing.
                DateTime.TryParse(this.StartTime, out startDate);
                DateTime.TryParse(this.EndTime, out endDate);
                hoursString = ContactUsUtilities.GetAvailableHoursString(startDate, endDate, this.DaysOfOperation, this.TimeZone);
            }
            else
            {
                var selectedReason = (string)reasonValueSpinner.SelectedItem;
                // The cases match the raw values from GetReasonValues, which are the spinner
                // items, not localized strings.
                switch (selectedReason)
                {
                    case "Dental":
                        hoursString = GetDentalHours();
                        break;
                    case "Medical":
                        hoursString = GetMedicalHours();
                        break;
                    case "Vision":
                        hoursString = GetVisionHours();
                        break;
                    default:
                        hoursString = GetMedicalHours();
                        break;
                }
            }

            return hoursString;
        }


        void setupUI()
        {
            talkWithUsCallMeButton.Text = Localization.SharedLocalization.GetString("ContactUs_CallMeNow");

            this.talkWithUsTitle.Text = Localization.SharedLocalization.GetString("ContactUs_TalkWithUsNowTitle");
            this.talkWithUsTitleTextLine1.Text = Localization.SharedLocalization.GetString("ContactUs_TalkWithUsNowText1");

            reasonLabelTextview.Text = Localization.SharedLocalization.GetString("ContactUs_Reason");
            // The reason row appears only when more than one coverage is on and the user is not
            // IsCandSUser. Otherwise it is Gone.
            var reasonValues = GetReasonValues();
            var reasonValueVisibility = reasonValues.Count > 1 && !Configuration.SharedConfiguration.IsCandSUser() ? ViewStates.Visible : ViewStates.Gone;
            SetReasonFieldVisibile(reasonValueVisibility);

            //set default availability text to medical if either multiple options or single medical option
            var hoursString = string.Empty;

            // This runs before the adapter is assigned at the end of setupUI. With several
            // reasons, SelectedItem is still null here, so the default case shows medical hours
            // until ReasonSelected replaces them.
            hoursString = GetHoursForSelectedReason();

            this.availabilityTextView.Text = hoursString;

            //https://developer.xamarin.com/guides/android/user_interface/working_with_clickablespan/
            var talkWithUsLine2 = new SpannableString(Localization.SharedLocalization.GetString("ContactUs_TalkWithUsNowText2"));
            var span = new StringClickableSpan();
            
            span.Click += (v) => ClickHereLink_Click(v);
            var startIndex = talkWithUsLine2.ToString().IndexOf(Localization.SharedLocalization.GetString("Common_ClickHere"), StringComparison.OrdinalIgnoreCase);
            var length = Localization.SharedLocalization.GetString("Common_ClickHere").Length;
            talkWithUsLine2.SetSpan(span, startIndex, startIndex + length, SpanTypes.InclusiveInclusive);
            talkWithUsTitleTextLine2.TextFormatted = talkWithUsLine2;
            // LinkMovementMethod is what passes touches to the ClickableSpan. Without it the link
            // text would not respond.
            talkWithUsTitleTextLine2.MovementMethod = LinkMovementMethod.Instance;

            phoneNumberLabel.Text = Localization.SharedLocalization.GetString("ContactUs_PhoneNumber");

            //set background drawable
            LayerDrawable btnDrawable = (LayerDrawable)this.Context.Resources.GetDrawable(Resource.Drawable.button_action);
            // Recolours the layer of the button_action drawable found by layer id: a 5-pixel
            // stroke and a fill, both in the brand primary colour. That layer alone becomes the
            // button background.
            GradientDrawable myGrad = (GradientDrawable)btnDrawable.FindDrawableByLayerId(Resource.Id.createAccountBtn);
            myGrad.SetStroke(5, BrandManager.GetPrimaryColor());
            myGrad.SetColor((int)BrandManager.GetPrimaryColor());
            talkWithUsCallMeButton.Background = myGrad;
            talkWithUsCallMeButton.SetTextColor(Color.White);

            talkWithUsCallMeButton.Click += TalkToUsButton_Click;
            SetTextColors();

            // Items are the unlocalized reason values, and both the hours switch and
            // SubmitEasyConnectCall compare SelectedItem against them.
            var reasonAdapter = new GenericSpinnerAdapter(Activity, reasonValues);
            reasonValueSpinner.Adapter = reasonAdapter;
        }

        /// <summary>
        /// The order is fixed as Medical, Dental, Vision, limited to the coverages switched on. The
        /// first item is what the spinner starts on once its adapter is set.
        /// </summary>
        List<string> GetReasonValues()
        {
            var values = new List<string>();
            if (Configuration.SharedConfiguration.IsMedicalCoverageOn())
            {
                values.Add("Medical");
            }

            if (Configuration.SharedConfiguration.IsDentalOn())
            {
                values.Add("Dental");
            }

            if (Configuration.SharedConfiguration.IsVisionOn())
            {
                values.Add("Vision");
            }

            return values;
        }

        string GetVisionHours()
        {
            return String.Format("{0}: {1}", Localization.SharedLocalization.GetString("ContactUs_Vision_Reason"), this.VisionHours);
        }

        string GetDentalHours()
        {
            return String.Format("{0}: {1}", Localization.SharedLocalization.GetString("ContactUs_Dental_Reason"), this.DentalHours);
        }

        /// <summary>
        /// Returns empty when all four schedule values are null. If any one is set but a time is
        /// null or unparseable, DateTime.Parse throws and the catch also returns empty, so the
        /// caller always gets a string.
        /// </summary>
        string GetMedicalHours()
        {
            var hoursString = string.Empty;
            if (StartTime != null || EndTime != null || DaysOfOperation != null || TimeZone != null)
            {
                try
                {
                    hoursString = String.Format("{0}: {1}", Localization.SharedLocalization.GetString("ContactUs_Medical_Reason"),
                            ContactUsUtilities.GetAvailableHoursString(DateTime.Parse(this.StartTime), DateTime.Parse(EndTime), DaysOfOperation, TimeZone)
                        );
                }
                catch (Exception e)
                {
                    hoursString = string.Empty;
                    System.Console.WriteLine("TalkWithUsFragment.cs - Error when parsing start/end date" + e.StackTrace);
                }
            }

            return hoursString;
        }

        void SetReasonFieldVisibile(ViewStates state)
        {
            reasonValueSpinner.Visibility = state;
            reasonLabelTextview.Visibility = state;
        }

        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:contact us:call me now", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:contact us:call me now"));

            // The saved value is the digit string stored by SubmitEasyConnectCall. It is
            // reformatted to the same pattern the typing handler builds: "5551234567" becomes "555
            // - 1234567", then "555 - 123 - 4567".
            var phoneNumber = SharedPreferencesUtil.GetSavedPhoneNumber(Activity);
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                phoneNumber = phoneNumber.Insert(3, " - ");
                phoneNumber = phoneNumber.Insert(9, " - ");
                phoneNumberEditText.Text = phoneNumber;
                // Puts the cursor at the end so further typing appends.
                phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
            }
        }

        void SetTextColors()
        {
            var titleColor = BrandManager.GetFontColor();
            var defaultTextColorFont = Color.ParseColor("#4d4d4d");

            talkWithUsTitle.SetTextColor(titleColor);
            talkWithUsTitleTextLine1.SetTextColor(defaultTextColorFont);
            talkWithUsTitleTextLine2.SetTextColor(defaultTextColorFont);

            availabilityTextView.SetTextColor(defaultTextColorFont);
            availabilityTextView.SetTypeface(null, TypefaceStyle.Bold);

            phoneNumberLabel.SetTextColor(titleColor);
            phoneNumberEditText.SetTextColor(defaultTextColorFont);
        }

        //https://developer.xamarin.com/guides/android/user_interface/working_with_clickablespan/
        public void ClickHereLink_Click(View view)
        {
            ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksTitle"), Localization.SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksDescription"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, string.Empty, null);
        }

        public void PhoneNumberEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            ValidateAndCallPhoneNumber();
        }

        public void TalkToUsButton_Click(object sender, EventArgs e)
        {
            ValidateAndCallPhoneNumber();
        }

        /// <summary>
        /// Keeps the form "ddd - ddd - dddd". Growing to 3 or 9 characters appends the separator,
        /// so "555" becomes "555 - ". Jumping to 4 or 10 characters without a separator inserts one
        /// at 3 or 9, so "555 - 1234" becomes "555 - 123 - 4". Assigning Text raises the text
        /// events again. The resulting lengths, 6, 7, 12 and 13, match no branch, so this does not
        /// recurse further.
        /// </summary>
        public void PhoneNumberEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (beforeText.Length < phoneNumberEditText.Text.Length)
            {
                if (phoneNumberEditText.Text.Length == 3 || phoneNumberEditText.Text.Length == 9)
                {
                    phoneNumberEditText.Text = phoneNumberEditText.Text + " - ";
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 4)
                {
                    var text = phoneNumberEditText.Text.Insert(3, " - ");
                    phoneNumberEditText.Text = text;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 10)
                {
                    var text = phoneNumberEditText.Text.Insert(9, " - ");
                    phoneNumberEditText.Text = text;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
            }
            else if (beforeText.Length > phoneNumberEditText.Text.Length)
            {
                if (phoneNumberEditText.Text.Length == 5 || phoneNumberEditText.Text.Length == 11)
                {
                    phoneNumberEditText.Text = phoneNumberEditText.Text.Remove(phoneNumberEditText.Text.Length - 3);
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 0)
                {
                    SharedPreferencesUtil.DeletePhoneNumber(Activity);
                }
            }
        }

        public void PhoneNumberEditText_BeforeTextChanged(object sender, TextChangedEventArgs e)
        {
            beforeText = ((EditText)sender).Text;
        }

        /// <summary>
        /// Builds the alert through AlertUtils and keeps it in the dialog field. Each call
        /// overwrites the previous reference.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            Android.App.AlertDialog.Builder ab = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialog = ab.Create();
            dialog.Show();
        }

        /// <summary>
        /// Exceptions from Dismiss are swallowed, so calling this after the window is gone has no
        /// effect.
        /// </summary>
        public void DismissAlert()
        {
            try
            {
                if (dialog != null && dialog.IsShowing)
                {
                    dialog.Dismiss();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each step that needs user input returns early, and the flow resumes elsewhere. The Yes
        /// button on the scheduled-call alert re-enters through CancelScheduledCallAndConnect.
        /// Permission answers come back in OnRequestPermissionsResult. Settings answers come back
        /// in OnActivityResult. Only when the number is valid, no call is scheduled, permission is
        /// held and location services are on does this submit directly.
        /// </summary>
        public void ValidateAndCallPhoneNumber()
        {
            if (!PhoneNumber.IsValid(phoneNumberEditText.Text, false))
            {
                phoneNumberEditText.Error = Localization.SharedLocalization.GetString("Common_InvalidPhoneNumber");
            }
            else
            {
                if (this.HasCallScheduled)
                {
                    ShowAlert(Activity,
                    Localization.SharedLocalization.GetString("ContactUs_TalkWithUsScheduledCallTitle"),
                    Localization.SharedLocalization.GetString("ContactUs_TalkWithUsScheduledCall"),
                    Localization.SharedLocalization.GetString("Common_Yes"),
                    CancelScheduledCallAndConnect,
                    Localization.SharedLocalization.GetString("Common_No"),
                    DismissAlert
                );
                }
                else
                {
                    //check for permissions
                    if (!locationUtilities.HasLocationPermission())
                    {
                        locationUtilities.RequestLocationPermission();
                    }
                    else
                    {
                        if (!locationUtilities.isLocationServicesEnabled())
                        {
                            locationUtilities.RequestGPSSettings();   // renders alert dialog box prompting to turn on settings (if necessary)
                        }
                        else
                        {
                            CallTalkWithUsApi();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the existing call for the digits in the field. On success it clears
        /// HasCallScheduled and runs validation again, which then skips the scheduled-call prompt.
        /// Errors and timeouts show a generic error alert.
        /// </summary>
        async void CancelScheduledCallAndConnect()
        {
            var cancelDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_CancellingScheduledCall"), BrandManager.GetPrimaryAccentColor());
            cancelDialog.Show();
            var phoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);
            try
            {
                var response = await easyConnectSvc.CancelScheduledCall(phoneNumber, CTS.Token);
                // Returns without touching the dialog if the fragment was destroyed while waiting.
                if (CTS.IsCancellationRequested) return;
                cancelDialog.Hide();
                response
                .OnSuccess(data =>
                {
                    this.HasCallScheduled = false;
                    ValidateAndCallPhoneNumber();
                })
                .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
                .OnError(ex =>
                {
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("ContactUs_ErrorLoading"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
                });

            }
            catch (Exception) // For any unknow or on hand error like time out
            {
                if (CTS.IsCancellationRequested) return;
                cancelDialog.Hide();
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("ContactUs_ErrorLoading"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
            }
        }

        //ask for location and send call back with location
        public async void CallTalkWithUsApi()
        {
            // The loading dialog stays up during the location wait. SubmitEasyConnectCall shows it
            // again if it was closed.
            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_SubmittingCallMeNow"));

            try
            {
                //get location address
                LocationUtilities locationUtilies = new LocationUtilities(Activity, this);

                if (locationUtilities.HasLocationPermission() && locationUtilities.isLocationServicesEnabled())
                {
                    //if already have location then call service
                    if (currentLocation != null)
                    {
                        // Sends the first address line from reverse-geocoding the stored fix.
                        SubmitEasyConnectCall(locationUtilies.latlongToAddress(currentLocation).GetAddressLine(0));
                    }
                    else
                    {
                        // No fix yet, so poll once a second. Tick 1 and tick 2 re-request GPS
                        // settings and restart. On tick 3 with still no fix, the call goes out
                        // with an empty location, so the wait is about three seconds.
                        timer = new System.Timers.Timer();
                        timer.Interval = 1000;
                        timer.AutoReset = false;
                        timer.Elapsed += (object sender, ElapsedEventArgs e) =>
                        {

                            // Elapsed fires off the UI thread, so the work is marshalled back.
                            // Nothing runs if the fragment is no longer attached to an activity.
                            Activity?.RunOnUiThread(() =>
                            {
                                try
                                {
                                    timer.Stop();
                                    cnt++;
                                    if (currentLocation != null)
                                    {
                                        SubmitEasyConnectCall(locationUtilies.latlongToAddress(currentLocation).GetAddressLine(0));
                                    }
                                    else if (cnt < 3)
                                    {
                                        locationUtilities.RequestGPSSettings();
                                        timer.Start();
                                    }
                                    else
                                    {
                                        SubmitEasyConnectCall("");
                                    }
                                }
                                catch (Exception)
                                {
                                    // A failed geocode or a failed settings request still submits
                                    // the call, without an address.
                                    SubmitEasyConnectCall("");
                                }
                            });
                        };
                        timer.Start();
                    }
                }
                else
                {
                    SubmitEasyConnectCall("");
                }
            }
            catch (Exception)
            {
                SubmitEasyConnectCall("");
            }
        }

        /// <summary>
        /// location is the address line, or empty when none is available. The digits from the field
        /// are saved before the request so that OnResume can prefill them next time.
        /// </summary>
        async void SubmitEasyConnectCall(String location = "")
        {
            try
            {
            //check if loading dialog was closed. If yes then display it again
            if (loadingDialog == null || !loadingDialog.IsShowing)
            {
                loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_SubmittingCallMeNow"));
            }

            //Default to Medical
            string reason = reasonValueSpinner.SelectedItem != null ? reasonValueSpinner.SelectedItem.ToString() : "Medical";
            var phoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);
            
            SharedPreferencesUtil.SavePhoneNumber(Activity, phoneNumber);
            // Notification branch: the request carries the notification's type1 and comment. The
            // plan computed below only feeds the analytics label.
            if (_type1FromNotification != null && _type1FromNotification.Length > 0) {
                string benfitPlan = "Claim";
                string callerClass = string.Empty;
                string networkID = string.Empty;
                string team = string.Empty;

                if (Configuration.SharedConfiguration.IsGEUser())
                {
                    benfitPlan = "Wellness";
                    callerClass = "HC";
                    networkID = "NA";
                }

                if (reason == "Vision")
                {
                    benfitPlan = "Vision";
                    team = "Member";
                    networkID = "OP";
                }
                else if (reason == "Dental")
                {
                    benfitPlan = "Dental";
                    team = "Member";
                    networkID = "DN";
                } else {
                    team = "Member";
                }

                if (TollFreeNumber == null)
                {
                    TollFreeNumber = string.Empty;
                }

                Com.Adobe.Mobile.Analytics.TrackAction("contact us call me now complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:call me now", "dordedex:health4me:contact us", true, Localization.SharedLocalization.GetString("ContactUs_TalkWithUs")));

				// The label is medical for Claim, wellness for Wellness and vision for Vision.
				// Dental maps to the empty string in this branch.
				var trackReasonForCallBack = ((benfitPlan == "Claim") ? "medical" : (benfitPlan == "Wellness") ? "wellness" : (benfitPlan == "Vision") ? "vision" : string.Empty);

				Com.Adobe.Mobile.Analytics.TrackAction("Reason for callback", AdobeAnalyticsHelper.CreateActionAnalyticsWithEvent(true, "health4me:contact us:call me now", "call me now", "Reason for callback", trackReasonForCallBack));

                // The fourth argument is the fixed string "0". The reason text is always the
                // localized unknown-or-other string.
                ServiceResponse<string> response = await easyConnectSvc.RequestCallBack(PhoneNumber.ExtractDigits(phoneNumberEditText.Text), _type1FromNotification, Localization.SharedLocalization.GetString("ContactUs_UnknownOrOther"), "0", CTS.Token, _commentFromNotification, TollFreeNumber, callerClass, networkID, team, location);
                if (CTS.IsCancellationRequested) return;
                loadingDialog.Dismiss();
                response.OnSuccess(data =>
                        {
                            // A successful reply shows the returned text. Its OK button closes the
                            // alert and finishes the activity.
                            ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_CallPlacedTitle"), data, Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndGoBack, null, null);
                        })
                        .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
                        .OnError(ex => ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null));


            } else {
                // Regular branch: the derived plan itself is sent as the request type, with no
                // comment.
                string benfitPlan = "Claim";
                string callerClass = string.Empty;
                string networkID = string.Empty;
                string team = string.Empty;

                if (Configuration.SharedConfiguration.IsGEUser())
                {
                    benfitPlan = "Wellness";
                    callerClass = "HC";
                    networkID = "NA";
                }

                if (reason == "Vision")
                {
                    benfitPlan = "Vision";
                    team = "Member";
                    networkID = "OP";
                }
                else if (reason == "Dental")
                {
                    benfitPlan = "Dental";
                    team = "Member";
                    networkID = "DN";
                }
                else
                {
                    team = "Member";
                }

                if (TollFreeNumber == null)
                {
                    TollFreeNumber = string.Empty;
                }

                Com.Adobe.Mobile.Analytics.TrackAction("contact us call me now complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:call me now", "dordedex:health4me:contact us", true, Localization.SharedLocalization.GetString("ContactUs_TalkWithUs")));

				// Same mapping as above, except that Dental is labelled "dental" here.
				var trackReasonForCallBack = ((benfitPlan == "Claim") ? "medical" : (benfitPlan == "Wellness") ? "wellness" : (benfitPlan == "Vision") ? "vision" : (benfitPlan == "Dental") ? "dental" : string.Empty);

				Com.Adobe.Mobile.Analytics.TrackAction("Reason for callback", AdobeAnalyticsHelper.CreateActionAnalyticsWithEvent(true, "health4me:contact us:call me now", "call me now", "Reason for callback", trackReasonForCallBack));

                ServiceResponse<string> response = await easyConnectSvc.RequestCallBack(PhoneNumber.ExtractDigits(phoneNumberEditText.Text), benfitPlan, Localization.SharedLocalization.GetString("ContactUs_UnknownOrOther"), "0", CTS.Token, null, TollFreeNumber, callerClass, networkID, team, location);
                if (CTS.IsCancellationRequested) return;
                // Dismissal goes through DismissDialog, which tolerates an already closed or null
                // dialog.
                DismissDialog();
                response.OnSuccess(data =>
                        {
                            ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_CallPlacedTitle"), data, Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndGoBack, null, null);
                        })
                        .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
                        .OnError(ex => ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null));

            }

            }
            catch (Exception)
            {
                // The dialog is dismissed even on cancellation, then the error alert is skipped if
                // the fragment is being destroyed.
                DismissDialog();
                if (CTS.IsCancellationRequested) return;
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
            }
        }

        /// <summary>
        /// Used only after a successful request, so the user leaves the screen once the callback is
        /// placed.
        /// </summary>
        void DismissAlertAndGoBack()
        {
            DismissAlert();
            Activity.Finish();
        }

        void DismissDialog()
        {
            try
            {
                if (loadingDialog != null && loadingDialog.IsShowing)
                {
                    loadingDialog.Dismiss();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Cancel comes first, so awaits that finish during teardown return early. Only then are
        /// the dialogs closed and their references cleared.
        /// </summary>
        public override void OnDestroy()
        {
            CTS.Cancel();
            DismissDialog();
            loadingDialog = null;
            DismissAlert();
            dialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Null fixes are ignored. The first real fix is stored and the location client is
        /// disconnected. CallTalkWithUsApi and its timer read currentLocation.
        /// </summary>
        public void OnLocationUpdate(Android.Locations.Location location)
        {
            if (location != null)
            {
                currentLocation = location;
                locationUtilities.disconnectGoogleApiClient();
            }
        }

        /// <summary>
        /// On grant, the flow either asks for GPS settings or starts updates and retries the
        /// submission. On denial, the call goes out without an address. An empty grantResults array
        /// throws on index 0, and the catch then submits without location as well.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            try
            {
                if (requestCode == REQUEST_LOCATION)
                {
                    if (grantResults[0] == Permission.Granted)
                    {
                        if (!locationUtilities.isLocationServicesEnabled())
                        {
                            locationUtilities.RequestGPSSettings();   // renders alert dialog box prompting to turn on settings (if necessary)
                        }
                        else
                        {
                            locationUtilities.startLocationUpdates();
                            CallTalkWithUsApi();
                        }
                    }
                    else
                    {
                        SubmitEasyConnectCall("");
                    }
                }
            }
            catch (Exception)
            {
                SubmitEasyConnectCall("");
            }
        }

        /// <summary>
        /// Handles the answer to the GPS settings prompt. Ok starts location updates and runs the
        /// submission again. Any other result submits without an address.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == REQUEST_LOCATION)
            {
                if (resultCode == (int)Result.Ok)
                {
                    locationUtilities.startLocationUpdates();
                    CallTalkWithUsApi();
                }
                else
                {
                    SubmitEasyConnectCall("");
                }

            }

        }

    }
}
