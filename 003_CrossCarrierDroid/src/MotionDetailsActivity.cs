/*
 * Shows a step-tracking screen with a daily and a monthly view, where the host activity places one
 * fragment that loads step data from the motion service and binds it into one shared RecyclerView.
 * The fragment keeps the selected day, the selected month and the current view mode in fields.
 * Arrow buttons, date pickers and the daily/monthly toggle change these fields, call the service,
 * and on success store the response and call UpdateUIForSegmentChange to redraw. Today's daily
 * response is also written to a shared DataHolder cache, which seeds the daily view when the
 * fragment is created. OnResume refetches only while today or the current month is selected.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UrlImageViewHelper;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Android.Support.V7.Widget;
using CrossCarrier.Enums;
using Android.Support.V4.Content;
using Android.Graphics;
using CrossCarrier.Utilities;
using Format = CrossCarrier.Utilities.Format;
using XamSvg;

namespace CrossCarrier.Droid
{
    public class MotionDetailsFragment : Android.Support.V4.App.Fragment, DatePickerDialog.IOnDateSetListener
    {
        /// <summary>
        /// Host activity used for adapters and drawables; set by the one-argument constructor, or
        /// filled in from Activity in OnCreate when the system rebuilds the fragment through the
        /// empty constructor.
        /// </summary>
        MotionDetailsActivity activity;
        public MotionDetailsFragment()
        {
        }
        public MotionDetailsFragment(MotionDetailsActivity activity)
        {
            this.activity = activity;
        }
        Button syncButton;
        Button leftArrowButton;
        Button calenderButton;
        Button rightArrowButton;
        Button dordedexLogo;
        TextView selectDateButton;
        IMotionService motionSvc;
        public MotionDailyStepsResponse motionDailySteps;
        public MotionMonthlyStepsResponse motionMonthlySteps;
        public View mainView;
        public Android.App.AlertDialog loadingIndicatorDialog;
        TextView viewInDORDEDEXMotionApp;
        Button motionDailyBtn;
        Button motionMonthlyBtn;
        /// <summary>
        /// Chooses which branch UpdateUIForSegmentChange and the arrow and date handlers take;
        /// starts as daily in OnActivityCreated.
        /// </summary>
        MotionDisplayStatus presentDisplayStatus;
        public MotionDetailsDailyAdapter dailyAdapter;
        public MotionDetailsMonthlyAdapter monthlyAdapter;
        LinearLayout monthlyLayout;
        LinearLayout monthlyValuesLayout;
        LinearLayout monthlyLabelsLayout;
        TextView MonthlyStepsValue;
        TextView MonthlyStepsLabel;
        TextView MonthlyEarningsValue;
        TextView MonthlyEarningsLabel;
        TextView MonthlyPotentialValue;
        TextView MonthlyPotentialLabel;
        public RecyclerView dailyMonthlyRecycler;
        private RecyclerView.LayoutManager layoutManager;
        public TextView nextfWalkLabel;
        public TextView lastSyncLabel;
        public TextView ytdEarningsLabel;
        public TextView batteryLabel;
        public TextView nextfWalkValue;
        public TextView lastSyncValue;
        public TextView ytdEarningsValue;
        public TextView batteryValue;
        /// <summary>
        /// Day shown in the daily view; it changes only after a successful fetch, so a failed
        /// request leaves the view on the previous day.
        /// </summary>
        DateTime selectedMotionDate;
        /// <summary>
        /// Month shown in the monthly view; set to the first of the month in OnActivityCreated and
        /// UpdateUHCmotionData, so AddMonths from the arrows keeps day 1.
        /// </summary>
        DateTime selectedMotionMonthDate;
        /// <summary>
        /// Lower bound for backward navigation and the date picker's MinDate; set in
        /// OnActivityCreated.
        /// </summary>
        public DateTime motionProgramStartDate;

        Android.App.AlertDialog.Builder errorAlert;
        /// <summary>
        /// Created once per fragment; its token is passed to every service call made here.
        /// </summary>
        CancellationTokenSource CTS;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            motionSvc = App.Resolve<IMotionService>();
            // The cast requires the host to be a MotionDetailsActivity and throws
            // InvalidCastException otherwise.
            activity = activity ?? (MotionDetailsActivity)Activity;
            CTS = new CancellationTokenSource();
        }
        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:health wellness:view motion details", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:health wellness:view motion details"));
            // Runs after OnActivityCreated in the fragment lifecycle, so the selected dates are
            // already set when it compares them with today.
            UpdateUHCmotionData();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The host's OnBackPressed calls Finish, so the up arrow closes the whole screen.
                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
        //DORDEDEX Motion Methods
        public async void UpdateUHCmotionData()
        {
            // Closes any dialog still showing before a new one replaces the loadingIndicatorDialog
            // field.
            DismissActivityDialog();

            var today = DateTime.Now;

            // Refreshes only when the daily view is on today or the monthly view is on the current
            // month; past selections keep their loaded data.
            if (selectedMotionDate.Date == today.Date || (selectedMotionMonthDate.Month == today.Month && selectedMotionMonthDate.Year == today.Year))
            {
                loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog((Android.App.Activity)this.Activity, Localization.SharedLocalization.GetString("Common_Loading..."),
                        BrandManager.GetPrimaryColor());
                loadingIndicatorDialog.Show();

                (await motionSvc.GetMotionDailyStepsInfo(today.Day.ToString(), today.Month.ToString(), today.Year.ToString(), CTS.Token)).OnSuccess((obj) =>
                {
                    // The shared cache is updated only when the day on screen was already today.
                    if (selectedMotionDate.Date == today.Date)
                    {
                        DataHolder.DataHolder.Instance.dailyStepsResponse = obj;
                    }
                    // This runs even when the block was entered only because the month is current,
                    // so the daily view moves back to today.
                    selectedMotionDate = today;
                    motionDailySteps = obj;
                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(Activity);
                });

                // The month is refetched only for the current month, so a past month selected in
                // the monthly view keeps its data.
                if (selectedMotionMonthDate.Month == today.Month && selectedMotionMonthDate.Year == today.Year)
                {
                    (await motionSvc.GetMotionMonthlyStepsInfo(today.Month.ToString(), today.Year.ToString(), CTS.Token)).OnSuccess((obj) =>
                    {
                        selectedMotionMonthDate  = new DateTime(today.Year, today.Month, 1);
                        // The response is trimmed to today's month before it is stored for the
                        // monthly view.
                        obj.FilterMonthlyDataForSelectedMonth(today);
                        motionMonthlySteps = obj;                        
                    }).OnInvalidSession(() =>
                    {
                        MainApp.Me.HandleSessionExpired(Activity);
                    });
                }
                // Dismissed after both requests finish, whatever their outcome, and then the
                // visible view is redrawn with whatever data is now held.
                DismissActivityDialog();
                UpdateUIForSegmentChange();
            }
            

        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            // Only looks up views here; click wiring and initial data binding happen in
            // OnActivityCreated, which runs after this and relies on these fields.
            View mainView = inflater.Inflate(Resource.Layout.motion_details, container, false);
            this.mainView = mainView;
            nextfWalkLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsNextfWalkLabel);
            nextfWalkValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsNextfWalkValue);
            lastSyncLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsBodyLastSyncLabel);
            lastSyncValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsBodyLastSyncValue);
            ytdEarningsLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsYtdEarningsLabel);
            ytdEarningsValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsYtdEarningsValue);
            batteryLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsBatteryLabel);
            batteryValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsBatteryValue);
            viewInDORDEDEXMotionApp = mainView.FindViewById<TextView>(Resource.Id.motionDetailsViewInDORDEDEXTop);
            dailyMonthlyRecycler = mainView.FindViewById<RecyclerView>(Resource.Id.motionDetailsDailyMonthlyRecycler);
            dordedexLogo = mainView.FindViewById<Button>(Resource.Id.motionDetailsLogo);
            syncButton = mainView.FindViewById<Button>(Resource.Id.motionDetailsRightArrowSync);
            leftArrowButton = mainView.FindViewById<Button>(Resource.Id.motionDetailsLeftArrowDate);
            selectDateButton = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthDayButton);
            calenderButton = mainView.FindViewById<Button>(Resource.Id.motionDetailsCalenderButton);
            rightArrowButton = mainView.FindViewById<Button>(Resource.Id.motionDetailsRightArrowDate);
            motionDailyBtn = mainView.FindViewById<Button>(Resource.Id.motionDetailsDailyButton);
            motionMonthlyBtn = mainView.FindViewById<Button>(Resource.Id.motionDetailsMonthlyButton);
            monthlyValuesLayout = mainView.FindViewById<LinearLayout>(Resource.Id.motionDetailsMonthLayoutValues);
            monthlyLabelsLayout = mainView.FindViewById<LinearLayout>(Resource.Id.motionDetailsMonthLayoutLabels);
            MonthlyStepsValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthlyMonthStepsValue);
            MonthlyStepsLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthlyMonthStepsLabel);
            MonthlyEarningsValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthlyMonthEarningsValue);
            MonthlyEarningsLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthlyMonthEarningsLabel);
            MonthlyPotentialValue = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthlyMonthPotentialValue);
            MonthlyPotentialLabel = mainView.FindViewById<TextView>(Resource.Id.motionDetailsMonthlyMonthPotentialLabel);
            monthlyLayout = mainView.FindViewById<LinearLayout>(Resource.Id.motionDetailsFragmentMonthlyCell);
            return mainView;
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Seeds the daily view from the shared cache so something can show before OnResume
            // fetches fresh data.
            motionDailySteps = DataHolder.DataHolder.Instance.dailyStepsResponse;
            selectedMotionDate = DateTime.Now;
            // The month is normalized to day 1 so month comparisons and AddMonths steps stay on
            // month boundaries.
            selectedMotionMonthDate = new DateTime(selectedMotionDate.Year, selectedMotionDate.Month, 1);

            motionProgramStartDate = new DateTime(2018, 1, 1);

            nextfWalkLabel.Text = Localization.SharedLocalization.GetString("Motion_NextFWalk");
            lastSyncLabel.Text = Localization.SharedLocalization.GetString("Motion_LastSync");
            ytdEarningsLabel.Text = Localization.SharedLocalization.GetString("Motion_YTDEarnings");
            batteryLabel.Text = Localization.SharedLocalization.GetString("Motion_Battery");
            viewInDORDEDEXMotionApp.Text = Localization.SharedLocalization.GetString("Motion_ViewIn_DORDEDEX_App");
            viewInDORDEDEXMotionApp.SetTextColor(BrandManager.GetPrimaryColor());
            viewInDORDEDEXMotionApp.PaintFlags = viewInDORDEDEXMotionApp.PaintFlags | PaintFlags.UnderlineText;
            // The text link and the sync button share one handler, which hands the action to the
            // daily adapter.
            viewInDORDEDEXMotionApp.Click += SyncButtonAction;
            dordedexLogo.Background = SvgFactory.GetDrawable(Resources, Resource.Drawable.dordedexSubBrandLogo, 0, 0, null);
            syncButton.Background = SvgFactory.GetDrawable(Resources, Resource.Drawable.sync, 0, 0, null);
            leftArrowButton.Background = SvgFactory.GetDrawable(Resources, Resource.Drawable.chevron_left, 0, 0, null);
            rightArrowButton.Background = SvgFactory.GetDrawable(Resources, Resource.Drawable.chevron_right, 0, 0, null);
            calenderButton.Background = SvgFactory.GetDrawable(Resources, Resource.Drawable.calendar, 0, 0, null);

            leftArrowButton.Click += LeftArrowButtonAction;
            rightArrowButton.Click += RightArrowButtonAction;
            syncButton.Click += SyncButtonAction;
            selectDateButton.Click += SelectNewDateAction;
            calenderButton.Click += SelectNewDateAction;

            motionDailyBtn.Click += DailyButtonAction;
            motionMonthlyBtn.Click += MonthlyButtonAction;

            motionDailyBtn.SetTextColor(BrandManager.GetPrimaryColor());
            motionMonthlyBtn.SetTextColor(BrandManager.GetPrimaryColor());

            layoutManager = new LinearLayoutManager(activity);
            dailyMonthlyRecycler.SetLayoutManager(layoutManager);

            // Only the daily adapter is made up front; the monthly adapter is created in
            // UpdateUIForSegmentChange once monthly data exists.
            dailyAdapter = new MotionDetailsDailyAdapter(motionDailySteps, activity);
            dailyMonthlyRecycler.SetAdapter(dailyAdapter);

            presentDisplayStatus = MotionDisplayStatus.daily;
            selectDateButton.SetTextColor(Color.ParseColor("#196ccf"));
            // The monthly summary row starts hidden because the screen opens in daily mode.
            monthlyLayout.Visibility = ViewStates.Gone;

            SetActiveButton(motionDailyBtn);
            SetInactiveButton(motionMonthlyBtn);
            UpdateUIForSegmentChange();
        }
        public void DailyButtonAction(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:health wellness:view motion details:daily", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:health wellness:view motion details:daily"));
            presentDisplayStatus = MotionDisplayStatus.daily;
            SetActiveButton(motionDailyBtn);
            SetInactiveButton(motionMonthlyBtn);
            // The recycler is shared by both modes; UpdateUIForSegmentChange swaps its adapter
            // rather than hiding it.
            dailyMonthlyRecycler.Visibility = ViewStates.Visible;
            monthlyLayout.Visibility = ViewStates.Gone;
            UpdateUIForSegmentChange();
        }
        public void MonthlyButtonAction(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:health wellness:view motion details:monthly", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:health wellness:view motion details:monthly"));
            presentDisplayStatus = MotionDisplayStatus.monthly;
            SetActiveButton(motionMonthlyBtn);
            SetInactiveButton(motionDailyBtn);
            // Monthly data is fetched only the first time this mode is opened; later switches
            // reuse the stored response.
            if (motionMonthlySteps == null)
            {
                // The returned Task is not awaited, so the redraw below runs first with no monthly
                // data and shows only the month title; the fetch's success handler redraws again
                // once the data arrives.
                UpdateMonthlyMotionStepsForMonth(selectedMotionMonthDate);
            }
            monthlyLayout.Visibility = ViewStates.Visible;
            UpdateUIForSegmentChange();
        }
        private void DismissActivityDialog()
        {
            // Guards against a dialog that was never created or is already closed.
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing == true)
            {

                loadingIndicatorDialog.Dismiss();
            }
        }
        public override void OnDestroy()
        {
            DismissActivityDialog();
            // Drops the reference so the destroyed activity's dialog is not held by the fragment.
            loadingIndicatorDialog = null;
            base.OnDestroy();
        }
        private async Task UpdateDailyMotionStepsForDate(DateTime date)
        {
            // The loading dialog is stored in the shared field, so DismissActivityDialog closes
            // whichever dialog was opened last.
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog((Android.App.Activity)this.Activity, Localization.SharedLocalization.GetString("Common_Loading..."),
                        BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();

            var response = await motionSvc.GetMotionDailyStepsInfo(date.Day.ToString(), date.Month.ToString(), date.Year.ToString(), CTS.Token);
            // Closes the dialog before the result is examined, so it goes away on success, session
            // expiry and error alike.
            DismissActivityDialog();
            response.OnSuccess((obj) =>
            {
                // Only today's response goes into the shared cache; past days are kept only in
                // this fragment.
                if (date.Date == DateTime.Now.Date)
                {
                    DataHolder.DataHolder.Instance.dailyStepsResponse = obj;
                }
                selectedMotionDate = date;
                motionDailySteps = obj;
                // The adapter is given the new response directly and told to rebind before the
                // rest of the screen is redrawn.
                dailyAdapter.motionDailySteps = motionDailySteps;
                dailyAdapter.NotifyDataSetChanged();
                UpdateUIForSegmentChange();
            }).OnInvalidSession(() =>
             {
                 MainApp.Me.HandleSessionExpired(Activity);
             }).OnError((errorData) =>
             {
                 // Any failure other than an expired session shows a generic alert and keeps the
                 // previous date and data.
                 ShowServiceError();
             });
        }
        private async Task UpdateMonthlyMotionStepsForMonth(DateTime date)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog((Android.App.Activity)this.Activity, Localization.SharedLocalization.GetString("Common_Loading..."),
                        BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();

            var response = await motionSvc.GetMotionMonthlyStepsInfo(date.Month.ToString(), date.Year.ToString(), CTS.Token);
            DismissActivityDialog();
            response.OnSuccess((obj) =>
            {
                selectedMotionMonthDate = date;
                // The response is trimmed to the requested month before it replaces the stored
                // monthly data.
                obj.FilterMonthlyDataForSelectedMonth(date);
                motionMonthlySteps = obj;
                UpdateUIForSegmentChange();
            }).OnInvalidSession(() =>
            {
                MainApp.Me.HandleSessionExpired(Activity);
            }).OnError((errorData) =>
            {
                ShowServiceError();
            });
        }
        void ShowServiceError()
        {
            // The OK callback is empty, so the button only closes the alert.
            errorAlert = AlertUtils.BuildAlert(this.Activity, Localization.SharedLocalization.GetString("Common_ServiceIssueMessage"), "",
                Localization.SharedLocalization.GetString("Common_OK"), () =>
                {

                }, "", null);
            errorAlert.Show();
        }
        void UpdateUIForSegmentChange()
        {
            // Each mode sets the arrow states, the date label and the recycler's adapter, so this
            // runs after every data change or mode switch.
            if (presentDisplayStatus == MotionDisplayStatus.daily)
            {
                // Formatted with en-US rules whatever the device locale, so a fifth of January
                // shows as "Jan 05" followed by the four-digit year.
                string selectedDateString = this.selectedMotionDate.ToString("MMM dd yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                if (selectedMotionDate.Date == DateTime.Now.Date)
                {
                    // No future days exist, so forward is disabled on today. Back stays enabled
                    // even at the program start; LeftArrowButtonAction enforces that bound.
                    rightArrowButton.Enabled = false;
                    leftArrowButton.Enabled = true;
                    selectDateButton.Text = " Today " + selectedDateString;
                    // The summary at the top (next walk, last sync, battery, year-to-date
                    // earnings) is refreshed only while today is shown, and the cache is re-synced
                    // with today's data.
                    UpdateMotionDetailsTopSection();
                    DataHolder.DataHolder.Instance.dailyStepsResponse = motionDailySteps;

                }
                else
                {
                    rightArrowButton.Enabled = true;
                    leftArrowButton.Enabled = true;
                    selectDateButton.Text = " " + selectedDateString;
                }

                // The daily adapter is set again because the monthly branch may have put the
                // monthly adapter on the shared recycler.
                dailyMonthlyRecycler.SetAdapter(dailyAdapter);
                dailyAdapter.motionDailySteps = motionDailySteps;
                dailyAdapter.NotifyDataSetChanged();
            }
            else
            {
                // Forward is disabled for the current month, because RightArrowButtonAction would
                // reject the next month anyway.
                if (selectedMotionMonthDate.Month == DateTime.Now.Month && selectedMotionMonthDate.Year == DateTime.Now.Year)
                {
                    rightArrowButton.Enabled = false;
                    leftArrowButton.Enabled = true;
                }
                else
                {
                    rightArrowButton.Enabled = true;
                    leftArrowButton.Enabled = true;
                }
                string selectedDateString = this.selectedMotionMonthDate.ToString("MMMM yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                selectDateButton.Text = " " + selectedDateString;

                // Until monthly data arrives, the summary keeps its previous or empty text and
                // only the month title changes.
                if (motionMonthlySteps != null)
                {
                    string selectedMonth = this.selectedMotionMonthDate.ToString("MMM", CultureInfo.CreateSpecificCulture("en-US"));
                    // Group separators follow the current culture: 12345 steps shows as 12,345
                    // under en-US, and at most two decimals are kept.
                    MonthlyStepsValue.Text = string.Format("{0:#,##0.##}", motionMonthlySteps.monthSteps);
                    MonthlyStepsLabel.Text = Localization.SharedLocalization.GetString("Motion_Monthly_Steps");
                    MonthlyEarningsValue.Text = Format.AsCurrency((motionMonthlySteps.monthEarnings).ToString());
                    // Prefixes the upper-cased month abbreviation, so March gives "MAR " followed
                    // by the localized earnings label.
                    MonthlyEarningsLabel.Text = selectedMonth.ToUpper() + ' ' + Localization.SharedLocalization.GetString("Motion_Monthly_Earnings");
                    MonthlyPotentialValue.SetTextColor(Color.ParseColor("#c8c8c8"));
                    MonthlyEarningsValue.SetTextColor(Color.ParseColor("#35ac39"));
                    MonthlyPotentialValue.Text = Format.AsCurrency((motionMonthlySteps.remainingMonthPotentialEarnings).ToString());
                    MonthlyPotentialLabel.Text = Localization.SharedLocalization.GetString("Motion_Monthly_Potential");
                }

                // The monthly adapter is created lazily on the first redraw that has monthly data,
                // and later redraws reuse it with new data.
                if (monthlyAdapter == null && motionMonthlySteps != null)
                {
                    monthlyAdapter = new MotionDetailsMonthlyAdapter(motionMonthlySteps, activity);
                }

                if (monthlyAdapter != null && motionMonthlySteps != null)
                {
                    dailyMonthlyRecycler.SetAdapter(monthlyAdapter);
                    monthlyAdapter.motionMonthlySteps = motionMonthlySteps;
                    monthlyAdapter.NotifyDataSetChanged();
                }
            }
        }
        void UpdateMotionDetailsTopSection()
        {
            // Requires motionDailySteps to be set; it is called only from the today branch of
            // UpdateUIForSegmentChange.
            nextfWalkValue.Text = motionDailySteps.nextFWalk;
            lastSyncValue.Text = motionDailySteps.lastSync;
            // Appends a percent sign to the raw number, e.g. 80 becomes "80%".
            batteryValue.Text = motionDailySteps.battery.ToString() + '%';
            ytdEarningsValue.Text = Format.AsCurrency(motionDailySteps.ytdearnings);
        }
        void SetActiveButton(Button button)
        {
            //Used for Segment control
            button.SetTextColor(BrandManager.GetPrimaryColor());
            button.Background = ContextCompat.GetDrawable(activity, Resource.Drawable.HeaderCellButtonSelected);
            button.Selected = true;
            button.ContentDescription = button.Text;
        }
        void SetInactiveButton(Button button)
        {
            button.SetTextColor(BrandManager.GetPrimaryColor());
            button.Background = ContextCompat.GetDrawable(activity, Resource.Drawable.HeaderCellButton);
            button.Selected = false;
            // Screen readers hear the localized "not selected" text before the button label, while
            // the active button reads just its label.
            button.ContentDescription = Localization.SharedLocalization.GetString("Common_NotSelected") + " " + button.Text;
        }
        public void SyncButtonAction(object sender, EventArgs e)
        {
            // The null-conditional skips the call if the daily adapter has not been created yet.
            dailyAdapter?.DisplaySyncAction();
        }
        void LeftArrowButtonAction(object sender, EventArgs e)
        {
            if (presentDisplayStatus == MotionDisplayStatus.daily)
            {
                var newDate = selectedMotionDate.AddDays(-(1));
                // A result of zero or more allows the start date itself. From the start date, one
                // day earlier compares below zero and the tap does nothing.
                if (DateTime.Compare(newDate, motionProgramStartDate) >= 0)
                {
                    // Not awaited; the date changes only when the fetch succeeds.
                    UpdateDailyMotionStepsForDate(newDate);
                }
            }
            else
            {
                var newDate = selectedMotionMonthDate.AddMonths(-(1));
                if (DateTime.Compare(newDate, motionProgramStartDate) >= 0)
                {
                    UpdateMonthlyMotionStepsForMonth(newDate);
                }
            }
        }
        void RightArrowButtonAction(object sender, EventArgs e)
        {
            var today = DateTime.Now;
            if (presentDisplayStatus == MotionDisplayStatus.daily)
            {
                var newDate = selectedMotionDate.AddDays(1);
                // The compare includes time of day: a day picked in OnDateSet is at midnight, so
                // stepping from yesterday gives today at midnight, which is before now and
                // allowed.
                if (DateTime.Compare(newDate, today) <= 0)
                {
                    UpdateDailyMotionStepsForDate(newDate);
                }
            }
            else
            {
                var newDate = selectedMotionMonthDate.AddMonths(1);
                // The next month's first day at midnight is always later than now during the
                // current month, so navigation stops at the current month.
                if (DateTime.Compare(newDate, today) <= 0)
                {
                    UpdateMonthlyMotionStepsForMonth(newDate);
                }               
            }
        }

        void SelectNewDateAction(object sender, EventArgs e)
        {
            if (presentDisplayStatus == MotionDisplayStatus.daily)
            {
                var dateComponents = selectedMotionDate;
                // DatePickerDialog counts months from zero, so the month is reduced by one, e.g.
                // March (3) is passed as 2.
                DatePickerDialog dialog = new DatePickerDialog(this.Activity, this, dateComponents.Year, dateComponents.Month - 1, dateComponents.Day)
                {
                    DatePicker = { MaxDate = DateUtilities.GetDateInMilliseconds(DateTime.Now), MinDate = DateUtilities.GetDateInMilliseconds(motionProgramStartDate) }
                };
                dialog.Show();
            }
            else
            {
                // Monthly mode uses a separate month-year picker, which is given the current month
                // and this fragment.
                var dialog = MonthYearPickerDialog.NewInstance(selectedMotionMonthDate, this);
                dialog.Show(this.FragmentManager, "MonthYearPicker");
            }

        }
        public void OnNewMonthSet(DateTime newMonth)
        {
            var today = DateTime.Now;
            // Months after now are ignored; there is no lower bound check here, unlike the left
            // arrow.
            if (DateTime.Compare(newMonth, today) <= 0)
            {
                UpdateMonthlyMotionStepsForMonth(newMonth);
            }           
        }
        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // The picker's month is zero-based, so 0 becomes January; the resulting date has a
            // midnight time of day.
            var date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            UpdateDailyMotionStepsForDate(date);

        }
    }

    /// <summary>
    /// Declares MainActivity as the parent for up navigation from the action bar.
    /// </summary>
    [Android.App.ActivityAttribute(ParentActivity = typeof(MainActivity))]
    public class MotionDetailsActivity : BaseActivityActionBarActivity
    {
        public DisplayMetrics metrics { get; set; }
        Android.Support.V4.App.FragmentTransaction fragmentTx;
        MotionDetailsFragment detailFragment;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            metrics = new Android.Util.DisplayMetrics();

            SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Dashboard_HealthAndWellness"));
            // Passes itself so the fragment has its host before OnCreate; a rebuilt fragment falls
            // back to its Activity instead.
            detailFragment = new MotionDetailsFragment(this);

            ReplaceFragment(detailFragment, "DORDEDEXMotionExpandableFragment");
        }
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            fragmentTx.Replace(Resource.Id.MotionDetailsContainer, fragment, tag);
            // The transaction is added to the back stack, but OnBackPressed calls Finish, so Back
            // closes the activity rather than popping the fragment.
            fragmentTx.AddToBackStack(tag);
            fragmentTx.Commit();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menuSettings, menu);
            
            return true;
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.OnBackPressed();
            }
            else if (item.ItemId == Resource.Id.ActionSettings)
            {
                var intent = new Intent(this, typeof(SettingsActivity));
                StartActivity(intent);
                // Returning true marks the settings tap as handled, so the base class does not
                // process it.
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Ends the activity directly instead of using the default back handling, which would
            // first pop the fragment transaction.
            Finish();
        }
    }


}
