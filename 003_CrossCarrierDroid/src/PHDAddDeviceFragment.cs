/*
 * Runs the add-device screen. The addFitBit button asks IPersonalHealthDeviceService for a
 * connection URL with FitbitId and opens that URL in the first app that can view it. Four seconds
 * later it starts PHDConnectDeviceActivity with action "add". A CancellationTokenSource field is
 * replaced on each click and cancelled in OnDestroy, and it decides whether any UI work runs after
 * the service call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Com.Adobe.Mobile;
using CrossCarrier.DataHolder;
using System.Threading.Tasks;
using XamSvg;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
	public class PHDAddDeviceFragment : Android.Support.V4.App.Fragment
	{
		private PHDAddDeviceActivity _activity;
		View view;
		/// <summary>
		/// Replaced on every click and cancelled only in OnDestroy. Code after an await reads this
		/// field, so it sees the newest source, not necessarily the one whose token it passed.
		/// </summary>
		System.Threading.CancellationTokenSource CTS;
		private Button trioMotionButton;
		private Button fitBitButton;
		private Button jawboneButton;
		IPersonalHealthDeviceService personalHealth;

		public override void OnCreate(Bundle savedInstanceState)
		{
			// Marks this fragment's menu items as visible before base setup runs.
			SetMenuVisibility(true);
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Use this to return your custom view for this Fragment
			view = inflater.Inflate (Resource.Layout.phd_addDevice, container, false);
			// The cast throws InvalidCastException unless the host activity is a
			// PHDAddDeviceActivity.
			_activity = (PHDAddDeviceActivity)Activity;
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Devices");
			}
			personalHealth = App.Resolve<IPersonalHealthDeviceService>();

			fitBitButton = (Button)view.FindViewById(Resource.Id.addFitBit);
			// Renders the SVG logo resource scaled to fit and uses it as the button background.
			var logoFit = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.fitbit_logo,
					0, 0, null, true, SvgFillMode.ScaleToFit);
			fitBitButton.SetBackgroundDrawable(logoFit);

			jawboneButton = (Button)view.FindViewById(Resource.Id.addJawbone);
			var logoJaw = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.jawbone_logo,
					0, 0, null, true, SvgFillMode.ScaleToFit);
			jawboneButton.SetBackgroundDrawable(logoJaw);

			// Only the addFitBit button gets a click handler in this method.
			fitBitButton.Click += LaunchFitBitPage;
			return view;

		}



		public override void OnResume()
		{
			base.OnResume();
			Analytics.TrackState("dordedex:health4me:home:personal health devices", AdobeAnalyticsHelper.CreateAnalyticDictionary (true, "dordedex:health4me:home:personal health devices"));

		}
		private async void LaunchFitBitPage(object sender, EventArgs e)
		{
			CTS = null;
			CTS = new System.Threading.CancellationTokenSource();

			ServiceResponse<PersonalHealthDeviceURLResponse> personalHealthDeviceResponse =
							await personalHealth.GetPersonalHealthDeviceUrl(CTS.Token, PersonalHealthDeviceTypeId.FitbitId);

			// If OnDestroy cancelled the source during the await, nothing more runs, so no toast
			// or activity start happens on a destroyed fragment.
			if (!CTS.IsCancellationRequested)
			{
				// A null response or any status other than Success goes to the toast branch.
				if (personalHealthDeviceResponse != null && personalHealthDeviceResponse.Status == ServiceResponseStatus.Success)
				{

					try
					{
						PersonalHealthDeviceURLResponse data = personalHealthDeviceResponse.Data;
						// Opens the URL first, then waits 4000 ms before starting the connect
						// screen. Any exception in this block, including one from ShareToBrowser,
						// is swallowed and no navigation happens.
						ShareToBrowser(data.deviceUrl);
						await Task.Delay(4000);
						Intent i = new Intent(Activity, typeof(PHDConnectDeviceActivity));
						// "1" is the same id value PHDChangeDeviceFragment and PHDStepsActivity
						// compare against to take the FitbitId path.
						i.PutExtra("deviceId", "1");
						i.PutExtra("url", data.deviceUrl);
						i.PutExtra("action", "add");
						Activity.StartActivity(i);

					}
					catch (Exception ex)
					{

					}
				}
				else
				{
					try
					{
						// Context is null once the fragment is detached, so the toast is skipped
						// then.
						if (Context != null)
						{
							Toast.MakeText(Context, "Service is Down, Please Try Again", ToastLength.Long).Show();
						}
					}
					catch (Exception ex)
					{
					}
				}
			}
		}

		/// <summary>
		/// Swaps the content of fragment_activity_container for the given fragment and records the
		/// change on the back stack, so Back restores the previous fragment.
		/// </summary>
		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			Android.Support.V4.App.FragmentTransaction fragReplace = Activity.SupportFragmentManager.BeginTransaction();
			fragReplace.Replace(Resource.Id.fragment_activity_container, fragment);

			fragReplace.AddToBackStack(null);
			fragReplace.Commit();
		}

		/// <summary>
		/// Finds every activity that can VIEW the URL; MatchAll also returns non-default handlers.
		/// It sends an explicit BROWSABLE intent to the first match, or shows a toast when nothing
		/// matches.
		/// </summary>
		private void ShareToBrowser(string Url)
		{
			Android.Net.Uri uri = Android.Net.Uri.Parse(Url);

			Intent intent = new Intent(Intent.ActionView);
			intent.SetData(uri);

			IList<ResolveInfo> resolveInfoList = Activity.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchAll);
			if (resolveInfoList != null && resolveInfoList.Count > 0)
			{

				ActivityInfo activityInfo = resolveInfoList[0].ActivityInfo;
				ComponentName name = new ComponentName(activityInfo.ApplicationInfo.PackageName, activityInfo.Name);

				Intent implicitIntent = new Intent(Intent.ActionView);
				implicitIntent.SetData(uri);
				implicitIntent.AddCategory(Intent.CategoryBrowsable);
				implicitIntent.SetComponent(name);

				// Started through the fragment rather than through the host activity.
				StartActivity(implicitIntent);
			}
			else
			{
				Toast.MakeText(Context, "Please install web browser to continue.", ToastLength.Long).Show();
			}

		}

		/// <summary>
		/// Cancelling lets a pending LaunchFitBitPage see IsCancellationRequested after its await
		/// and stop.
		/// </summary>
		public override void OnDestroy()
		{
			if (CTS != null)
			{
				CTS.Cancel();
			}
			base.OnDestroy();
		}
	}
}
