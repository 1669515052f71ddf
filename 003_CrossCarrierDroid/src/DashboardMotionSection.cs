using System;
using System.Threading;
using Android.Content;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    // The dashboard's Motion (fitness device) card: today's steps from the Motion service, kept in the DataHolder;
    // its action opens the Motion details (MotionDetailsActivity).
    public class DashboardMotionSection : LinearLayout
    {
        readonly TextView lastSyncTextView;

        public DashboardMotionSection(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
            AddView(new TextView(context) { Text = GetTitle() });
            AddView(new TextView(context) { Text = Localization.SharedLocalization.GetString("Motion_LastSync") });
            lastSyncTextView = new TextView(context);
            AddView(lastSyncTextView);
            var detailsButton = new Button(context) { Text = Localization.SharedLocalization.GetString("Dashboard_Motion_Action_Message") };
            detailsButton.Click += (sender, e) => context.StartActivity(new Intent(context, typeof(MotionDetailsActivity)));
            AddView(detailsButton);
        }

        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Dashboard_Motion");
        }

        public async void UpdateMotionSectionWithDailySteps(CancellationToken token)
        {
            var today = DateTime.Now;
            var response = await App.Resolve<IMotionService>().GetMotionDailyStepsInfo(today.Day.ToString(), today.Month.ToString(), today.Year.ToString(), token);
            response.OnSuccess(data =>
            {
                DataHolder.DataHolder.Instance.dailyStepsResponse = data;
                UpdateUIForFIT();
            })
            .OnInvalidSession(() => MainApp.Me.HandleSessionExpired(Context));
        }

        public void UpdateUIForFIT()
        {
            var steps = DataHolder.DataHolder.Instance.dailyStepsResponse;
            lastSyncTextView.Text = steps == null ? string.Empty : steps.GetLastSyncTimeDifference();
        }
    }
}
