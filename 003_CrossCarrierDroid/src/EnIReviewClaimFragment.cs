/*
 * Shows the claim gathered by the details fragment for review and submits it. The text values come
 * from fields on the host EnIEnterClaimDetailsActivity, and the patient, provider and date are
 * rebuilt in bold. OnStart loads the photo file, shows a rotated copy and keeps a greyscale byte
 * copy for upload. Submit builds a ClaimEandIMedical from the activity fields and those bytes and
 * posts it through IClaimService. It then shows either a thank-you alert that returns to
 * MainActivity or a failure alert, and Cancel goes back to the details form.
 */
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using static Android.Text.TextUtils;
using static Android.Views.View;

using Android.Text;
using Android.Text.Style;
using System;

namespace CrossCarrier.Droid
{
    public class EnIReviewClaimFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Host activity whose fields, written by the details fragment's Continue handler, are the
        /// only source of the claim's text values.
        /// </summary>
        private EnIEnterClaimDetailsActivity activity;
        private TextView claimDetailLabel;
        private TextView patientLabel;
        private TextView patientValue;
        private TextView providerLabel;
        private TextView providerValue;
        private TextView dateOfServiceLabel;
        private TextView dateOfServiceValue;
        private Button submitBtn;
        private Button cancelBtn;
        private ImageView photoImageView;
        private View view;
        private AlertDialog Dialog_Alert;
        /// <summary>
        /// Greyscale image bytes filled in OnStart; they stay null when there is no photo file.
        /// </summary>
        private byte[] frontBitmapBytesGrey;
        private IClaimService claimSvc;


        /// <summary>
        /// Set by the details fragment before this one is shown; a null or empty path skips the
        /// photo entirely.
        /// </summary>
        public Java.IO.File _file { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The cast means this fragment can only be hosted by EnIEnterClaimDetailsActivity; any
            // other host throws here.
            activity = (EnIEnterClaimDetailsActivity)Activity;

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_ReviewClaimTitle"));
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.EnIReviewClaimFragment, container, false);

            submitBtn = view.FindViewById<Button>(Resource.Id.submitBtn);
            BrandManager.SetStandardPositiveButtonDrawable(submitBtn, activity);
            submitBtn.Click += Submit_Click;

            cancelBtn = view.FindViewById<Button>(Resource.Id.cancelBtn);
            BrandManager.SetStandardNegativeButtonDrawable(cancelBtn, activity);
            cancelBtn.Click += Cancel_Click;

            claimDetailLabel = view.FindViewById<TextView>(Resource.Id.claimDetailLabelTextView);
            claimDetailLabel.Text = Localization.SharedLocalization.GetString("Claims_EnIClaimDetailLabel");

            patientLabel = view.FindViewById<TextView>(Resource.Id.patientLabelTextView);
            patientLabel.Text = Localization.SharedLocalization.GetString("Claims_Patient");
            patientValue = view.FindViewById<TextView>(Resource.Id.patientTextView);

            providerLabel = view.FindViewById<TextView>(Resource.Id.providerLabelTextView);
            providerLabel.Text = Localization.SharedLocalization.GetString("Claims_Provider");
            providerValue = view.FindViewById<TextView>(Resource.Id.providerTextView);
            // Plain text is set first so the provider and date still show if BoldStrings fails;
            // the patient value has no plain fallback and stays empty then.
            providerValue.Text = activity.providerFacility;

            dateOfServiceLabel = view.FindViewById<TextView>(Resource.Id.dateOfServiceText);
            dateOfServiceLabel.Text = Localization.SharedLocalization.GetString("Claims_DateOfServiceText");
            dateOfServiceValue = view.FindViewById<TextView>(Resource.Id.dateOfService);
            dateOfServiceValue.Text = activity.displayedDate;

            // Runs after the plain values are set and replaces them with bold copies.
            BoldStrings();

            photoImageView = view.FindViewById<ImageView>(Resource.Id.photoImageView);

            // Resolved while the view is built, so it exists before Submit can be clicked.
            claimSvc = App.Resolve<IClaimService>();

            return view;
        }

        public async override void OnStart()
        {
            base.OnStart();
            if(!string.IsNullOrEmpty(_file?.ToString()))
            {
                Bitmap bitmapToBeDisplayed = BitmapHelpers.LoadAndResizeBitmap(_file.ToString(), 500, 500);
                // Rotation uses the file's own URI, and the rotated bitmap is what both the
                // display and the greyscale copy are made from.
                bitmapToBeDisplayed = BitmapHelpers.RotateImageIfRequired(bitmapToBeDisplayed, Android.Net.Uri.FromFile(_file), Activity);
                // The greyscale conversion feeds only the upload bytes; the image view below gets
                // the colour bitmap.
                frontBitmapBytesGrey = await BitmapHelpers.GetBytesFromBitmapAsync(BitmapHelpers.BitmapToGreyScale(bitmapToBeDisplayed));
                photoImageView.SetImageBitmap(bitmapToBeDisplayed);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Fires on every resume, so coming back to this screen records the view again.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:claims:new claim:review:e&i", AdobeAnalyticsHelper.TrackStateWithSiteSectionOnly(true, "dordedex:health4me:claims:new claim:review:e&i", "claims"));
        }
        /// <summary>
        /// An async void handler: the loading dialog spans building and posting the claim and is
        /// dismissed at the end, after whichever alert is shown.
        /// </summary>
        private async void Submit_Click(object sender, EventArgs e)
        {
            var dialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Common_Submitting"), BrandManager.GetPrimaryAccentColor());
            var claimModel = await BuildClaimForSubmission();

            // A null claim means a required activity field was null or building threw; no request
            // is made, and the failure alert shows.
            if (claimModel != null) {
                (await claimSvc.PostNewEnIClaim(claimModel))
                   .OnSuccess(data => {
                        Com.Adobe.Mobile.Analytics.TrackAction("submit claims e&i success", AdobeAnalyticsHelper.CreateActionAnalyticsWithKPI(true, "dordedex:health4me:claims:new claim:review:e&i", true, "dordedex:health4me:claims:new claim e&i", 2, "claim submit e&i:complete success"));
                       // The thank-you alert's OK runs DismissAlertAndReturnToDashboard, so
                       // success leaves the claim flow.
                       ShowAlert(activity, Localization.SharedLocalization.GetString("Common_ThankYou"), Localization.SharedLocalization.GetString("Claims_ThankYouBody"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlertAndReturnToDashboard, null, null);
                   })
                   .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Activity))
                   .OnError(ex => {
                        Com.Adobe.Mobile.Analytics.TrackAction("submit claims e&i error", AdobeAnalyticsHelper.CreateActionAnalyticsWithKPI(true, "dordedex:health4me:claims:new claim:review:e&i", true, "dordedex:health4me:claims:new claim e&i", 2, "claim submit e&i:complete error"));
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_FailureMessage"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
                   });
            }
            else
            {
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_FailureMessage"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
            }
            dialog.Dismiss();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Goes through the activity's back handling, which pops the transaction the details
            // fragment added to the back stack and returns to the form.
            activity.OnBackPressed();
        }

        /// <summary>
        /// Each value gets one bold span over its whole length. Any failure, such as a null
        /// claimRegarding or a date that DateTime.Parse rejects, is swallowed and leaves the rest
        /// as plain text.
        /// </summary>
        void BoldStrings()
        {
            try
            {
                SpannableStringBuilder patientString = new SpannableStringBuilder(activity.claimRegarding);
                // ExclusiveExclusive keeps text inserted at either edge of the span from becoming
                // bold.
                patientString.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, activity.claimRegarding.Length, Android.Text.SpanTypes.ExclusiveExclusive);
                patientValue.TextFormatted = patientString;

                SpannableStringBuilder providerString = new SpannableStringBuilder(activity.providerFacility);
                providerString.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, activity.providerFacility.Length, Android.Text.SpanTypes.ExclusiveExclusive);
                providerValue.TextFormatted = providerString;

                // The displayed MM/dd/yyyy string is parsed and then formatted back to the same
                // pattern before bolding.
                var formatedString = DateTime.Parse(activity.displayedDate).ToString("MM/dd/yyyy");
                SpannableStringBuilder dateOfServiceString = new SpannableStringBuilder(formatedString);
                dateOfServiceString.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, formatedString.Length, Android.Text.SpanTypes.ExclusiveExclusive);
                dateOfServiceValue.TextFormatted = dateOfServiceString;
            } catch (Exception e) { }
        }

        /// <summary>
        /// Returns null when any required activity field is null or any step throws; Submit_Click
        /// treats null as a failure.
        /// </summary>
        async Task<ClaimEandIMedical> BuildClaimForSubmission()
        {
            ClaimEandIMedical claimEandIRequest = null;

            try {
                if(activity.displayedDate != null && activity.claimRegardingsDateOfBirth != null && activity.claimRegarding != null && activity.providerFacility != null)
                {
                    claimEandIRequest = new ClaimEandIMedical();
                    var dateServiceString = activity.formattedDate;
                    claimEandIRequest.DateOfService = dateServiceString;
                    // Base64 of the greyscale bytes from OnStart, so the upload is the grey copy
                    // and not the colour image on screen.
                    var base64Image = Base64.EncodeToString(frontBitmapBytesGrey, Base64Flags.Default);
                    claimEandIRequest.Image = base64Image;
                    // The current culture's long date pattern "D", with EnIClaim appended.
                    claimEandIRequest.ImageName = DateTime.Now.ToString("D") + "EnIClaim";
                    claimEandIRequest.ImageType = "jpg";
                    // The birth date stored by the spinner selection, formatted as yyyy-MM-dd like
                    // the date of service.
                    claimEandIRequest.PatientDateOfBirth = activity.claimRegardingsDateOfBirth.ToString("yyyy-MM-dd");
                    claimEandIRequest.PatientName = activity.claimRegarding;
                    claimEandIRequest.ProviderName = activity.providerFacility;
                } 
            } catch(Exception e)
            {
                claimEandIRequest = null;
            }
            return claimEandIRequest;
        }
        /// <summary>
        /// Stores the dialog in Dialog_Alert so DismissAlert and DismissAlertAndReturnToDashboard
        /// can close it.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, System.Action positiveButtonClicked, string negativeButtonText, System.Action negativeButtonClicked)
        {
            var builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            Dialog_Alert = builder.Create();
            Dialog_Alert.Show();
        }
        private void DismissAlert()
        {
            if (Dialog_Alert != null && Dialog_Alert.IsShowing)
            {
                Dialog_Alert.Dismiss();
            }
        }
        /// <summary>
        /// Navigates only while the alert is still showing. ClearTop with SingleTop brings an
        /// existing MainActivity to the front and finishes the activities above it, this one
        /// included.
        /// </summary>
        private void DismissAlertAndReturnToDashboard()
        {
            if (Dialog_Alert != null && Dialog_Alert.IsShowing)
            {
                Dialog_Alert.Dismiss();
                Intent newIntent = new Intent(Activity, typeof(MainActivity));
                newIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                StartActivity(newIntent);
            }
        }
    }
}
