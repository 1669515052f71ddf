/*
 * Lets the user ask for a phone call back at a chosen date and time, with a reason picker when
 * more than one coverage type is on and a line showing the hours for that reason. The button or
 * the keyboard's editor action first validates the number, then walks through location permission
 * and location services. Once those allow it, CallTalkWithUsApi waits a few timer ticks for a
 * location fix. SubmitEasyConnectCall saves the digits, cancels any earlier scheduled call for
 * that number and requests a new one, passing the minutes until the chosen time. Permission and
 * settings results come back through OnRequestPermissionsResult and OnActivityResult, and most
 * failures there fall back to submitting without a location.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using CrossCarrier.Utilities;
using static CrossCarrier.Utilities.Format;
using Android.Support.V4.App;

namespace CrossCarrier.Droid
{
    public class ScheduleCallBackFragment : Android.Support.V4.App.Fragment, DatePickerDialog.IOnDateSetListener,Android.App.TimePickerDialog.IOnTimeSetListener, UserLocationChangeListener
    {
        /// <summary>
        /// Set by the host before display: StartTime, EndTime, DaysOfOperation and TimeZone build
        /// the general and medical hours, while VisionHours and DentalHours are shown as given
        /// after a reason prefix.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string TimeZone { get; set; }
        public string DaysOfOperation { get; set; }
        /// <summary>
        /// Passed through unchanged to RequestCallBack.
        /// </summary>
        public string TollFreeNumber { get; set; }
        public string VisionHours { get; set; }
        public string DentalHours { get; set; }

        /// <summary>
        /// Holds the last alert made by ShowAlert so DismissAlert and OnDestroy can close it.
        /// </summary>
        private Android.App.AlertDialog dialog;
        private IEasyConnectService easyConnectSvc;

        private TextView scheduleCallBackTitle;
        private TextView scheduleCallBackTextLine1;
        private TextView scheduleCallBackTextLine2;
        private TextView availabilityTextView;
        private TextView phoneNumberLabel;
        private TextView dateLabel;
        private TextView enterDateTextView;
        private TextView timeLabel;
        private TextView enterTimeTextView;
        private Button scheduleCallBackButton;
        private EditText phoneNumberEditText;
        private Spinner reasonValueSpinner;
        private TextView reasonLabelTextview;
        /// <summary>
        /// These three start at the current moment so the form opens showing now; the picker
        /// callbacks replace them, and SubmitEasyConnectCall joins them into the call time.
        /// </summary>
        private DateTime selectedDate = DateTime.Now;
        private int selectedHour = DateTime.Now.Hour;
        private int selectedMin = DateTime.Now.Minute;
        /// <summary>
        /// Snapshot taken in BeforeTextChanged; AfterTextChanged compares lengths with it to tell
        /// an added character from a deleted one.
        /// </summary>
        private string beforeText;
        private const string AM = "AM";
        private const string PM = "PM";
        /// <summary>
        /// One token shared by the cancel and the request calls to the service.
        /// </summary>
        private CancellationTokenSource CTS = new CancellationTokenSource();

        /// <summary>
        /// Request code checked in both OnRequestPermissionsResult and OnActivityResult; results
        /// with any other code are ignored here.
        /// </summary>
        const int REQUEST_LOCATION = 0;
        LocationUtilities locationUtilities;
        /// <summary>
        /// Filled by OnLocationUpdate and read by CallTalkWithUsApi and its timer callback.
        /// </summary>
        Location currentLocation;
        System.Timers.Timer timer;
        /// <summary>
        /// Counts timer ticks without a location; on the third tick the call goes out without one.
        /// </summary>
        int cnt = 0;
        /// <summary>
        /// Progress dialog for the submission; SubmitEasyConnectCall reuses it if it is still
        /// showing.
        /// </summary>
        Android.Support.V7.App.AlertDialog loadingDialog;
        /// <summary>
        /// Resolves the service and makes a LocationUtilities with this fragment as the location
        /// listener, so both exist before any click handler can run.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            easyConnectSvc = CrossCarrier.App.Resolve<IEasyConnectService>();
            locationUtilities = new LocationUtilities(Activity, this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.schedule_call_back, container, false);

            // The toolbar title is set only when the host is a BaseActivityActionBarActivity;
            // other hosts keep their own title.
            if (Activity is BaseActivityActionBarActivity)
                (Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ContactUs_CallMeLater"));

            scheduleCallBackTitle = view.FindViewById<TextView>(Resource.Id.schedule_call_back_title);
            scheduleCallBackTextLine1 = view.FindViewById<TextView>(Resource.Id.schedule_call_back_text_line_1);
            scheduleCallBackTextLine2 = view.FindViewById<TextView>(Resource.Id.schedule_call_back_text_line_2);
            availabilityTextView = view.FindViewById<TextView>(Resource.Id.scheduleCallBack_availabilityTextView);
            phoneNumberLabel = view.FindViewById<TextView>(Resource.Id.schedule_call_back_phone_number_label);
            dateLabel = view.FindViewById<TextView>(Resource.Id.schedule_call_back_date_label);
            phoneNumberEditText = view.FindViewById<EditText>(Resource.Id.scheduleCallBack_phoneNumberEditText);
            scheduleCallBackButton = view.FindViewById<Button>(Resource.Id.schedule_call_back);


            enterDateTextView = view.FindViewById<TextView>(Resource.Id.schedule_call_back_enter_date);
            timeLabel = view.FindViewById<TextView>(Resource.Id.schedule_call_back_time_label);
            enterTimeTextView = view.FindViewById<TextView>(Resource.Id.schedule_call_back_enter_time);

            reasonLabelTextview = view.FindViewById<TextView>(Resource.Id.schedule_call_back_Reason_label);
            reasonValueSpinner= view.FindViewById<Spinner>(Resource.Id.schedule_call_back_Reason_value);

            // setupUI writes to every view found above, so it must run after all the FindViewById
            // calls and before the handlers are attached.
            setupUI();

            // BeforeTextChanged has to be wired along with AfterTextChanged, since the latter
            // reads the beforeText it stores.
            phoneNumberEditText.BeforeTextChanged += PhoneNumberEditText_BeforeTextChanged;
            phoneNumberEditText.AfterTextChanged += PhoneNumberEditText_AfterTextChanged;
            phoneNumberEditText.EditorAction += PhoneNumberEditText_EditorAction;
            enterDateTextView.Click += EnterDateTextView_Click;
            enterTimeTextView.Click += EnterTimeTextView_Click;
            scheduleCallBackButton.Click += ScheduleCallButton_Click;
            reasonValueSpinner.ItemSelected += ReasonSelected;
            return view;
        }

        /// <summary>
        /// Records the screen view for analytics, then restores the last saved number in display
        /// form.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            Analytics.TrackState("dordedex:health4me:contact us:call me later", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:contact us:call me later"));
            var phoneNumber = SharedPreferencesUtil.GetSavedPhoneNumber(Activity);
            // Example: saved digits 3121234567 become "312 - 1234567" after the first insert, and
            // then "312 - 123 - 4567" after the insert at 9 (three digits, a three-character
            // separator, three digits).
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                // Format = : 312 - 123 - 4567
                phoneNumber = phoneNumber.Insert(3, " - ");
                phoneNumber = phoneNumber.Insert(9, " - ");
                phoneNumberEditText.Text = phoneNumber;
                // Puts the cursor at the end so further typing appends.
                phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
            }
        }

        /// <summary>
        /// Refreshes the hours line whenever a different reason is picked.
        /// </summary>
        private void ReasonSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var availability = GetHoursForSelectedReason();
            availabilityTextView.Text = availability;
        }

        private void setupUI()
        {
            reasonLabelTextview.Text = Localization.SharedLocalization.GetString("ContactUs_Reason");
            // This first visibility is replaced near the end of setupUI by the check on the reason
            // count.
            SetReasonFieldVisibile(Configuration.SharedConfiguration.IsVisionOn() && !Configuration.SharedConfiguration.IsCandSUser() ? ViewStates.Visible : ViewStates.Gone);

            scheduleCallBackTitle.Text = Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackTitle");

            scheduleCallBackTextLine1.Text = Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackText1");
            scheduleCallBackTextLine2.SetLinkTextColor(BrandManager.GetPrimaryColor());

            // The spinner has no adapter yet at this point, so with more than one reason
            // SelectedItem is null and the switch's default gives the medical hours.
            if (Configuration.SharedConfiguration.IsEandIUser() || Configuration.SharedConfiguration.IsCandSUser())
            {
                var availability = string.Empty;
                availability = GetHoursForSelectedReason();
                availabilityTextView.Text = availability;
            }

            var setupTextLine2 = new SpannableString(Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackText2"));
            try
            {
                var clickableClickHere = new StringClickableSpan();
                clickableClickHere.Click += (v) =>
                    {
                        ClickHereLink_Click(v);
                    };
                var clickHereStart = Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackText2").IndexOf(Localization.SharedLocalization.GetString("Common_ClickHere"), StringComparison.OrdinalIgnoreCase);
                var clickHereLength = Localization.SharedLocalization.GetString("Common_ClickHere").Length;
                setupTextLine2.SetSpan(clickableClickHere, clickHereStart, clickHereStart + clickHereLength, SpanTypes.ExclusiveExclusive);
            }
            catch (Exception) { }

            scheduleCallBackTextLine2.TextFormatted = setupTextLine2;
            // A ClickableSpan only receives taps when the TextView has a LinkMovementMethod.
            scheduleCallBackTextLine2.MovementMethod = new LinkMovementMethod();

            phoneNumberLabel.Text = Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackPhoneNumberLabel");

            dateLabel.Text = Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackDateLabel");

            timeLabel.Text = Localization.SharedLocalization.GetString("ContactUs_ScheduleCallBackTimeLabel");

            // Takes the shape layer out of the button drawable and gives it the brand's primary
            // color for both stroke and fill, with white text on top.
            GradientDrawable buttonBackground = (((LayerDrawable)ContextCompat.GetDrawable(Activity, Resource.Drawable.border_box_btn_design)).FindDrawableByLayerId(Resource.Id.cpbtn_box)) as GradientDrawable;
            buttonBackground.SetStroke(5, BrandManager.GetPrimaryColor());
            buttonBackground.SetColor((int)BrandManager.GetPrimaryColor());
            scheduleCallBackButton.Background = buttonBackground;
            scheduleCallBackButton.SetTextColor(Android.Graphics.Color.White);

            // Shows the initial date and time, which start at now.
            SetVisibileDate(selectedDate);
            SetVisibleTime(selectedHour, selectedMin);

            SetTextColors();

            List<string> reasonValues = GetReasonValues();

            // Example: with medical and dental both on the list has two entries, so the picker
            // shows unless the user is a CandS user; with one entry or none it stays hidden.
            SetReasonFieldVisibile(reasonValues.Count > 1 && !Configuration.SharedConfiguration.IsCandSUser()? ViewStates.Visible : ViewStates.Gone);

            var reasonAdapter = new GenericSpinnerAdapter(Activity, reasonValues);
            reasonValueSpinner.Adapter = reasonAdapter;
        }

        /// <summary>
        /// Builds the reason list in a fixed order of Medical, Dental, Vision; it is empty when
        /// none of them are on. These exact strings are what GetHoursForSelectedReason and
        /// SubmitEasyConnectCall compare against.
        /// </summary>
        private List<string> GetReasonValues()
        {
            List<string> reasons = new List<string>() ;

            if(Configuration.SharedConfiguration.IsMedicalCoverageOn())
            {
                reasons.Add("Medical");
            }
            if (Configuration.SharedConfiguration.IsDentalOn())
            {
                reasons.Add("Dental");
            }
            if (Configuration.SharedConfiguration.IsVisionOn())
            {
                reasons.Add("Vision");
            }

            return reasons;
        }

        /// <summary>
        /// With zero or one reason, shows the general hours with no prefix, using
        /// parseContactUsDate; otherwise picks the hours for the spinner's current item, and
        /// anything unmatched, including null, gets medical hours.
        /// </summary>
        private string GetHoursForSelectedReason()
        {
            var availability = string.Empty;

            if(GetReasonValues().Count <= 1)
            {
                availability = ContactUsUtilities.GetAvailableHoursString(ContactUsUtilities.parseContactUsDate(StartTime),
                                                                            ContactUsUtilities.parseContactUsDate(EndTime),
                                                                            DaysOfOperation,
                                                                            TimeZone);
            }
            else
            {
                switch ((string)reasonValueSpinner.SelectedItem)
                {
                    case "Dental":
                        availability = GetDentalHours();
                        break;
                    case "Medical":
                        availability = GetMedicalHours();
                        break;
                    case "Vision":
                        availability = GetVisionHours();
                        break;
                    default:
                        availability = GetMedicalHours();
                        break;
                }
            }

            return availability;
        }

        private string GetVisionHours()
        {
            // A null VisionHours leaves just the prefix followed by ": ".
            return Localization.SharedLocalization.GetString("ContactUs_Vision_Reason") + ": " + VisionHours;
        }

        private string GetDentalHours()
        {
            return Localization.SharedLocalization.GetString("ContactUs_Dental_Reason") + ": " + DentalHours;
        }

        /// <summary>
        /// Returns empty when all four inputs are null. Otherwise it parses with DateTime.Parse
        /// under the current culture; a null or unparsable StartTime or EndTime throws, and the
        /// catch logs it and returns empty.
        /// </summary>
        private string GetMedicalHours()
        {
            var availability = string.Empty;

            if (StartTime != null || EndTime != null || DaysOfOperation != null || TimeZone != null)
            {
                try
                {
                    availability = Localization.SharedLocalization.GetString("ContactUs_Medical_Reason") + ": " + ContactUsUtilities.GetAvailableHoursString(DateTime.Parse(StartTime),
                                                            DateTime.Parse(EndTime),
                                                            DaysOfOperation,
                                                            TimeZone);
                }
                catch (Exception e)
                {
                    availability = string.Empty;
                    System.Console.WriteLine("ScheduleCallBackFragment.cs - Error when parsing start/end date" + e.StackTrace);
                }
            }

            return availability;
        }

        /// <summary>
        /// Title and labels take the brand font color, and body text takes a fixed dark gray; the
        /// availability line is also bolded.
        /// </summary>
        private void SetTextColors()
        {
            var titleColor = BrandManager.GetFontColor();
            var normalColor = Android.Graphics.Color.ParseColor("#4d4d4d");
            scheduleCallBackTitle.SetTextColor(titleColor);
            scheduleCallBackTextLine1.SetTextColor(normalColor);
            scheduleCallBackTextLine2.SetTextColor(normalColor);
            availabilityTextView.SetTextColor(normalColor);
            availabilityTextView.SetTypeface(null, TypefaceStyle.Bold);
            phoneNumberLabel.SetTextColor(titleColor);
            dateLabel.SetTextColor(titleColor);
            phoneNumberEditText.SetTextColor(normalColor);
            enterDateTextView.SetTextColor(normalColor);
            timeLabel.SetTextColor(titleColor);
            enterTimeTextView.SetTextColor(normalColor);
            phoneNumberLabel.SetTextColor(titleColor);
            phoneNumberEditText.SetTextColor(normalColor);
        }

        /// <summary>
        /// Keeps the field in the "ddd - ddd - dddd" form as the user types. On growth, a length of
        /// 3 or 9 means a group was just finished, so the separator is appended. A length of 4 or
        /// 10 means a digit came right after a group with no separator, so one is inserted before
        /// that digit.
        /// </summary>
        public void PhoneNumberEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // Setting Text below raises both events again. The new lengths (6, 7, 12, 13 on
            // growth, 2 and 8 on shrink) match no branch, so the re-entry stops after one pass.
            if (beforeText.Length < phoneNumberEditText.Text.Length)
            {
                if (phoneNumberEditText.Text.Length == 3 || phoneNumberEditText.Text.Length == 9)
                {
                    phoneNumberEditText.Text = phoneNumberEditText.Text + " - ";
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 4)
                {
                    var phone = phoneNumberEditText.Text.Insert(3, " - ");
                    phoneNumberEditText.Text = phone;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 10)
                {
                    var phone = phoneNumberEditText.Text.Insert(9, " - ");
                    phoneNumberEditText.Text = phone;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
            }
            else if (beforeText.Length > phoneNumberEditText.Text.Length)
            {
                // Example: backspacing "312 - " leaves "312 -" (5 characters); Remove(2) keeps
                // "31", so the rest of the separator and the digit before it go together.
                if (phoneNumberEditText.Text.Length == 5 || phoneNumberEditText.Text.Length == 11)
                {
                    phoneNumberEditText.Text = phoneNumberEditText.Text.Remove(phoneNumberEditText.Text.Length - 3);
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 0)
                {
                    // Clearing the field also forgets the saved number, so OnResume will not
                    // restore it.
                    SharedPreferencesUtil.DeletePhoneNumber(Activity);
                }
            }
        }

        /// <summary>
        /// Reads selectedDate, which both callers pass in. The month is always an English
        /// abbreviation because of the invariant culture, and the suffix comes from
        /// DateUtilities.GetDaySuffix; for example, the 3rd of a March shows as "Mar 3rd" followed
        /// by the year.
        /// </summary>
        private void SetVisibileDate(DateTime inDate)
        {
            var text = string.Format("{2} {0}{1} {3}",
                                      selectedDate.Day,
                                      DateUtilities.GetDaySuffix(selectedDate.Day),
                                      selectedDate.ToString("MMM", CultureInfo.InvariantCulture),
                                      selectedDate.ToString("yyyy"));
            enterDateTextView.Text = text;
        }

        /// <summary>
        /// Opens the explanation alert that has only an OK button; OK closes it.
        /// </summary>
        public void ClickHereLink_Click(View view)
        {
            ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksTitle"), Localization.SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksDescription"),
                Localization.SharedLocalization.GetString("Common_OK"), () => DismissAlert(), "", null);
        }

        public void PhoneNumberEditText_BeforeTextChanged(object sender, TextChangedEventArgs e)
        {
            beforeText = (sender as EditText).Text;
        }

        /// <summary>
        /// Any editor action on the number field, such as Done, submits the same way as the button.
        /// </summary>
        public void PhoneNumberEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            ValidateAndCallPhoneNumber();
        }
        /// <summary>
        /// Each branch starts only one step. When permission or settings change,
        /// OnRequestPermissionsResult or OnActivityResult continues the chain, so only the last
        /// branch submits directly.
        /// </summary>
        public void ValidateAndCallPhoneNumber()
        {
            // Only Validate for Number field here
            if (!PhoneNumber.IsValid(phoneNumberEditText.Text, false))
            {
                phoneNumberEditText.Error = Localization.SharedLocalization.GetString("Common_InvalidPhoneNumber");
                return;
            }

            if (!locationUtilities.HasLocationPermission())
            {
                locationUtilities.RequestLocationPermission();
            }
            else if (!locationUtilities.isLocationServicesEnabled())
            {
                locationUtilities.RequestGPSSettings();
            }
            else
            {
                CallTalkWithUsApi();
            }
        }

        private void ScheduleCallButton_Click(object sender, EventArgs e)
        {
            ValidateAndCallPhoneNumber();
        }

        /// <summary>
        /// Shows the loading dialog first. If a fix is already known, it submits with the first
        /// address line. Otherwise a one-shot one-second timer checks again, re-asks for GPS
        /// settings and restarts. After the third tick without a fix it submits with no location.
        /// </summary>
        public async void CallTalkWithUsApi(string location = "")
        {
            loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_SubmittingCallMeLater"));
            try
            {
                // This local instance is used only to turn the location into an address; the
                // permission and service checks use the field.
                LocationUtilities locationUtilies = new LocationUtilities(Activity, this);
                if (locationUtilities.HasLocationPermission() && locationUtilities.isLocationServicesEnabled())
                {

                    if (currentLocation != null)
                    {
                        SubmitEasyConnectCall(locationUtilies.latlongToAddress(currentLocation).GetAddressLine(0));
                    }
                    else
                    {
                        // With AutoReset off, each Start gives exactly one tick, and the callback
                        // restarts the timer itself when it wants another.
                        timer = new System.Timers.Timer(1000);
                        timer.AutoReset = false;
                        timer.Elapsed += delegate (object sender, ElapsedEventArgs e)
                         {
                             // Elapsed runs on a pool thread, so the work is moved to the UI
                             // thread; if the fragment is no longer attached, the tick is dropped.
                             var activity = Activity;
                             if (activity == null)
                             {
                                 return;
                             }
                             activity.RunOnUiThread(() =>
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
                                         SubmitEasyConnectCall();
                                     }
                                 }
                                 catch (Exception)
                                 {
                                     SubmitEasyConnectCall();
                                 }
                                                              });
                         };
                        timer.Start();
                    }
                }
                else
                {
                    // Permission or location services are missing at this point, so the call goes
                    // out without a location, as it also does after any exception.
                    SubmitEasyConnectCall();
                }
            }
            catch (Exception)
            {
                SubmitEasyConnectCall();
            }
        }
        /// <summary>
        /// Sends the call-back request. The earlier scheduled call for the number is cancelled
        /// first, and a failure of that cancel is ignored so the request still goes out. The dialog
        /// from CallTalkWithUsApi is reused when it is still showing.
        /// </summary>
        private async void SubmitEasyConnectCall(string location = "")
        {
            if (loadingDialog == null || !loadingDialog.IsShowing)
            {
                loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_SubmittingCallMeLater"));
            }
            // An unset spinner, as when the reason field is hidden, counts as Medical.
            var selectedValue = reasonValueSpinner.SelectedItem == null ? "Medical" : reasonValueSpinner.SelectedItem.ToString();

            var phoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);

            // The digits are saved before the request, so OnResume restores them on the next visit
            // whatever the outcome.
            SharedPreferencesUtil.SavePhoneNumber(Activity, phoneNumber);

            // Joins the picked day with the picked hour and minute at zero seconds;
            // GetDifferenceInMinutes turns that into the offset sent to the service.
            var callDate = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day, selectedHour, selectedMin, 0);

            var differenceInMinutes = DateUtilities.GetDifferenceInMinutes(callDate);

            try
            {
                await easyConnectSvc.CancelScheduledCall(phoneNumber, CTS.Token);
            }
            catch (Exception) { }

            var easyConnectPhoneReason = "Claim";
            string groupInteroperabilityId = "";
            string reasonCode = "";
            string gssId = string.Empty;
            // The reason defaults to Claim. GE users switch to Wellness with group HC and reason
            // code NA. A Vision or Dental choice then overrides the reason and code but keeps the
            // group; for example, a GE user choosing Dental sends Dental, HC, DN and Member.
            if (Configuration.SharedConfiguration.IsGEUser())
            {
                easyConnectPhoneReason = "Wellness";
                groupInteroperabilityId = "HC"; // Provider Searh
                reasonCode = "NA"; // Provider Search has reason code "NA"
            }

            if (selectedValue == "Vision")
            {
                easyConnectPhoneReason = "Vision";
                gssId = "Member";
                reasonCode = "OP"; // Provider Search for Opctrical
            }
            else if (selectedValue == "Dental")
            {
                easyConnectPhoneReason = "Dental";
                gssId = "Member";
                reasonCode = "DN"; // Provider Search for Dental
            }
            else
            {
                gssId = "Member";
            }

            // Adding Adobe Tracking for Call Me Later
            Analytics.TrackAction("contact us call me later complete",
                AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:call me later", "dordedex:health4me:contact us", true, "schedule a call back"));
            // Maps the service reason to the lowercase word sent with the analytics action.
            var reason = easyConnectPhoneReason == "Claim" ? "medical" :
                         easyConnectPhoneReason == "Wellness" ? "wellness" :
                         easyConnectPhoneReason == "Vision" ? "vision" :
                         easyConnectPhoneReason == "Dental" ? "dental" : string.Empty;
            Analytics.TrackAction("Reason for callback",
                AdobeAnalyticsHelper.CreateActionAnalyticsWithEvent(true, "health4me:contact us:call me later", "call me later", "Reason for callback", reason));

            var response = await easyConnectSvc.RequestCallBack(phoneNumber,
                                              easyConnectPhoneReason,
                                              Localization.SharedLocalization.GetString("ContactUs_UnknownOrOther"),
                                              differenceInMinutes.ToString() ?? "",
                                              CTS.Token, null, TollFreeNumber, groupInteroperabilityId, reasonCode, gssId, location);

            // The loading dialog is closed before any result alert appears.
            DismissDialog();
            // Success shows the text the service returns, and its OK button finishes the activity;
            // an expired session goes to the app's session handler; any other error shows a
            // generic alert.
            response.OnSuccess(data =>
            {
                ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_CallPlacedTitle"), data,
                    Localization.SharedLocalization.GetString("Common_OK"), () => DismissAlertAndGoBack(), null, null);
            })
            .OnInvalidSession(() =>
            {
                MainApp.Me.HandleSessionExpired(Activity);
            })
            .OnError(ex =>
            {
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"),
                    Localization.SharedLocalization.GetString("Common_ServiceUnavailable"), Localization.SharedLocalization.GetString("Common_OK"), () => DismissAlert(), null, null);
            });
        }

        /// <summary>
        /// Keeps the created dialog in the dialog field so DismissAlert can close it later.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked,
                    string negativeButtonText, Action negativeButtonClicked)
        {
            var builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// The label and the spinner are always shown or hidden together.
        /// </summary>
        private void SetReasonFieldVisibile(ViewStates state)
        {
            reasonValueSpinner.Visibility = state;
            reasonLabelTextview.Visibility = state;
        }

        public void DismissAlert()
        {
            if (dialog != null && dialog.IsShowing)
                dialog.Dismiss();
        }

        /// <summary>
        /// Finishes the whole host activity after a successful request.
        /// </summary>
        private void DismissAlertAndGoBack()
        {
            DismissAlert();
            Activity.Finish();
        }

        private void EnterDateTextView_Click(object sender, EventArgs e)
        {
            // Android's date picker counts months from 0, hence the minus one, which OnDateSet
            // adds back; MinDate blocks days before today.
            DatePickerDialog dialog = new DatePickerDialog(Activity, this, selectedDate.Year, selectedDate.Month - 1, selectedDate.Day);
            dialog.DatePicker.MinDate = DateUtilities.GetDateInMilliseconds(DateTime.Now);
            dialog.Show();
        }

        private void EnterTimeTextView_Click(object sender, EventArgs e)
        {
            // The false argument asks for a 12-hour picker, matching the AM/PM text from
            // SetVisibleTime.
            TimePickerDialog dialog = new TimePickerDialog(Activity, this, selectedHour, selectedMin, false);
            dialog.Show();
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // Keeps the date only; the hour and minute are held separately until submission.
            DateTime date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            selectedDate = date;

            SetVisibileDate(selectedDate);
        }

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            selectedHour = hourOfDay;
            selectedMin = minute;

            SetVisibleTime(selectedHour, selectedMin);
        }

        /// <summary>
        /// Builds the 12-hour label with no space before the suffix and no minutes when they are
        /// zero: 0:05 gives "12:05AM", 12:30 gives "12:30PM", 13:00 gives "1PM", and 9:07 gives
        /// "9:07AM".
        /// </summary>
        private void SetVisibleTime(int hour, int min)
        {
            string time = "";
            string format = AM;

            if (hour >= 12)
            {
                format = PM;
            }
            else if (hour == 0)
            {
                hour = 12;
            }
            
            if (hour > 12)
            {
                hour = hour - 12;
            }

            time += hour.ToString();

            if (min > 0)
            {
                if (min < 10)
                {
                    time = time + ":0" + min.ToString();
                }
                else
                {
                    time = time + ":" + min.ToString();
                }
            }

            time += format;

            enterTimeTextView.Text = time;
        }

        private void DismissDialog()
        {
            if (loadingDialog != null && loadingDialog.IsShowing)
            {
                loadingDialog.Dismiss();
            }
        }

        /// <summary>
        /// Stops and disposes the retry timer and closes both dialogs, so no tick or window
        /// outlives the fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
            }
            DismissDialog();
            loadingDialog = null;
            DismissAlert();
            dialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Stores the first non-null fix and stops updates through disconnectGoogleApiClient; a
        /// pending timer tick then picks it up.
        /// </summary>
        public void OnLocationUpdate(Location location)
        {
            if (location != null)
            {
                currentLocation = location;
                locationUtilities.disconnectGoogleApiClient();
            }
        }

        /// <summary>
        /// When permission is granted and services are on, starts updates and reruns
        /// CallTalkWithUsApi. When services are off, it asks for the setting, and that answer comes
        /// back through OnActivityResult. A denial submits without a location.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                if (requestCode == REQUEST_LOCATION)
                {
                    // An empty grantResults, as happens when the request is cancelled, throws
                    // here, and the catch submits without a location.
                    if (grantResults[0] == Permission.Granted)
                    {
                        if (!locationUtilities.isLocationServicesEnabled())
                        {
                            locationUtilities.RequestGPSSettings();
                        }
                        else
                        {
                            locationUtilities.startLocationUpdates();
                            CallTalkWithUsApi();
                        }
                    }
                    else
                    {
                        SubmitEasyConnectCall();
                    }
                }
            }
            catch (Exception)
            {
                SubmitEasyConnectCall();
            }
        }

        /// <summary>
        /// Answer to the GPS settings request: OK starts updates and retries, and anything else
        /// submits without a location.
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
                    SubmitEasyConnectCall();
                }
            }
        }
    }
}
