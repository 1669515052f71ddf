/*
 * Builds the dashboard's global contact area as three stacked buttons for emergency contact,
 * contact us and destination intelligence, placed in a container inside the inflated layout. Each
 * click first records two analytics states. The emergency and intelligence buttons then open their
 * web view activities, passing a URL resolved from a global path and a title as intent extras. The
 * contact button instead shows a confirmation dialog: its call action opens the phone dialer and
 * its cancel action dismisses the dialog kept in the dialog field.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    public class GlobalDashBoardCallUsSection : LinearLayout
    {
        View parentView;
        Context context;
        /// <summary>
        /// Dialog returned by the last Show call; DismissAlert closes it.
        /// </summary>
        AlertDialog dialog;

        LinearLayout globalEmergencyLayout;
        public GlobalDashBoardCallUsSection(Android.Content.Context context) : base(context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.GlobalDashBoardCallUsSection, null);
            globalEmergencyLayout = (LinearLayout)parentView.FindViewById(Resource.Id.global_emergency_button_layout);

            var emergencyButton = new ImageTextButton(context);
            emergencyButton.AddBottomMarginToButton();
            emergencyButton.BuildButtonUi(Localization.SharedLocalization.GetString("Dashboard_GlobalEmergencyContact"), Color.ParseColor("#D91215"), Color.ParseColor("#D91215"), Color.White, true, Color.White);

            var callUsButton = new ImageTextButton(context);
            callUsButton.AddBottomMarginToButton();
            // Unlike the other two, this button gets a raw icon resource through a different
            // BuildButtonUi overload.
            callUsButton.BuildButtonUi(Localization.SharedLocalization.GetString("Dashboard_GlobalContactUs"), Resource.Raw.iconPhoneWhite, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), Color.White);

            var destinationIntelligenceButton = new ImageTextButton(context);
            destinationIntelligenceButton.AddBottomMarginToButton();
            destinationIntelligenceButton.BuildButtonUi(Localization.SharedLocalization.GetString("Dashboard_DestinationIntelligence"), Color.White, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), true, Color.DarkBlue);

            emergencyButton.Click += emergencyLayout_Click;
            callUsButton.Click += callUsLayout_Click;
            destinationIntelligenceButton.Click += destinationIntelligenceLayout_Click;

            // Buttons are added in this order, which sets their top-to-bottom order; the inflated
            // root is attached to this view last.
            globalEmergencyLayout.AddView(emergencyButton);
            globalEmergencyLayout.AddView(callUsButton);
            globalEmergencyLayout.AddView(destinationIntelligenceButton);
            AddView(parentView);
        }

        void destinationIntelligenceLayout_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:destination intelligence", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:destination intelligence"));
            Com.Adobe.Mobile.Analytics.TrackState("hp button", AdobeAnalyticsHelper.CreateActionAnalytics(true, "hp button", "dordedex:health4me:home", "destination intelligence"));
            // The page address comes from the environment manager for the given path; the activity
            // receives it and a title as string extras.
            string url = EnvManager.Instance.GetGlobalUrlForPath(WebViewConstants.Global.GlobalIntelligence_Intel_Report_URL);
            var intent = new Intent(context, typeof(DestinationIntelligenceWebActivity));
            intent.PutExtra("GlobalMeWebViewURL", url);
            intent.PutExtra("WebViewTitle", "Global Intelligence");
            context.StartActivity(intent);
        }

        void emergencyLayout_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:emergency", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:emergency"));
            Com.Adobe.Mobile.Analytics.TrackState("hp button", AdobeAnalyticsHelper.CreateActionAnalytics(true, "hp button", "dordedex:health4me:home", "emergency contact"));
            string url = EnvManager.Instance.GetGlobalUrlForPath(WebViewConstants.Global.LocalAuthorities);
            var intent = new Intent(context, typeof(EmergencyWebViewActivity));
            intent.PutExtra("GlobalMeWebViewURL", url);
            intent.PutExtra("WebViewTitle", "Local Authorities");
            context.StartActivity(intent);
        }

        void callUsLayout_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:assistance service request", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:assistance service request"));
            Com.Adobe.Mobile.Analytics.TrackState("hp button", AdobeAnalyticsHelper.CreateActionAnalytics(true, "hp button", "dordedex:health4me:home", "dordedex:health4me:assistance service request"));
            // Builder wired with the call and cancel callbacks; Show displays the dialog, and the
            // result is kept so DismissAlert can close it.
            AlertDialog.Builder alert = AlertUtils.ShowAlert(context, "Call", "+15555550123", "Call", MakePhoneCall, "Cancel", DismissAlert);
            alert.Create();
            dialog = alert.Show();
        }

        void MakePhoneCall()
        {
            // ActionDial opens the dialer with the number filled in and leaves placing the call to
            // the user, so no call permission is needed.
            Android.Net.Uri uri = Android.Net.Uri.Parse("tel:+15555550123");
            Intent intent = new Intent(Intent.ActionDial, uri);
            context.StartActivity(intent);
        }

        void DismissAlert()
        {
            // Skips the dismiss when no dialog was ever shown or it is already closed.
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }
    }
}
