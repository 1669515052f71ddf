/*
 * Fills the order-confirmation layout with localized texts and reports an analytics page state
 * each time the fragment resumes. Its button goes back to the medicine cabinet by starting
 * MedicationDrawerActivity with ClearTop and NewTask. The toolbar's home item forwards to the host
 * activity's OnBackPressed, which finishes the activity because this fragment is the only
 * back-stack entry. The fragment expects to be hosted by AddNewScriptOrderConfirmActivity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Java.IO;
using Android.Graphics;
using CrossCarrier.Model;
using GhostscriptSharp;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using ModernHttpClient;
using static Android.Widget.AdapterView;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Environment = Android.OS.Environment;
using Java.Util;
using ServiceStatus = CrossCarrier.Services.ServiceResponseStatus;
using CrossCarrier;
using Android.Support.V7.App;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android.Net;
using Android.Views.Accessibility;
using Android.Util;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
    public class AddNewScriptOrderConfirmFragment : Android.App.Fragment
    {
        AddNewScriptOrderConfirmActivity _activity;
        Button _medicineCabinetClickcBtn;
        View view;
        TextView orderconfirm_title, orderconfirm_abouttext, orderconfirm_label1, orderconfirm_label2,orderconfirm_label3;
        Context context;
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Lets OnOptionsItemSelected receive toolbar items, including the home/up item.
            SetHasOptionsMenu(true);

            // The title is set only when the host derives from BaseActivityActionBarActivity; any
            // other host keeps its current toolbar title.
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfimation"));
            }
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.FragmentOrderConfirm, container, false);
            _medicineCabinetClickcBtn = view.FindViewById<Button>(Resource.Id.medicineCabinet);
            _medicineCabinetClickcBtn.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Back");

            orderconfirm_title = view.FindViewById<TextView>(Resource.Id.above_text_orderconfirm);
            orderconfirm_title.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfim");

            orderconfirm_abouttext = view.FindViewById<TextView>(Resource.Id.label_text);
            orderconfirm_abouttext.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmAbout");

            orderconfirm_label1 = view.FindViewById<TextView>(Resource.Id.label_text_1);
            orderconfirm_label1.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmLabel1");

            orderconfirm_label2 = view.FindViewById<TextView>(Resource.Id.label_text_2);
            orderconfirm_label2.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmLabel2");

            orderconfirm_label3 = view.FindViewById<TextView>(Resource.Id.label_text_3);
            orderconfirm_label3.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderConfirmLabel3");


            // An explicit cast, so any other host type throws InvalidCastException here.
            _activity = (AddNewScriptOrderConfirmActivity)Activity;
            // The handler is attached on every OnCreateView, but each call inflates a new view and
            // button, so it is never attached twice to one button.
            _medicineCabinetClickcBtn.Click += _BackmedicineCabinetClickcBtn;
         return view;
        }
        void _BackmedicineCabinetClickcBtn(object sender, EventArgs e)
        {
            Intent intent = new Intent(_activity, typeof(MedicationDrawerActivity));
            // ClearTop removes the activities above an existing MedicationDrawerActivity in its
            // task instead of stacking a second copy. NewTask lets the start go through the flags
            // for task handling.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            _activity.StartActivity(intent);
        }
        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so returning to this screen logs the completion state again.
            Analytics.TrackState("health4me:prescriptions:medicine cabinet:add prescripton:complete", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "health4me:prescriptions:medicine cabinet:add prescripton:complete"));
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Delegates to the activity. With one back-stack entry, that closes the whole
                // confirmation screen.
                _activity.OnBackPressed();
            }
            // The base result is returned even after home is handled, so the activity may also see
            // the event.
            return base.OnOptionsItemSelected(item);
        }

    }
}
