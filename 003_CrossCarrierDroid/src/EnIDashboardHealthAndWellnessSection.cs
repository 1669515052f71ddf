/*
 * Builds a dashboard card that shows today's step count from a registered Fitbit device or,
 * failing that, a prompt to add a device. The constructor inflates the layout and brands the text
 * and buttons. It starts with the loading indicator visible and both buttons disabled.
 * UpdatePhdSection then queries the device service and switches the card to DisplayStepsView or
 * DisplayAddDeviceView. Each of these hides the indicator and error text and enables its own
 * button, which opens the add-device or steps screen.
 */
using System;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using XamSvg;

namespace CrossCarrier.Droid
{
	public class EnIDashboardHealthAndWellnessSection : FrameLayout
	{
		private View parentView;
		private Context context;
		LinearLayout indicatorContainer;
		TextView errorIndicator;

		TextView dashboardNoDeviceConnectedTextView;
		TextView dashboardSteps;
		TextView dashboardHealthandWellnessLabel;

		LinearLayout phdNoDeviceConnectedCardContainer;
		LinearLayout phdDeviceConnectedCardContainer;
		ImageView phdStepIconImageView;
		Button phdAddDeviceButton;
		Button phdViewStepsButton;

		/// <summary>
		/// Holds the device id read from the first registered device. It keeps its previous value,
		/// starting at 0, when the lookup fails or returns no devices, and it is compared with the
		/// Fitbit type id to choose which view to show.
		/// </summary>
		public int registeredDeviceResponseId = 0;
		IPersonalHealthDeviceService personalHealth;
		/// <summary>
		/// Token source whose token is passed to both service calls in UpdatePhdSection.
		/// </summary>
		private CancellationTokenSource CTS = new CancellationTokenSource();

		public EnIDashboardHealthAndWellnessSection(Context context) :base(context)
		{
			//view setup
			var inflater = (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);
			this.context = context;

			// Inflated with no parent, then attached to this FrameLayout by AddView at the end of
			// the constructor.
			parentView = inflater.Inflate(Resource.Layout.EnIDashboardHealthAndWellnessSectionLayout, null);


			indicatorContainer = (LinearLayout)parentView.FindViewById(Resource.Id.ActionbarIndicatorContainer);
			indicatorContainer.Visibility = Android.Views.ViewStates.Visible;

			errorIndicator = (TextView)parentView.FindViewById(Resource.Id.errorTextView);
			errorIndicator.Text = Localization.SharedLocalization.GetString("Common_GeneralError");

			//Setup the Lebel
			dashboardHealthandWellnessLabel = (TextView)parentView.FindViewById(Resource.Id.Health_And_Wellness_Heading);
			dashboardHealthandWellnessLabel.Text = Localization.SharedLocalization.GetString("Dashboard_HealthAndWellness");
			dashboardHealthandWellnessLabel.ContentDescription = dashboardHealthandWellnessLabel.Text + " " + Localization.SharedLocalization.GetString("Common_Heading");
			phdNoDeviceConnectedCardContainer = (LinearLayout)parentView.FindViewById(Resource.Id.phdNoDeviceConnectedCardContainer);

			phdAddDeviceButton = (Button)parentView.FindViewById(Resource.Id.phdAddDeviceButton);
			phdAddDeviceButton.SetTextColor(BrandManager.GetPrimaryColor());

			dashboardNoDeviceConnectedTextView = (TextView)parentView.FindViewById(Resource.Id.NoDevicedConnectedTxtVew);
			dashboardNoDeviceConnectedTextView.Text = Localization.SharedLocalization.GetString("Phd_NoDevice");

			phdDeviceConnectedCardContainer = (LinearLayout)parentView.FindViewById(Resource.Id.phdDeviceConnectedCardContainer);
			phdStepIconImageView = (ImageView)parentView.FindViewById(Resource.Id.phdStepIconImageView);
			phdViewStepsButton = (Button)parentView.FindViewById(Resource.Id.phdViewStepsButton);
			phdViewStepsButton.SetTextColor(BrandManager.GetPrimaryColor());
			SvgBitmapDrawable stepsIcon = SvgFactory.GetDrawable(this.context.Resources, Resource.Drawable.stepsIcon, 0, 0, null, true);
			phdStepIconImageView.Background = stepsIcon;

			phdViewStepsButton.Background = DrawableUtils.GenerateSelectorDrawableFromColors(
				(int)Color.White,
				(int)Color.LightGray,
				(int)Color.White,
				(int)Color.LightGray,
				0
			);
			// Stays disabled until DisplayStepsView runs, so the steps screen cannot be opened
			// before a successful data response.
			phdViewStepsButton.Enabled = false;

			dashboardSteps = (TextView)parentView.FindViewById(Resource.Id.dashboardSteps);

			phdAddDeviceButton.Background = DrawableUtils.GenerateSelectorDrawableFromColors(
				(int)Color.White,
				(int)Color.LightGray,
				(int)Color.White,
				(int)Color.LightGray,
				0
			);
			phdAddDeviceButton.Enabled = false;

			//button click events
			phdAddDeviceButton.Click += AddDevice_Click;
			phdViewStepsButton.Click += ViewSteps_Click;

			personalHealth = App.Resolve<IPersonalHealthDeviceService>();

			SetFontColors();
			this.AddView(parentView);

		}

		private void SetFontColors()
		{
			Color fontColor = BrandManager.GetFontColor();
			Color secondaryFontColor = BrandManager.GetSecondaryFontColor();
			errorIndicator.SetTextColor(fontColor);
			dashboardNoDeviceConnectedTextView.SetTextColor(fontColor);

			dashboardSteps.SetTextColor(fontColor);
		}

		/// <summary>
		/// Switches to the no-device card and enables the add button, which has stayed disabled
		/// since construction.
		/// </summary>
		public void DisplayAddDeviceView()
        {
			//replace to the phd single line frame layout
			errorIndicator.Visibility = ViewStates.Gone;
			phdNoDeviceConnectedCardContainer.Visibility = ViewStates.Visible;
			phdDeviceConnectedCardContainer.Visibility = ViewStates.Gone;
			indicatorContainer.Visibility = Android.Views.ViewStates.Gone;
			phdAddDeviceButton.Enabled = true;
		}

		public void DisplayStepsView()
		{
			//replace the view with the phd steps display
			errorIndicator.Visibility = ViewStates.Gone;
			phdNoDeviceConnectedCardContainer.Visibility = ViewStates.Gone;
			phdDeviceConnectedCardContainer.Visibility = ViewStates.Visible;
			indicatorContainer.Visibility = Android.Views.ViewStates.Gone;
			phdViewStepsButton.Enabled = true;
		}

		public async void UpdatePhdSection(CancellationToken cToken)
		{			
			// The query window runs from midnight today to midnight tomorrow in local time. Both
			// dates are formatted with the sortable "s" pattern, and dateFormatConverter then
			// replaces their time part with T00:00:00.
			DateTime todaysDate = DateTime.Now;
			DateTime todaysDatePlus = todaysDate.AddDays(1);
			string todaysDateS = todaysDate.ToString("s");
			string todaysDatePlueS = todaysDatePlus.ToString("s");

			todaysDateS = dateFormatConverter(todaysDateS);
			todaysDatePlueS = dateFormatConverter(todaysDatePlueS);

			ServiceResponse< PHDRegisteredDevices> callResponseObj = await personalHealth.GetPHDRegisteredDevices(CTS.Token);
			if (callResponseObj != null && callResponseObj.Status == ServiceResponseStatus.Success)
			{
				PHDRegisteredDevices devicesObj = callResponseObj.Data;
				if (devicesObj.devices.Count > 0)
				{
					//Take the first registeres device
					registeredDeviceResponseId = Convert.ToInt32(devicesObj.devices[0].deviceId);
				}
			}

			// Any id other than the Fitbit type, including the initial 0, leads to the add-device
			// view without a data request.
			if (registeredDeviceResponseId == (int)PersonalHealthDeviceTypeId.FitBit)
			{
				ServiceResponse<PersonalHealthDeviceDataResponse> callResponse = await personalHealth.GetPersonalHealthDeviceData(
					CTS.Token,
					PersonalHealthDeviceTypeId.FitBit,
					todaysDateS,
					todaysDatePlueS
				);
				PersonalHealthDeviceDataResponse devicesDataObj = callResponse?.Data;
				if (callResponse != null && callResponse.Status == ServiceResponseStatus.Success)
				{
					// Every steps entry across all devices and detail lists overwrites the label,
					// so the last one in list order wins.
					for (int i = 0; i < devicesDataObj.deviceDataList.Count; i++)
					{
						PersonalHealthDeviceDeviceData device = devicesDataObj.deviceDataList[i];
						for (var d = 0; d < device.deviceDataDetails.Count; d++)
						{
							PersonalHealthDeviceDeviceDataDetails d_data = device.deviceDataDetails[d];
							if (d_data.deviceUom.Equals("steps"))
							{
								// measureValue is parsed as a double and rounded to the nearest
								// integer, with ties to even, so "1234.7" displays as 1235.
								var val_ = Convert.ToString(Convert.ToInt32(Convert.ToDouble(d_data.measureValue)));
								dashboardSteps.Text = val_;
							}
						}
					}

					// The steps view is shown on any successful response, even if no steps entry
					// was found and the label keeps its previous text.
					DisplayStepsView();
				}
				else
				{
					DisplayAddDeviceView();
				}
			}
			else
			{
				DisplayAddDeviceView();
			}
		}

		private void AddDevice_Click(object sender, EventArgs e)
		{
			Com.Adobe.Mobile.Analytics.TrackAction("device added", AdobeAnalyticsHelper.CreateActionAnalyticsWithStartEvent(true, "health4me:my devices:added", "dordedex:health4me:home"));

			var intent = new Intent(context, typeof(PHDAddDeviceActivity));
			// NewTask combined with ClearTask starts the add-device activity as the root of a
			// fresh task and clears the activities already in that task.
			intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask);
			context.StartActivity(intent);
		}

		private void ViewSteps_Click(object sender, EventArgs e)
		{			
			var intent = new Intent(context, typeof(PHDStepsActivity));
			context.StartActivity(intent);
		}

		/// <summary>
		/// Only makes the error text visible. The card containers and the loading indicator keep
		/// their current state.
		/// </summary>
		public void ShowErrorMessage()
		{
			errorIndicator.Visibility = ViewStates.Visible;
		}

		public void HideErrorMessage()
		{
			errorIndicator.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Cuts the string at the first T when that T is past index 0, then appends T00:00:00. For
		/// "yyyy-MM-ddTHH:mm:ss" this gives "yyyy-MM-ddT00:00:00", and a string with no T just gets
		/// the suffix.
		/// </summary>
		public string dateFormatConverter(string formated)
		{
			int datelen = formated.IndexOf("T");
			if (datelen > 0)
			{
				formated = formated.Substring(0, datelen);
			}

			formated = formated += "T00:00:00";

			return formated;
		}

		public string GetTitle()
		{
			return Localization.SharedLocalization.GetString("Dashboard_HealthAndWellness");
		}
	}
}
