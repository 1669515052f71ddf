using System;
using System.Threading;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    // "Week" tab of PHDStepsActivity: the device's daily values of this week (Monday to Sunday, PHDUtils.GetWeekRange)
    // for the measure the activity shows (getxSwticher: steps, time or miles), one row per day.
    public class PHDWeekFragment : Android.Support.V4.App.Fragment
    {
        protected virtual System.Collections.Generic.List<string> GetRange(DateTime date) { return PHDUtils.GetWeekRange(date); }

        LinearLayout rows;
        CancellationTokenSource CTS;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rows = new LinearLayout(Activity);
            rows.Orientation = Orientation.Vertical;
            return rows;
        }

        public override async void OnStart()
        {
            base.OnStart();
            var activity = Activity as PHDStepsActivity;
            if (activity == null)
                return;

            string uom = activity.getxSwticher() == "time" ? "min" : (activity.getxSwticher() == "miles" ? "miles" : "steps");
            var range = GetRange(DateTime.Now);
            string fromDate = range[0];
            string toDate = range[1];

            CTS = new CancellationTokenSource();
            var personalHealth = App.Resolve<IPersonalHealthDeviceService>();
            ServiceResponse<PersonalHealthDeviceDataResponse> response = await personalHealth.GetPersonalHealthDeviceData(CTS.Token, PersonalHealthDeviceTypeId.fitbit, fromDate, toDate);
            if (CTS.IsCancellationRequested || Activity == null)
                return;

            rows.RemoveAllViews();
            if (response == null || response.Status != ServiceResponseStatus.Success || response.Data?.deviceDataList == null)
            {
                AddRow(Localizations.Localization.SharedLocalization.GetString("Common_NoDataAvailable"));
                return;
            }
            foreach (PersonalHealthDeviceDeviceData deviceData in response.Data.deviceDataList)
            {
                foreach (PersonalHealthDeviceDeviceDataDetails details in deviceData.deviceDataDetails ?? new System.Collections.Generic.List<PersonalHealthDeviceDeviceDataDetails>())
                {
                    if (uom.Equals(details.deviceUom))
                    {
                        DateTime date;
                        string day = DateTime.TryParse(deviceData.measureDate, out date) ? date.ToString("ddd MM/dd") : deviceData.measureDate;
                        AddRow(day + "   " + details.measureValue + " " + uom);
                    }
                }
            }
        }

        public override void OnStop()
        {
            CTS?.Cancel();
            base.OnStop();
        }

        void AddRow(string text)
        {
            TextView row = new TextView(Activity);
            row.Text = text;
            rows.AddView(row);
        }
    }

    // "Month" tab of PHDStepsActivity: the same list over this month (PHDUtils.GetMonthRange)
    public class PHDMonthFragment : PHDWeekFragment
    {
        protected override System.Collections.Generic.List<string> GetRange(DateTime date) { return PHDUtils.GetMonthRange(date); }
    }
}
