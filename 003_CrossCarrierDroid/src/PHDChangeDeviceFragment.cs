/*
 * Runs the change-device screen. OnCreateView reads the stored device id from the "PREF_NAME"
 * preferences, or falls back to the first registered device in DataHolder. Each handled button
 * first disconnects the current device with FitbitId when that id is "1", behind a blocking
 * progress dialog. On success it sets the activity's back flag and clears the whole preferences
 * file. The changeFitbit path then fetches a new FitbitId URL, opens it in a browser and starts
 * PHDConnectDeviceActivity with action "change", while changeJawbone stops after clearing. The CTS
 * field, replaced per click and cancelled in OnDestroy, gates every step after an await.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Com.Adobe.Mobile;
using CrossCarrier.DataHolder;
using System.Threading.Tasks;
using Android.Net.Http;
using Android.Webkit;
using Android.Preferences;
using Android.Content.PM;
using XamSvg;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
	public class PHDChangeDeviceFragment : Android.Support.V4.App.Fragment
	{
		View view;
		Button changeFitbit;
		Button changeTrio;
		Button changeJawbone;
		PHDChangeDeviceActivity _activity;
		IPersonalHealthDeviceService personalHealth;
		CancellationTokenSource CTS;
		/// <summary>
		/// Kept as a field across clicks. When deviceID is not "1" no call is made, so the success
		/// check sees what an earlier click left, or null on a first click, which leads to the
		/// "Unable to Disconnect" toast.
		/// </summary>
		ServiceResponse<PersonalHealthDeviceDisconnectDeviceResponse> deviceDisconnect;
		/// <summary>
		/// Stored device id, read once in OnCreateView. Its comparison with "1" decides whether a
		/// disconnect request is sent.
		/// </summary>
		private string deviceID;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Use this to return your custom view for this Fragment
			view = inflater.Inflate(Resource.Layout.phd_change_device, container, false);
			_activity = (PHDChangeDeviceActivity)Activity;
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Devices");
			}
			
			//TrioMotion Change Button is here
			changeTrio = (Button)view.FindViewById(Resource.Id.changeTrio);
			var setLogoTrio = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.trio_motion_logo_change,
					0, 0, null, true, SvgFillMode.ScaleToFit);
			changeTrio.SetBackgroundDrawable(setLogoTrio);


			changeFitbit = (Button)view.FindViewById(Resource.Id.changeFitbit);
			var subLogoFit = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.fitbit_logo,
					0, 0, null, true, SvgFillMode.ScaleToFit);
			changeFitbit.SetBackgroundDrawable(subLogoFit);

			changeJawbone = (Button)view.FindViewById(Resource.Id.changeJawbone);
			var subLogoJaw = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.jawbone_logo,
					0, 0, null, true, SvgFillMode.ScaleToFit);
			changeJawbone.SetBackgroundDrawable(subLogoJaw);

			personalHealth = App.Resolve<IPersonalHealthDeviceService>();

			changeFitbit.Click += LaunchFitBitPage;

			changeJawbone.Click += LaunchJawBonePage;

			// Replaced again at the start of each click handler; OnDestroy cancels whichever
			// source is current.
			CTS = new System.Threading.CancellationTokenSource();

            // A failure reading preferences is swallowed and leaves deviceID null, so the fallback
            // below takes over.
            try
            {
                ISharedPreferences sharedPreferences = Android.App.Application.Context.GetSharedPreferences("PREF_NAME", FileCreationMode.Private);
                deviceID = sharedPreferences.GetString("deviceIdString", string.Empty);
            }
            catch (Exception e)
            {

            }
			

			// Precondition: with no stored id, DataHolder must hold registered health data with at
			// least one device, or devices[0] throws.
			if (string.IsNullOrEmpty(deviceID))
			{
				deviceID = DataHolder.DataHolder.Instance.registeredHealthData.devices[0].deviceId;
			}
			return view;

		}

		private async void LaunchFitBitPage(object sender, EventArgs e)
		{
			CTS = null;
			CTS = new System.Threading.CancellationTokenSource();

			// Indeterminate and not cancelable, so the user cannot dismiss it; only the code below
			// closes it.
			ProgressDialog disconnectProgressDialog = ProgressDialog.Show (Activity, "Status", "Trying to Disconnect the Current Device", true, false);

			if (deviceID=="1")
			{
				deviceDisconnect = await personalHealth.PutPersonalHealthDeviceDisconnectDevice(CTS.Token, PersonalHealthDeviceTypeId.FitbitId);
			}
			// Dismissal and every later step run only when the newest source was not cancelled
			// during the await.
			if (!CTS.IsCancellationRequested)
			{
				disconnectProgressDialog.Dismiss ();

				if (deviceDisconnect != null && deviceDisconnect.Status == ServiceResponseStatus.Success) 
				{
					// Sets the back flag and wipes every key in "PREF_NAME", not only
					// deviceIdString, before the new URL is requested. Both happen even if that
					// later request fails.
					_activity.back=true;
					ClearData();
					// Uses the same CTS, so OnDestroy during this second await also stops the
					// flow.
					ServiceResponse<PersonalHealthDeviceURLResponse> personalHealthDeviceResponse =
										await personalHealth.GetPersonalHealthDeviceUrl (CTS.Token, PersonalHealthDeviceTypeId.FitbitId);

					if (!CTS.IsCancellationRequested) {
						if (personalHealthDeviceResponse != null && personalHealthDeviceResponse.Status == ServiceResponseStatus.Success) {

							try {
								PersonalHealthDeviceURLResponse data = personalHealthDeviceResponse.Data;
								// Opens the browser, waits 4000 ms, then starts the connect screen
								// with action "change", where the add screen sends "add". Any
								// exception here is swallowed and nothing is started.
								ShareToBrowser (data.deviceUrl);
								await Task.Delay (4000);
								Intent i = new Intent (Activity, typeof(PHDConnectDeviceActivity));
								i.PutExtra ("deviceId", "1");
								i.PutExtra ("url", data.deviceUrl);
								i.PutExtra("action", "change");
								Activity.StartActivity (i);
							} catch (Exception ex) {

							}
						} else {
							// This toast covers a failed URL request after a successful
							// disconnect. The preferences are already cleared at this point.
							try {
								if (Context != null) {
									Toast.MakeText (Context, "Error. Please Try Again Later.", ToastLength.Long).Show ();
								}
							} catch (Exception ex) {
							}
						}
					}

				} else {
					try {
						if (Context != null) {
							Toast.MakeText (Context, "Unable to Disconnect Current Device", ToastLength.Long).Show ();
						}
					} catch (Exception ex) {
					}
				}
			}
		}

		private async void LaunchJawBonePage(object sender, EventArgs e)
		{
			CTS = null;
			CTS = new System.Threading.CancellationTokenSource();

			ProgressDialog disconnectProgressDialog = ProgressDialog.Show (Activity, "Status", "Trying to Disconnect the Current Device", true, false);
			if (deviceID=="1")
			{
				// As in LaunchFitBitPage, a deviceID of "1" sends the disconnect with FitbitId.
				deviceDisconnect = await personalHealth.PutPersonalHealthDeviceDisconnectDevice(CTS.Token, PersonalHealthDeviceTypeId.FitbitId);
			}
			// Unlike LaunchFitBitPage, the dialog is closed before the cancellation check, so it
			// closes even if the fragment was destroyed during the call.
			disconnectProgressDialog.Dismiss ();

			if (!CTS.IsCancellationRequested) {
				if (deviceDisconnect != null && deviceDisconnect.Status == ServiceResponseStatus.Success) {
					// On success only the back flag and the preferences are reset. No URL is
					// requested and no screen is started.
					_activity.back = true;
					ClearData ();
				}
				else {
					try {
						if (Context != null) {
							Toast.MakeText (Context, "Unable to Disconnect Current Device", ToastLength.Long).Show ();
						}
					} catch (Exception ex) {
					}
				}
			}
		}

		/// <summary>
		/// Uses the fragment's own FragmentManager and adds the swap to the back stack, so Back
		/// returns to the replaced fragment.
		/// </summary>
		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
		{
			Android.Support.V4.App.FragmentTransaction fragReplace = FragmentManager.BeginTransaction();
			fragReplace.Replace(Resource.Id.fragment_activity_container, fragment);

			fragReplace.AddToBackStack(null);
			fragReplace.Commit();
		}

		/// <summary>
		/// Writes the id under deviceIdString, the key read by OnCreateView and PHDStepsActivity.
		/// Apply updates the in-memory preferences at once and writes to disk in the background,
		/// and errors are swallowed.
		/// </summary>
		private void ShareData(string deviceID)
		{
            try
            {
                ISharedPreferences sharedPreferences = Android.App.Application.Context.GetSharedPreferences("PREF_NAME", FileCreationMode.Private);
                ISharedPreferencesEditor editor = sharedPreferences.Edit();
                editor.PutString("deviceIdString", deviceID);
                editor.Apply();
            }
            catch (Exception e)
            {

            }
		}

		/// <summary>
		/// Clear removes every key in "PREF_NAME" and Commit writes synchronously. Later reads of
		/// deviceIdString return empty, and those readers fall back to DataHolder.
		/// </summary>
		private void ClearData()
		{
            try
            {
                ISharedPreferences sharedPreferences = Android.App.Application.Context.GetSharedPreferences("PREF_NAME", FileCreationMode.Private);

                sharedPreferences.Edit().Clear().Commit();
            }
            catch (Exception e)
            {

            }
		}

		/// <summary>
		/// Resolves all activities that can VIEW the URL and starts the first one with an explicit
		/// BROWSABLE intent. With no match it shows a toast instead.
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

				StartActivity(implicitIntent);
			}
			else
			{
				Toast.MakeText(Context, "Please install web browser to continue.", ToastLength.Long).Show();
			}

		}

		/// <summary>
		/// Cancelling lets a handler still awaiting the service see IsCancellationRequested and
		/// skip its UI work.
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
