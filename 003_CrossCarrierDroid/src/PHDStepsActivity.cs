/*
 * Shows today's value for one metric of the stored device, above Week and Month tabs. OnCreate
 * styles the toolbar per brand and reads the device id from "PREF_NAME", falling back to the first
 * registered device. It also sets the logo and wires the arrow to a popup menu. OnStart then sets
 * today's date range, resolves IPersonalHealthDeviceService and loads today's values into one list
 * per unit. Choosing steps, time or miles in the popup sets xSwitcher, shows that unit's first
 * value and rebuilds the tab pages. Back and Up both go to MainActivity and finish this activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using CrossCarrier.Services;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using System.Collections.Generic;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using CrossCarrier.Model;
using System;
using System.Threading;
using CrossCarrier.Enums;
using Com.Adobe.Mobile;
using CrossCarrier.DataHolder;
using CrossCarrier.Model.Configuration;
using XamSvg;
using XamSvg.Shared.Cross;
using Android.Graphics;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Locked to portrait; ParentActivity names MainActivity as the Up target, and Up is also
    /// routed in OnOptionsItemSelected.
    /// </summary>
    [Activity(Label = "PHDStepsActivity", ParentActivity = typeof(MainActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PHDStepsActivity : BaseActivityActionBarActivity
    {
        Android.Support.V4.View.ViewPager viewPager;
        CrossCarrier.Services.IPersonalHealthDeviceService personalHealth;
        private Button arrow;
        private Button logoB;

        IMenu menu;
        /// <summary>
        /// Current metric: "steps", "time" or "miles", as set in this file; OnCreate starts it at
        /// "steps".
        /// </summary>
        private string xSwitcher;
        private string deviceId;
        /// <summary>
        /// Filled by setTodaysValues, one list per unit. Entry 0 is the value shown in bigNumber.
        /// </summary>
        List<double> milesL = new List<double>();
        List<int> stepsL = new List<int>();
        List<int> minL = new List<int>();
        /// <summary>
        /// Gets one measureDate per detail record of any unit, so the same date can appear several
        /// times.
        /// </summary>
        List<string> dateL = new List<string>();
        TextView xChanger;
        TextView bigNumber;
        private DateTime todaysDate;
        private DateTime todaysDate_plus1;
        View PHDcolorBarUnderActionBarview;
        

        /// <summary>
        /// Created once in OnCreate and not cancelled in this file; its token is passed to the data
        /// request.
        /// </summary>
        System.Threading.CancellationTokenSource CTS;


        /// <summary>
        /// Runs after OnCreate, so deviceId and the views exist when setTodaysValues starts.
        /// OnStart runs each time the activity becomes visible, so values are fetched again and
        /// appended to lists that are never cleared here, and index 0 keeps the first value loaded.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            todaysDate = DateTime.Now;
            todaysDate_plus1 = todaysDate.AddDays(1);
            // Resolved here rather than in OnCreate. setTodaysValues needs it, so it must stay
            // before that call.
            personalHealth = App.Resolve<IPersonalHealthDeviceService>();
            setTodaysValues();
        }


        protected override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.phd_steps_activity);
            CTS = new System.Threading.CancellationTokenSource();
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            PHDcolorBarUnderActionBarview = FindViewById<View>(Resource.Id.PHDcolorBarUnderActionBar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = "My Steps";
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			// The brand string is compared with enum names. Any other brand keeps the layout's
			// default toolbar and colour-bar styling.
			if (Configuration.SharedConfiguration.GetBrand () == BrandType.DORDEDEX.ToString ()) {
				toolbar.PopupTheme = Resource.Style.HealthDeviceStyle;
				var colorDrawable = new ColorDrawable();
				colorDrawable.Color = new Android.Graphics.Color(ContextCompat.GetColor (this, Resource.Color.DORDEDEXBluePrimary));
				SupportActionBar.SetBackgroundDrawable (colorDrawable);
                PHDcolorBarUnderActionBarview.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.PHDcolorBarUnderActionBar)));
            }
			else if (Configuration.SharedConfiguration.GetBrand () == BrandType.BELRANIX.ToString ()) {
				toolbar.PopupTheme = Resource.Style.BELRANIXHealthDeviceStyle;
				var colorDrawable = new ColorDrawable();
				colorDrawable.Color = new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.BELRANIXBluePrimary));
				SupportActionBar.SetBackgroundDrawable(colorDrawable);
                PHDcolorBarUnderActionBarview.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.BELRANIXUnderNavColor)));
            }

            // Sets the default metric before the user makes any popup choice.
            setxSwticher("steps");

			

			arrow = FindViewById<Button>(Resource.Id.arrow);
			logoB = FindViewById<Button>(Resource.Id.personalHealthLogo);
			xChanger = FindViewById<TextView>(Resource.Id.xChanger);
            bigNumber = FindViewById<TextView>(Resource.Id.bigNumber);

            // A failure reading preferences is swallowed and leaves deviceId null, so the
            // DataHolder fallback runs.
            try
            {
                ISharedPreferences sharedPreferences = Android.App.Application.Context.GetSharedPreferences("PREF_NAME", FileCreationMode.Private);
                deviceId = sharedPreferences.GetString("deviceIdString", string.Empty);
            }
            catch (Exception e)
            {

            }
			
			// Precondition: with no stored id, DataHolder must hold at least one registered
			// device, or devices[0] throws.
			if (string.IsNullOrEmpty(deviceId))
			{
				deviceId = DataHolder.DataHolder.Instance.registeredHealthData.devices[0].deviceId;
			}

			LogoSwither(deviceId);
			var svgImageRight = SvgFactory.GetDrawable(Resources, Resource.Drawable.down_arrow_shevron,
					0, 0, null, true, SvgFillMode.ScaleToFit);
			arrow.SetBackgroundDrawable(svgImageRight);

			// Each click on the arrow opens the metric popup.
			arrow.Click += PopUpInflater;

			Analytics.TrackState("dordedex:health4me:home:personal health device details", AdobeAnalyticsHelper.CreateAnalyticDictionary (true, "dordedex:health4me:home:personal health device details"));

			// Builds the initial tab pages once the metric and views are set.
			ReloadFragment();

			
        }

        /// <summary>
        /// Creates new Week and Month fragments and a new adapter on every call, so it replaces the
        /// pages rather than refreshing them. TabLayout takes its tab labels from the adapter's
        /// "Week" and "Month" titles.
        /// </summary>
        void ReloadFragment()
        {
            Android.Support.V4.App.Fragment[] fragList = new Android.Support.V4.App.Fragment[2];

            fragList[0] = new PHDWeekFragment();
            fragList[1] = new PHDMonthFragment();

            Java.Lang.ICharSequence[] cs = Android.Runtime.CharSequence.ArrayFromStringArray(new string[] { "Week", "Month" });
            viewPager = FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.phd_viewPager);
            viewPager.Adapter = new TabsFragmentPagerAdapter(this, this.SupportFragmentManager, fragList, cs);
            
            TabLayout tabs = FindViewById<TabLayout>(Resource.Id.main_tabs);
            tabs.SetupWithViewPager(viewPager);
            
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.phd_steps_menu, menu);

            return true;
        }



        /// <summary>
        /// Replaces the default back behaviour: starts MainActivity and finishes this activity, so
        /// it is not left on the stack.
        /// </summary>
        public override void OnBackPressed()
        {
            Intent i = new Intent(this, typeof(MainActivity));
            StartActivity(i);
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Handle action bar item clicks here. The action bar will
            // automatically handle clicks on the Home/Up button, so long
            // as you specify a parent activity in AndroidManifest.xml.
            int id = item.ItemId;

            // Up goes through OnBackPressed, so both lead to MainActivity the same way.
            if(id == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            else if(id == Resource.Id.changeDevice)
            {
                Intent i = new Intent(this, typeof(PHDChangeDeviceActivity));
                StartActivity(i);
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Swaps fragment_activity_container's content and records the change on the back stack.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            Android.Support.V4.App.FragmentTransaction fragReplace = this.SupportFragmentManager.BeginTransaction();
            fragReplace.Replace(Resource.Id.fragment_activity_container, fragment);
            fragReplace.AddToBackStack(null);
            fragReplace.Commit();
        }
        /// <summary>
        /// Does nothing while the menu field is null; otherwise shows or hides the filter_set
        /// group.
        /// </summary>
        public void showOverflowMenu (bool showMenu)
		{
			if (menu == null) {
				return;
			}

			menu.SetGroupVisible (Resource.Id.filter_set, showMenu);
		}

		/// <summary>
		/// "1" selects fitbit_logo and "4" selects jawbone_logo. Any other id leaves the logo
		/// button's background unchanged.
		/// </summary>
		private void LogoSwither(string logoS)
		{
			if (logoS == "1")
			{
				var logo = SvgFactory.GetDrawable(Resources, Resource.Drawable.fitbit_logo,
						0, 0, null, true, SvgFillMode.ScaleToFit);
				logoB.SetBackgroundDrawable(logo);
			}
			else if (logoS == "4")
			{
				var logo = SvgFactory.GetDrawable(Resources, Resource.Drawable.jawbone_logo,
						0, 0, null, true, SvgFillMode.ScaleToFit);
				logoB.SetBackgroundDrawable(logo);

			}
		}

        /// <summary>
        /// Requests data only when deviceId is "1"; for other ids the lists and labels stay as they
        /// are. The range runs from today's midnight to tomorrow's midnight, both produced by
        /// dateFormatConverter.
        /// </summary>
        private async void setTodaysValues()//miles,steps,min
        {

            // The "s" format gives yyyy-MM-ddTHH:mm:ss, so both strings contain a "T" for
            // dateFormatConverter to cut at.
            string formattedDate = todaysDate.ToString("s");
            string formattedDate_plus1 = todaysDate_plus1.ToString("s");

            formattedDate = dateFormatConverter(formattedDate);
            formattedDate_plus1 = dateFormatConverter(formattedDate_plus1);

            if (deviceId=="1")//fitbit
            {
                ServiceResponse<PersonalHealthDeviceDataResponse> personalHealthDeviceDataResponse =
                        await personalHealth.GetPersonalHealthDeviceData(CTS.Token, PersonalHealthDeviceTypeId.FitbitId, formattedDate, formattedDate_plus1);

                if (personalHealthDeviceDataResponse != null && personalHealthDeviceDataResponse.Status == ServiceResponseStatus.Success)
                {

                    PersonalHealthDeviceDataResponse data = personalHealthDeviceDataResponse.Data;

                    // Walks every day and every detail in that day. The unit name picks the target
                    // list; details with any other unit add only a date.
                    for (int i = 0; i < data.deviceDataList.Count; i++)
                    {
                        PersonalHealthDeviceDeviceData deviceData = data.deviceDataList[i];

                        for (int j = 0; j < deviceData.deviceDataDetails.Count; j++)
                        {
                            dateL.Add(deviceData.measureDate);
                            PersonalHealthDeviceDeviceDataDetails details = deviceData.deviceDataDetails[j];
                            if (details.deviceUom.Equals("miles"))
                            {
                                milesL.Add(Convert.ToDouble(details.measureValue));
                            }
                            else if (details.deviceUom.Equals("steps"))
                            {
                                // Steps and minutes are parsed as double and cast to int, which
                                // truncates toward zero: "1234.9" becomes 1234.
                                stepsL.Add((int)(Convert.ToDouble(details.measureValue)));
                            }
                            else if (details.deviceUom.Equals("min"))
                            {
                                minL.Add((int)(Convert.ToDouble(details.measureValue)));
                            }
                        }
                    }
                }
                // Runs whether or not the request succeeded. With no steps it shows "0" and leaves
                // the xChanger label unchanged; otherwise it shows the first steps value.
                if (stepsL.Count == 0)
                {
                    bigNumber.Text = "0";
                }
                else
                {
                    xChanger.Text = "STEPS TODAY ";
                    bigNumber.Text = stepsL[0].ToString() ?? "";
                }

            }
        }

        /// <summary>
        /// Keeps the text before the first "T" and appends "T00:00:00", so "yyyy-MM-ddTHH:mm:ss"
        /// becomes "yyyy-MM-ddT00:00:00". With no "T", or a "T" at index 0, the whole input is kept
        /// and the suffix appended: "abc" becomes "abcT00:00:00".
        /// </summary>
        public string dateFormatConverter(string formated)
        {

            int index = formated.IndexOf("T");
            if (index > 0)
            {
                formated = formated.Substring(0, index);
            }
            formated = formated + "T00:00:00";
            return formated;
        }

        /// <summary>
        /// Builds a new popup anchored to the arrow on every click and attaches the selection
        /// handler to that popup.
        /// </summary>
        private void PopUpInflater(object sender, EventArgs e)
        {
            Android.Widget.PopupMenu popup = new Android.Widget.PopupMenu(this, arrow);
            popup.MenuInflater.Inflate(Resource.Menu.ChangeXMenu, popup.Menu);
            popup.Show();
            popup.MenuItemClick += new EventHandler<Android.Widget.PopupMenu.MenuItemClickEventArgs>(OnOptionMenuItemSelected);
        }

        void OnOptionMenuItemSelected(object sender, Android.Widget.PopupMenu.MenuItemClickEventArgs e)
        {

            // Each case sets xSwitcher, then shows the first value for its unit. When the list is
            // empty only the label changes and bigNumber keeps its previous number. ReloadFragment
            // then rebuilds the tab pages after the switch.
            switch (e.Item.ItemId)
            {
                case Resource.Id.stepAct:
                    setxSwticher("steps");

                    if (stepsL.Count != 0)
                    {
                        xChanger.Text = "STEPS TODAY ";
                        bigNumber.Text = stepsL[0].ToString() ?? "";
                    }
                    else
                    {
                        xChanger.Text = "STEPS TODAY";
                    }

                    ReloadFragment();
                    break;
                case Resource.Id.activeTimeAct:
                    setxSwticher("time");

                    if (minL.Count != 0)
                    {
                        xChanger.Text = "TIME TODAY ";
                        bigNumber.Text = minL[0].ToString() ?? "";
                    }
                    else
                    {
                        xChanger.Text = "TIME TODAY";
                    }
                    ReloadFragment();
                    break;
                case Resource.Id.milesAct:
                    setxSwticher("miles");

                    if (milesL.Count != 0)
                    {
                        xChanger.Text = "MILES TODAY";
                        // Miles are shown in the double's default string form.
                        bigNumber.Text = milesL[0].ToString() ?? "";
                    }
                    else
                    {
                        xChanger.Text = "MILES TODAY";
                    }
                    ReloadFragment();
                    break;
            }
        }


        /// <summary>
        /// Returns the metric last chosen in OnOptionMenuItemSelected, or "steps" from OnCreate.
        /// </summary>
        public string getxSwticher()
        {
            return xSwitcher;
        }
        public void setxSwticher(string xSwitcher)
        {
            this.xSwitcher = xSwitcher;
        }

    }
}
