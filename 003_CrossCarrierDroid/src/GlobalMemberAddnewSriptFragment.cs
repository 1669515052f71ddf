/*
 * Shows the intro screen for adding a prescription by photo. Each label in the
 * FragmentAddnewScript layout gets a localized string, and the terms text is rendered from HTML.
 * The photo button logs an analytics action and opens GlobalMemberRetakePhotoActivity, which does
 * the capture, review and upload. An analytics page state is tracked on every resume, and the
 * toolbar's home item is forwarded to the host activity's OnBackPressed. The fragment expects
 * GlobalMemberAddnewSriptActivity as its host, and the cast of TargetFragment expects it to
 * implement onPhotoClickListener when it is set.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier;
using Android.Content;
using Android.Support.V4.Content;
using Android.Content.PM;
using CrossCarrier.Model;
using static Android.App.AlertDialog;
using Android.Net;
using Android.Graphics;
using Environment = Android.OS.Environment;
using GhostscriptSharp;
using static Android.Widget.AdapterView;
using Com.Workday.Widgets;
using Android.Support.V7.Widget;
using ModernHttpClient;
using static Android.Views.GestureDetector;
using Android.Gms.Gcm;
using Java.IO;
using Android.Util;
using Android.Support.V7.App;
using Com.Adobe.Mobile;
using Android.Views.Accessibility;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using ServiceStatus = CrossCarrier.Services.ServiceResponseStatus;

namespace CrossCarrier.Droid
{
    public class GlobalMemberAddnewSriptFragment : Android.App.Fragment
    {
        /// <summary>
        /// A callback contract for a fragment that wants to be told a picture should be taken; the
        /// fragment is passed to it.
        /// </summary>
        public interface onPhotoClickListener
        {
            void OnTakePictureClick(GlobalMemberAddnewSriptFragment frg);
        }
        GlobalMemberAddnewSriptActivity _activity;
        Button _takeaPhotoClickcBtn;
        View view;
        public const int REQUEST_IMAGE_CAMERA = 3;

        /// <summary>
        /// Taken from TargetFragment in OnCreateView. It is null when no target fragment was set.
        /// </summary>
        onPhotoClickListener handler;
        public const int REQUEST_CAMERA = 0;
        public const int REQUEST_WRITE_EXTERNALSTORAGE = 1;
        Java.IO.File frontImageFile;
        TextView _termsandServiceText, takeaphoto_title, takeaphoto_about_text;
        TextView takeaphoto_needtoknow_text, takeaphoto_prescriptions_text, takeaphoto_label2;
        TextView take_a_photo_description1_text, take_a_photo_description2_text, take_a_photo_description3_text;
        TextView take_a_photo_description4_text, take_a_photo_description5_text, take_a_photo_description6_text;

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The toolbar title is applied before base.OnCreate, and only when the host derives
            // from BaseActivityActionBarActivity.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_AddANewScript"));
            }
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.FragmentAddnewScript, container, false);
            // An explicit cast, so any other host activity throws InvalidCastException.
            _activity = (GlobalMemberAddnewSriptActivity)Activity;
            _termsandServiceText = view.FindViewById<TextView>(Resource.Id.termsofservice);
            // This plain text is replaced further down by the HTML version built from the same
            // key.
            _termsandServiceText.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_TermsOfService");
            takeaphoto_title = view.FindViewById<TextView>(Resource.Id.takeaphoto_title);
            takeaphoto_title.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Title");

            takeaphoto_about_text = view.FindViewById<TextView>(Resource.Id.takeaphoto_about_text);
            takeaphoto_about_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_About");

            takeaphoto_needtoknow_text = view.FindViewById<TextView>(Resource.Id.takeaphoto_needtoknow_text);
            takeaphoto_needtoknow_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_NeedToKnow");

            takeaphoto_prescriptions_text = view.FindViewById<TextView>(Resource.Id.takeaphoto_prescriptions_text);
            takeaphoto_prescriptions_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Prescriptions");

            takeaphoto_label2 = view.FindViewById<TextView>(Resource.Id.takeaphoto_label2);
            takeaphoto_label2.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Label2");

            take_a_photo_description1_text = view.FindViewById<TextView>(Resource.Id.take_a_photo_description1_text); 
            take_a_photo_description1_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Description1");

            take_a_photo_description2_text = view.FindViewById<TextView>(Resource.Id.take_a_photo_description2_text);
            take_a_photo_description2_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Description2");

            take_a_photo_description3_text = view.FindViewById<TextView>(Resource.Id.take_a_photo_description3_text);
            take_a_photo_description3_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Description3");

            take_a_photo_description4_text = view.FindViewById<TextView>(Resource.Id.take_a_photo_description4_text);
            take_a_photo_description4_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Description4");

            take_a_photo_description5_text = view.FindViewById<TextView>(Resource.Id.take_a_photo_description5_text);
            take_a_photo_description5_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Description5");

            take_a_photo_description6_text = view.FindViewById<TextView>(Resource.Id.take_a_photo_description6_text);
            take_a_photo_description6_text.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_Description6");

            _takeaPhotoClickcBtn = view.FindViewById<Button>(Resource.Id.takePhoto);
            _takeaPhotoClickcBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto");
            initQAElements();
            _takeaPhotoClickcBtn.Click += _takeaPhotoClickcBtn_Click;

            string textTOS = Localization.SharedLocalization.GetString("MedicineCabinet_TakeAPhoto_TermsOfService");
            // The two localized strings are joined with a space and parsed as HTML, so any markup
            // in them is rendered as styled text instead of shown literally.
            _termsandServiceText.TextFormatted = Android.Text.Html.FromHtml(textTOS + " " + Localization.SharedLocalization.GetString("MedicineCabinet_TermsAndService"));
            // An explicit cast: null passes through as null, but a target fragment that does not
            // implement onPhotoClickListener throws InvalidCastException.
            handler = (onPhotoClickListener)TargetFragment;
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on each resume, so coming back from the photo screen logs the start state
            // again.
            Analytics.TrackState("health4me:prescriptions:medicine cabinet:add prescripton:start", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:add prescripton:start"));
        }

        void _takeaPhotoClickcBtn_Click(object sender, EventArgs e)
        {
            // The action name, the action page and the current page are passed separately; the
            // page string matches the one tracked in OnResume.
            Analytics.TrackAction("medicine cabinet take a photo", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:medicine cabinet:add a new script:take a photo", "health4me:prescriptions:medicine cabinet:add prescripton:start", ""));
            Intent intent = new Intent(Activity, typeof(GlobalMemberRetakePhotoActivity));
            // Sends a fixed label under the key "AddNewServiceRequest" for the photo activity to
            // read.
            intent.PutExtra("AddNewServiceRequest", "Add a New Script");
            // The photo activity is started normally, not for a result, so nothing flows back to
            // this fragment when it finishes.
            StartActivity(intent);
        }
        public void initQAElements()
        {
            TextView _title = view.FindViewById<TextView>(Resource.Id.takeaphoto_title);
            TextView _about_text = view.FindViewById<TextView>(Resource.Id.takeaphoto_about_text);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The home/up toolbar item acts like the device back button. Since the host activity
            // keeps no back stack, this leaves the activity.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                _activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
