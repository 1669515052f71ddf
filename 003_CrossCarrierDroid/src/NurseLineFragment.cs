/*
 * Shows a screen where the user enters a phone number and asks for a nurse to call them back, with
 * the number formatted as it is typed. The fragment's view creation wires the controls and
 * handlers, and OnResume refills the field with a number saved earlier. The Call Me button or any
 * editor action validates the number, then asks the easy-connect service whether a call is already
 * scheduled. If one is pending or in progress, the user may cancel it and continue; otherwise the
 * callback is requested directly. One CancellationTokenSource, cancelled in OnDestroy, makes every
 * pending await stop before it touches the UI.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Graphics;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using static CrossCarrier.Utilities.Format;
using Android.Support.V4.View;
using CrossCarrier.Utilities;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using System.Collections.Generic;
using Android.Support.V4.Widget;
using Newtonsoft.Json;
using System.IO;
using System.Net.Http;
using Android.Support.V4.App;
using Android.Views.InputMethods;
using Android.Text.Method;
using Android.Text.Style;
using Android.Text;

namespace CrossCarrier.Droid
{
    public class NurseLineFragment : Android.Support.V4.App.Fragment
    {
        private TextView nurseLineTitle;
        private TextView nurseLineTextLine1;
        private TextView nurseLineTextLine2;
        private TextView phoneNumberLabel;
        private Button nurseLineCallMeButton;
        private EditText phoneNumberEditText;
        /// <summary>
        /// Holds only the most recent alert from ShowAlert; each new alert replaces it, so
        /// DismissAlert can close only the latest one.
        /// </summary>
        private AlertDialog NurseLineFragment_Dialog_Alert = null;
        /// <summary>
        /// Loading dialog from CallTalkWithUsApi, kept in a field so DismissDialog and OnDestroy
        /// can close it.
        /// </summary>
        private AlertDialog dialog;
        /// <summary>
        /// Text captured just before each edit, so AfterTextChanged can tell typing (longer) from
        /// deleting (shorter).
        /// </summary>
        private string beforeText;

        /// <summary>
        /// Created once per fragment and never replaced; after OnDestroy cancels it, every later
        /// check of IsCancellationRequested is true.
        /// </summary>
        CancellationTokenSource CTS = new CancellationTokenSource();
        CrossCarrier.Services.IEasyConnectService easyConnectSvc;
        public bool HasScheduledCall { get; set; }
        /// <summary>
        /// Passed unchanged to RequestCallBack, together with Comments; both are read only when the
        /// callback is requested, so they must be set before then.
        /// </summary>
        public string TollFreeNumber { get; set; }
		public string Comments { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Resolved once here and used by the scheduled-call check, the cancel request and the
            // callback request.
            easyConnectSvc = CrossCarrier.App.Resolve<IEasyConnectService>();
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_contact_us_nurse_line, container, false);

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ContactUs_Nurseline"));
            }

            // Lets this fragment receive OnOptionsItemSelected, which handles the toolbar home
            // button.
            HasOptionsMenu = true;

            nurseLineTitle = (TextView)view.FindViewById(Resource.Id.contact_us_nurse_line_title_label);
            nurseLineTextLine1 = (TextView)view.FindViewById(Resource.Id.contact_us_nurse_line_text_line_1);
            nurseLineTextLine2 = (TextView)view.FindViewById(Resource.Id.contact_us_nurse_line_text_line_2);
            phoneNumberLabel = (TextView)view.FindViewById(Resource.Id.contact_us_nurse_line_phone_number_label);
            nurseLineCallMeButton = (Button)view.FindViewById(Resource.Id.contact_us_nurse_line_call_me_button);
            phoneNumberEditText = (EditText)view.FindViewById(Resource.Id.contact_us_nurse_line_phone_number_edit_text);

            // The views must be found first, because setupUI writes to all of them.
            setupUI();

            // BeforeTextChanged must be attached as well as AfterTextChanged, because the
            // formatting logic compares against the text it stores.
            phoneNumberEditText.BeforeTextChanged += PhoneNumberEditText_BeforeTextChanged;
            phoneNumberEditText.AfterTextChanged += PhoneNumberEditText_AfterTextChanged;
            phoneNumberEditText.EditorAction += PhoneNumberEditText_EditorAction;
            nurseLineCallMeButton.Click += CallMeButton_Click;

            return view;
        }

        private void setupUI()
        {
            // Setup text
            nurseLineCallMeButton.Text = Localization.SharedLocalization.GetString("ContactUs_CallMe");
            nurseLineTitle.Text = Localization.SharedLocalization.GetString("ContactUs_NurseLineTitle");
            nurseLineTextLine1.Text = Localization.SharedLocalization.GetString("ContactUs_NurseLineText1");
            phoneNumberLabel.Text = Localization.SharedLocalization.GetString("ContactUs_PhoneNumber");

            // Setup Call button appearance
            GradientDrawable callButtonBackground = (GradientDrawable)((LayerDrawable)ContextCompat.GetDrawable(Activity, Resource.Drawable.round_stroke)).FindDrawableByLayerId(Resource.Id.background);
            // Gives the layer a 5-pixel stroke and a fill in the same brand colour, so the button
            // shows as one solid coloured shape.
            callButtonBackground.SetStroke(5, BrandManager.GetPrimaryColor());
            callButtonBackground.SetColor((int)BrandManager.GetPrimaryColor());
            nurseLineCallMeButton.Background = callButtonBackground;

            nurseLineCallMeButton.SetTextColor(Color.White);

            var spanString = new SpannableString(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ContactUs_NurseLineText3"));

            try
            {
                // Makes the "click here" phrase inside the localized sentence open the explanation
                // alert.
                var clickableSpan = new StringClickableSpan();
                clickableSpan.Click += (v) => ClickHereLink_Click(v);

                // The phrase is found case-insensitively. If it is missing, IndexOf returns -1 and
                // SetSpan throws; the empty catch then leaves the sentence as plain text with no
                // link.
                var startIndex = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ContactUs_NurseLineText3").IndexOf(CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_ClickHere"), StringComparison.OrdinalIgnoreCase);
                var length = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_ClickHere").Length;

                spanString.SetSpan(clickableSpan, startIndex, startIndex + length, SpanTypes.InclusiveInclusive);
            }
            catch (Exception) { }
            nurseLineTextLine2.TextFormatted = spanString;
            // Without LinkMovementMethod, the TextView would not send touches to the clickable
            // span.
            nurseLineTextLine2.MovementMethod = new LinkMovementMethod();

            SetTextColors();
        }

        public void ClickHereLink_Click(View view)
        {
            // Only the OK button is given; the empty negative text and null action mean the dialog
            // has a single button.
            ShowAlert(Activity, CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksTitle"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("ContactUs_HowTalkWithUsWorksDescription"), CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_OK"), new Action(DismissAlert), "", null);
        }

        void SetTextColors()
        {
            // Setup text colors
            var fontColor = BrandManager.GetFontColor();
            // The body text uses a fixed gray, while the title and label follow the brand font
            // colour.
            var fontGrayColor = Color.ParseColor("#4d4d4d");

            nurseLineTitle.SetTextColor(fontColor);
            nurseLineTextLine1.SetTextColor(fontGrayColor);
            nurseLineTextLine2.SetTextColor(fontGrayColor);
            phoneNumberLabel.SetTextColor(fontColor);
            phoneNumberEditText.SetTextColor(fontGrayColor);

            phoneNumberLabel.SetTextColor(fontColor);
            phoneNumberEditText.SetTextColor(fontGrayColor);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Recorded each time the screen returns to the foreground, not only on first creation.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:contact us:talk with a nurse", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:contact us:talk with a nurse"));

            var savedPhoneNumber = SharedPreferencesUtil.GetSavedPhoneNumber(Activity);

            if (!string.IsNullOrEmpty(savedPhoneNumber))
            {
                // Rebuilds the display format from the saved digits. For example, 5551234567
                // becomes "555 - 1234567" and then "555 - 123 - 4567". The second insert index
                // assumes the saved value has at least six characters.
                savedPhoneNumber = savedPhoneNumber.Insert(3, " - ");
                savedPhoneNumber = savedPhoneNumber.Insert(9, " - ");
                // Setting Text fires the change handlers, but a length of 16 matches none of their
                // branches, so the value is left as set.
                phoneNumberEditText.Text = savedPhoneNumber;

                // Places the cursor at the end, so further typing appends.
                phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
            }
        }

        void PhoneNumberEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Runs for any editor action the keyboard sends, not only a specific IME action.
            ValidateAndCallPhoneNumber();
        }

        void CallMeButton_Click(object sender, EventArgs e)
        {
            ValidateAndCallPhoneNumber();
        }

        void PhoneNumberEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            // Typing case. After three digits, "555" becomes "555 - " (length 6). After "555 -
            // 123" (length 9), it becomes "555 - 123 - " (length 12). Lengths 4 and 10 catch a
            // digit that arrives right after the separator was removed, e.g. "5551" becomes "555 -
            // 1".
            if (beforeText.Length < phoneNumberEditText.Text.Length)
            {
                if (phoneNumberEditText.Text.Length == 3 || phoneNumberEditText.Text.Length == 9)
                {
                    // Reassigning Text fires both handlers again. The new lengths (6, 12, 7 or 13)
                    // hit no branch, so this does not loop.
                    phoneNumberEditText.Text = phoneNumberEditText.Text + " - ";
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 4)
                {
                    var formatedPhoneNumber = phoneNumberEditText.Text.Insert(3, " - ");
                    phoneNumberEditText.Text = formatedPhoneNumber;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 10)
                {
                    var formatedPhoneNumber = phoneNumberEditText.Text.Insert(9, " - ");
                    phoneNumberEditText.Text = formatedPhoneNumber;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
            }
            else if (beforeText.Length > phoneNumberEditText.Text.Length)
            {
                // Deleting case. When the text shrinks to 5 or 11 characters, it now ends in a
                // partial separator, and the last three characters are dropped.
                if (phoneNumberEditText.Text.Length == 5 || phoneNumberEditText.Text.Length == 11)
                {
                    phoneNumberEditText.Text = phoneNumberEditText.Text.Remove(phoneNumberEditText.Text.Length - 3);
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 0)
                {
                    // Clearing the field fully also forgets the saved number, so OnResume will not
                    // refill it.
                    SharedPreferencesUtil.DeletePhoneNumber(Activity);
                }
            }
        }

        void PhoneNumberEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            beforeText = ((EditText)sender).Text;
        }

        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            // Building the dialog is left to AlertUtils; this method only shows the result and
            // keeps a reference to it.
            AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);

            NurseLineFragment_Dialog_Alert = builder.Create();
            NurseLineFragment_Dialog_Alert.Show();
        }

        private void DismissAlert()
        {
            // Guarded, so it is harmless when no alert exists or the alert is already closed.
            if (NurseLineFragment_Dialog_Alert != null && NurseLineFragment_Dialog_Alert.IsShowing)
            {
                NurseLineFragment_Dialog_Alert.Dismiss();
            }
        }

        private async void ValidateAndCallPhoneNumber()
        {
            // On invalid input, the error is shown on the field and no service call is made.
            if (!PhoneNumber.IsValid(phoneNumberEditText.Text, false))
            {
                phoneNumberEditText.Error = Localization.SharedLocalization.GetString("Common_InvalidPhoneNumber");
                return;
            }
            var extractedPhoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);
            var loadingDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_SubmittingNurseline"), BrandManager.GetPrimaryAccentColor());
            loadingDialog.Show();

            // If the fragment is destroyed during this await, the method returns early and leaves
            // the UI alone.
            var scheduledCallResponse = await easyConnectSvc.GetScheduledCall(extractedPhoneNumber, CTS.Token);
            if (CTS.IsCancellationRequested) return;

            if (scheduledCallResponse != null && scheduledCallResponse.Status == ServiceResponseStatus.Success)
            {
                if (scheduledCallResponse.Data != null && scheduledCallResponse.Data.CurrentStatus != null)
                {
                    // Normalizes the status so variants such as "In Progress" and "inprogress"
                    // match the same case.
                    var status = scheduledCallResponse.Data.CurrentStatus.ToLower().Replace(" ", "");
                    switch (status)
                    {
                        case "inprogress":
                        case "pending":
                            // Yes cancels the existing call and goes on to request a new one; No
                            // just closes the alert.
                            ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_NurseLineScheduledCallTitle"), Localization.SharedLocalization.GetString("ContactUs_NurseLineScheduledCall"), Localization.SharedLocalization.GetString("Common_Yes"), CancelScheduledCallAndConnect, Localization.SharedLocalization.GetString("Common_No"), DismissAlert);
                            break;
                        // Any other status counts as having no blocking call, so the callback is
                        // requested.
                        default:

                            Com.Adobe.Mobile.Analytics.TrackAction("contact us talk with a nurse complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:talk with a nurse", "dordedex:health4me:contact us", true, "talk with a nurse"));
                            CallTalkWithUsApi();
                            break;
                    }
                }
                else
                {
                    Com.Adobe.Mobile.Analytics.TrackAction("contact us talk with a nurse complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:talk with a nurse", "dordedex:health4me:contact us", true, "talk with a nurse"));
                    CallTalkWithUsApi();
                }
            }
            else
            {
                Com.Adobe.Mobile.Analytics.TrackAction("contact us talk with a nurse complete", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:contact us:talk with a nurse", "dordedex:health4me:contact us", true, "talk with a nurse"));
                CallTalkWithUsApi();
            }
            // CallTalkWithUsApi is async void and shows its own loading dialog before its first
            // await. So by the time this dialog closes, the next one is already visible.
            loadingDialog.Dismiss();
        }

        /// <summary>
        /// Runs as the Yes action of the scheduled-call alert. It re-reads the digits from the
        /// field instead of receiving them.
        /// </summary>
        private async void CancelScheduledCallAndConnect()
        {
            // Uses a local dialog, separate from the field, so it does not collide with the one
            // CallTalkWithUsApi shows next.
            var dialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_CancellingScheduledCall"), BrandManager.GetPrimaryAccentColor());
            dialog.Show();
            var extractedPhoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);
            try
            {
                var scheduledCallCanceledResponse = await easyConnectSvc.CancelScheduledCall(extractedPhoneNumber, CTS.Token);
                if (CTS.IsCancellationRequested) return;

                if (scheduledCallCanceledResponse != null && scheduledCallCanceledResponse.Status == ServiceResponseStatus.Success)
                {
                    dialog.Dismiss();
                    // The old call was cancelled, so the new callback request follows right away.
                    CallTalkWithUsApi();
                }
                else
                {
                    dialog.Dismiss();
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("ContactUs_ErrorLoading"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
                }
            }
            catch (Exception)
            {
                // A cancelled token also makes the service throw. In that case the fragment is
                // gone, so no dialog or alert is touched.
                if (CTS.IsCancellationRequested) return;
                dialog.Dismiss();
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("ContactUs_ErrorLoading"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
            }
        }
        private async void CallTalkWithUsApi()
        {
            // Only digits are saved, so OnResume must add the separators again when it restores
            // the value.
            String formattedPhoneNumber = PhoneNumber.ExtractDigits(phoneNumberEditText.Text);

            //Save the phone number so the nurse line fragment can potentially prepopulate the field
            SharedPreferencesUtil.SavePhoneNumber(Activity, formattedPhoneNumber);

            dialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("ContactUs_SubmittingNurseline"), BrandManager.GetPrimaryAccentColor());
            dialog.Show();

            // Sends the digits with localized request-type and reason values and a fixed "0".
            // Comments and TollFreeNumber come from the public properties, and the remaining
            // optional fields are empty.
            var callNurseLineResponse = await easyConnectSvc.RequestCallBack(PhoneNumber.ExtractDigits(phoneNumberEditText.Text), Localization.SharedLocalization.GetString("ContactUs_NurselineType1Parameter"), Localization.SharedLocalization.GetString("ContactUs_UnknownOrOther"), "0", CTS.Token, Comments, TollFreeNumber, "", "", "", "");
            if (CTS.IsCancellationRequested) return;
            
            // The loading dialog is closed before any result alert is shown.
            DismissDialog();
            callNurseLineResponse.OnSuccess((data) =>
            {
                // The success alert shows the service's returned text as its message; OK then
                // closes the whole activity.
                ShowAlert(Activity, Localization.SharedLocalization.GetString("ContactUs_CallPlacedTitle"), data, Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndGoBack, null, null);
            })
            .OnInvalidSession(() =>
            {
                // An expired session is passed to the app-wide handler instead of showing an alert
                // here.
                MainApp.Me.HandleSessionExpired(Activity);
            })
            .OnError((ex) =>
            {
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
            });
        }

        /// <summary>
        /// Used only after a successful request, so confirming the success alert leaves the screen.
        /// </summary>
        private void DismissAlertAndGoBack()
        {
            DismissAlert();
            Activity.Finish();
        }

        private void DismissDialog()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            // Cancelling first makes any pending await return early, before the dialogs below are
            // dismissed and their references dropped.
            CTS.Cancel();
            DismissDialog();
            dialog = null;

            DismissAlert();
            NurseLineFragment_Dialog_Alert = null;

            base.OnDestroy();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The toolbar home button behaves like the system back button; the base method is
                // still called afterwards.
                Activity.OnBackPressed();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
