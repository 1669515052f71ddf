/*
 * Shows a PIN entry screen for a personal health device and asks the device service to connect it.
 * OnCreateView reads the device id from the hosting activity's intent, shows the matching logo and
 * wires the Cancel and Connect buttons. Connect_Click sends the PIN only for device id "1". It
 * stores the device id and registration date in shared preferences when the service reports
 * success or when the registered device list confirms the device, then opens PHDStepsActivity.
 * Otherwise it clears those preferences and shows a toast. Cancel goes back to the add or change
 * device screen, chosen by the intent's "action" extra.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Com.Adobe.Mobile;


using CrossCarrier.Services;
using CrossCarrier.Model;
using System.Threading;
using System.Threading.Tasks;
using Android.Support.V4.App;
using Android.Graphics.Drawables;

using Android.Preferences;
using Android.Graphics;

namespace CrossCarrier.Droid
{
    public class PHDConnectDeviceFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set by a direct cast in OnCreateView, so hosting this fragment in any other activity
        /// type throws InvalidCastException there.
        /// </summary>
        PHDConnectDeviceActivity _activity;
        View view;
        String deviceID;
        Button imageLogo;
        Button cancelButton;
        Button connectButton;
        EditText pinEditText;
        IPersonalHealthDeviceService personalHealth;
        /// <summary>
        /// A new source is made on each Connect tap, and its IsCancellationRequested state is
        /// checked after each awaited service call.
        /// </summary>
        CancellationTokenSource CTS;

      
        public override void OnCreate(Bundle savedInstanceState)
        {
            SetMenuVisibility(true);
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.PHDConnectDeviceFragment, container, false);
            // Fields read later by the click handlers are all filled here, so the handlers rely on
            // OnCreateView having run first.
            _activity = (PHDConnectDeviceActivity)base.Activity;

            // The toolbar title is set only when the host derives from
            // BaseActivityActionBarActivity; other hosts keep their own title.
            if (base.Activity is BaseActivityActionBarActivity)
            {
                (base.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription("Devices");
            }

            //Button
            imageLogo = view.FindViewById<Button>(Resource.Id.device_logo);
            cancelButton = view.FindViewById<Button>(Resource.Id.device_connect_cancel);
            BrandManager.SetStandardNegativeButtonDrawable(cancelButton, base.Activity);


            connectButton = view.FindViewById<Button>(Resource.Id.device_connect_connect);
            BrandManager.SetStandardPositiveButtonDrawable(connectButton, base.Activity);

            pinEditText = view.FindViewById<EditText>(Resource.Id.device_connect_pin);

            // Null when the intent has no "deviceId" extra; then no logo is set and Connect stops
            // after the PIN check.
            deviceID = _activity.Intent.GetStringExtra("deviceId");

            LogoSwither(deviceID);

            // The service is resolved again each time the view is created, and both the connect
            // and the registered-device calls use it.
            personalHealth = CrossCarrier.App.Resolve<IPersonalHealthDeviceService>();

            cancelButton.Click += Cancel_Click;
            connectButton.Click += Connect_Click;

            return view;
        }


        /// <summary>
        /// Puts the given fragment into the frame container and adds the transaction to the back
        /// stack with no name, so Back returns to the current fragment.
        /// </summary>
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            Android.Support.V4.App.FragmentTransaction transaction = base.Activity.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frame, fragment);
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Type a;
            // Only the exact value "add" picks the add screen; any other value, including a
            // missing extra, picks the change screen.
            if (((Activity)base.Activity).Intent.GetStringExtra("action")== "add")
            {
                 a = typeof(PHDAddDeviceActivity);
            }
            else
            {
                 a = typeof(PHDChangeDeviceActivity);
            }
            Intent i = new Intent(base.Activity, a);
            i.PutExtra("MainActivity", "MainActivity");
            StartActivity(i);
            // Finishing the host keeps this PIN screen off the back stack once the previous screen
            // is restarted.
            _activity.Finish();


        }

        private void LogoSwither(String logoS)
        {
            // Ids "1" and "4" each map to a raw SVG drawn as the button background; any other id
            // keeps the layout's default background.
            if (logoS == "1")
            {
                Drawable d = XamSvg.SvgFactory.GetDrawable(base.Activity.Resources, Resource.Raw.omronbp, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.Fill);

                imageLogo.Background =(d);

            }
            else if (logoS == "4")
            {
                Drawable d = XamSvg.SvgFactory.GetDrawable(base.Activity.Resources, Resource.Raw.omronscale, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.Fill);
                imageLogo.Background = (d);
            }
        }

        /// <summary>
        /// An async void handler, so an exception thrown by an awaited service call is not caught
        /// here.
        /// </summary>
        private async void Connect_Click(object sender, EventArgs e)
        {
            string pinp = pinEditText.Text;

            // An empty or whitespace-only PIN ends the handler before a token source is created or
            // a request is sent.
            if (string.IsNullOrWhiteSpace(pinp))
            {
                try
                {
                    if (Context != null)
                    {
                        Android.Widget.Toast.MakeText(Context, "PIN is required", Android.Widget.ToastLength.Long).Show();
                    }
                }
                catch (System.Exception) { }
                return;
            }

            CTS = new CancellationTokenSource();

            if (deviceID == "1")
            {

                // Indeterminate and not cancelable by the user, so only the branches below can
                // dismiss it.
                ProgressDialog connectProgressDialog = ProgressDialog.Show(base.Activity, "Status", "Trying To Connect Device", true, false);
                //This will send request for PIN connection.
                ServiceResponse<PersonalHealthDeviceConnectDeviceResponse> serviceResponse = await personalHealth.GetPersonalHealthDeviceConnectDevice(CTS.Token, PersonalHealthDeviceTypeId.BloodPressureMonitor, pinp);

                // If any of these checks fails, the handler does nothing more after the request.
                if (!CTS.IsCancellationRequested && serviceResponse != null && serviceResponse.Data != null)
                {
                    string not_allowed = serviceResponse.Data.statusText;
                    // A null or empty statusText goes to the authentication error branch below,
                    // whatever the response status is.
                    if (not_allowed != null && !not_allowed.Equals(""))
                    {

                        if (serviceResponse != null && serviceResponse.Status == ServiceResponseStatus.Success)
                        {
                            // Rechecked after the await because the fragment may have been
                            // detached from its activity while the request ran.
                            if (Context != null && base.Activity != null)
                            {
                                Com.Adobe.Mobile.Analytics.TrackAction("device added", AdobeAnalyticsHelper.CreateActionAnalyticsWithCompleteEvent(true, "health4me:my devices:added", "dordedex:health4me:home:personal health devices", true, deviceID));

                                ShareData(deviceID);
                                // Waits 500 ms after queuing the preference write, then dismisses
                                // the dialog and moves to the steps screen.
                                await Task.Delay(500);


                                Intent intent = new Intent(base.Activity, typeof(PHDStepsActivity));
                                intent.PutExtra("deviceIdString", deviceID);
                                connectProgressDialog.Dismiss();
                                StartActivity(intent);
                                _activity.Finish();
                            }
                        }
                        else
                        {
                            //Even though it is in exception, sometime it is connected, need to confirm from registered devices

                            ServiceResponse<PHDRegisteredDevices> serviceResponse2 = await personalHealth.GetPHDRegisteredDevices(CTS.Token);
                            // A non-success status still counts as connected when the registered
                            // device list confirms it.
                            if (!CTS.IsCancellationRequested)
                            {
                                // Only the first listed device is examined, so a list whose first
                                // entry has deviceId "0" is taken as not added.
                                if (serviceResponse2 != null && serviceResponse2.Status == ServiceResponseStatus.Success && serviceResponse2.Data.devices.Count>0 
                                    && !serviceResponse2.Data.devices[0].deviceId.Equals("0") ) //to confirm device added properly by checking >0
                                {

                                    if (Context != null && base.Activity != null)
                                    {

                                        ShareData(deviceID);
                                        await Task.Delay(500);


                                        Intent intent = new Intent(base.Activity, typeof(PHDStepsActivity));
                                        intent.PutExtra("deviceIdString", deviceID);
                                        connectProgressDialog.Dismiss();
                                        StartActivity(intent);
                                        _activity.Finish();
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        if (Context != null && base.Activity != null)
                                        {
                                            // Removes every key in the "PREF_NAME" file, not only
                                            // the device keys written by ShareData.
                                            ClearData();

                                            connectProgressDialog.Dismiss();

                                            Android.Widget.Toast.MakeText(Context, "Service is Down, Please Try Again", Android.Widget.ToastLength.Long).Show();
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                    }

                                }

                            }

                        }
                    }

                    else
                    {
                        // A missing status text is reported as an authentication failure, and
                        // saved device data is wiped as on a service failure.
                        ClearData();
                        connectProgressDialog.Dismiss();
                        if (Context != null)
                        {
                            Android.Widget.Toast.MakeText(Context, "Error in Authentication, Please Try Again", Android.Widget.ToastLength.Long).Show();
                        }

                    }
                }

            }

        }

        /// <summary>
        /// Writes the deviceID field, not the argument, under "deviceIdString". Any exception is
        /// swallowed, so a failed save is silent.
        /// </summary>
        private void ShareData(string deviceIdString)
        {
            try
            {


                
                ISharedPreferences sharedPref = Android.App.Application.Context.GetSharedPreferences("PREF_NAME", FileCreationMode.Private);
                ISharedPreferencesEditor editor = sharedPref.Edit();
                editor.PutString("deviceIdString", deviceID);

                DateTime today = DateTime.Today;
                // The "s" format gives yyyy-MM-ddTHH:mm:ss, and since DateTime.Today is used the
                // time part is always 00:00:00.
                string mydate = today.ToString("s");

                editor.PutString("registrationDate", mydate);

                // Apply updates the in-memory preferences at once and writes them to disk in the
                // background.
                editor.Apply();
            }
            catch (Exception)
            {

            }
        }

        private void ClearData()
        {
            try
            { 
                ISharedPreferences sharedPref = Android.App.Application.Context.GetSharedPreferences("PREF_NAME", FileCreationMode.Private);
                var editor = sharedPref.Edit();
                // Clear drops every key in this file, including any written elsewhere under the
                // same preference name.
                editor.Clear();
                editor.Apply();
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Android recreates fragments through a public parameterless constructor, so this one must
        /// stay.
        /// </summary>
        public PHDConnectDeviceFragment()
        {
        }

    }
}
